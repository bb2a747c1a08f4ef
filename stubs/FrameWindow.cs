// Stand-in for the outside frame-and-control engine (Hnc.Controls.Views.FrameWindow): the frame wraps
// a WPF window, which shows no controls. Written from the program's calls; see README.md.
namespace Hnc.Controls.Views
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Interop;

    using Hnc.Controls.Manager;

    public class FrameWindow
    {
        private readonly Window window = new Window();

        internal FrameWindow(bool topmost, bool showInTaskbar, FrameEventHandler closed)
        {
            window.Topmost = topmost;
            window.ShowInTaskbar = showInTaskbar;
            WorkspaceManager = new WorkspaceManager();
            window.Loaded += delegate
            {
                if (null != Loaded)
                {
                    Loaded(this);
                }
            };
            // The same arguments are handed on, so a handler can cancel the closing.
            window.Closing += delegate(object sender, CancelEventArgs e)
            {
                if (null != Closing)
                {
                    Closing(this, e);
                }
            };
            window.Closed += delegate
            {
                closed(this);
            };
        }

        public event FrameEventHandler Loaded;

        public event CancelEventHandler Closing;

        public WorkspaceManager WorkspaceManager
        {
            get;
            private set;
        }

        public LayoutView View
        {
            set
            {
                WorkspaceManager.View = value;
            }
        }

        public void Show()
        {
            window.Show();
        }

        public void Activate()
        {
            window.Activate();
        }

        public IntPtr GetWindowHandle()
        {
            return new WindowInteropHelper(window).EnsureHandle();
        }

        public void SetOwnerFromHandle(IntPtr handle)
        {
            new WindowInteropHelper(window).Owner = handle;
        }

        internal void Close()
        {
            window.Close();
        }
    }
}
