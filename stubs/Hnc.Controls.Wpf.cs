// Stand-in for the outside frame-and-control engine (Hnc.Controls): the two types that use WPF, a colour
// and the message box, which hands on to WPF's. Written from the program's calls; see README.md.
namespace Hnc.Controls
{
    using System.Windows;
    using System.Windows.Media;

    public class ColorInfo
    {
        /// <summary>
        /// The three other arguments, which the program passes null, are not used by the stand-in.
        /// </summary>
        public ColorInfo(Color argb, object reserved1, object reserved2, object reserved3)
        {
            Argb = argb;
        }

        public Color Argb
        {
            get;
            private set;
        }
    }

    public static class MessageBox
    {
        public enum Result
        {
            Yes,
            No
        }

        public enum ButtonStyle
        {
            YesNo
        }

        public enum IconStyle
        {
            Information
        }

        /// <summary>
        /// Asks through WPF's message box; YesNo and Information are the only styles there are.
        /// </summary>
        public static Result Show(Engine engine, string text, string caption, ButtonStyle buttons, IconStyle icon)
        {
            MessageBoxResult answer = System.Windows.MessageBox.Show(text, caption,
                                                                     MessageBoxButton.YesNo,
                                                                     MessageBoxImage.Information);
            return MessageBoxResult.Yes == answer ? Result.Yes : Result.No;
        }
    }
}
