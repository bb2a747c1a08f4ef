// Stand-in for the outside frame-and-control engine (Hnc.Controls): the engine, the actor contract and
// the kinds of control the program casts to. Written from the program's calls; see README.md.
namespace Hnc.Controls
{
    using Hnc.Controls.Manager;

    /// <summary>
    /// The control engine: holds the program's Framework and the string and path managers.
    /// </summary>
    public class Engine
    {
        internal Engine()
        {
            StringManager = new StringManager();
            PathManager = new PathManager();
        }

        public object Framework
        {
            get;
            set;
        }

        public StringManager StringManager
        {
            get;
            private set;
        }

        public PathManager PathManager
        {
            get;
            private set;
        }
    }

    /// <summary>
    /// What a control's layout names: created when the control is used, run once, then disposed.
    /// </summary>
    public interface IActor
    {
        bool Run(RunEventArgs args);
    }

    public class RunEventArgs
    {
        public RunEventArgs(object sender)
        {
            Sender = sender;
        }

        /// <summary>
        /// The control that was used.
        /// </summary>
        public object Sender
        {
            get;
            private set;
        }
    }

    public interface ITextEditable
    {
        string Text { get; set; }
    }

    public interface INumberEditable
    {
        double Value { get; set; }
    }

    public interface ICheckable
    {
        bool? IsChecked { get; set; }
    }

    public interface ISelectEditable
    {
        /// <summary>
        /// -1 when nothing is picked.
        /// </summary>
        int SelectedIndex { get; set; }

        string Id { get; }
    }

    public static class AttrType
    {
        public enum Visibility
        {
            Hidden,
            Visible
        }
    }
}
