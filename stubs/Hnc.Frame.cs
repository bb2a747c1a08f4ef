// Stand-in for the outside frame-and-control engine (Hnc.Frame): the frame engine and its frames.
// Written from the program's calls; see README.md.
namespace Hnc.Frame
{
    using Hnc.Controls;
    using Hnc.Controls.Views;

    public class FrameEngine
    {
        /// <summary>
        /// The flag, which the program passes true, is not used by the stand-in.
        /// </summary>
        public FrameEngine(bool flag)
        {
            ControlEngine = new Engine();
            FrameManager = new FrameManager();
        }

        public Engine ControlEngine
        {
            get;
            private set;
        }

        public FrameManager FrameManager
        {
            get;
            private set;
        }

        /// <summary>
        /// Reads the program's string table, strings.xml in its folder. The other arguments are not
        /// used by the stand-in.
        /// </summary>
        public void Init(string productName, string productVersion, string appName,
                         object reserved1, object reserved2, string cultureName, object reserved3)
        {
            ControlEngine.StringManager.Load(ControlEngine.PathManager.GetFullPath("strings.xml"));
        }

        public void Exit()
        {
            ControlEngine.StringManager.Clear();
        }
    }

    public class FrameManager
    {
        public FrameWindow CurrentFrame
        {
            get;
            private set;
        }

        /// <summary>
        /// The new frame becomes the current one. Once it has closed, the handler runs and no frame is
        /// current.
        /// </summary>
        public FrameWindow CreateFrame(FrameEventHandler closed, bool topmost, bool showInTaskbar)
        {
            CurrentFrame = new FrameWindow(topmost, showInTaskbar, delegate(FrameWindow frame)
            {
                closed(frame);
                CurrentFrame = null;
            });
            return CurrentFrame;
        }

        /// <summary>
        /// Closes through the frame's Closing, which may cancel it.
        /// </summary>
        public void CloseCurrentFrame()
        {
            if (null != CurrentFrame)
            {
                CurrentFrame.Close();
            }
        }
    }
}
