/*
 * App is a lazily created singleton that owns the Hnc frame engine and exposes its frame manager,
 * control engine, string manager and path manager through static shortcuts. The first read of
 * FrameWindow creates and shows the main frame, owned by the host window whose handle comes from
 * the command line. On load, the frame sets the transform selection and light colour that the
 * actors read. The parent application, its culture and its window handle are parsed from fixed
 * positions in the command line and cached once found. Closing asks for confirmation when the
 * native engine reports unsaved data.
 */
namespace TextTo3D
{
    using System;

    using Hnc.Controls;
    using Hnc.Controls.Manager;
    using Hnc.Controls.Views;
    using Hnc.Controls.Widgets;
    using Hnc.Frame;
    using HncBaseModule;

    sealed class App
    {
        public enum ParentApp
        {
            Hwp,
            Cell,
            Show,
            Word,
            None
        }

        /// <summary>
        /// None also means "not yet read", so when the command line names no known host, the
        /// arguments are parsed again on every access.
        /// </summary>
        private ParentApp parentApplication = ParentApp.None;
        public ParentApp ParentApplication
        {
            get
            {
                if (ParentApp.None == parentApplication)
                {
                    parentApplication = GetParentApp();
                }
                return parentApplication;
            }
        }

        private string parentAppCultureName;
        public string ParentAppCultureName
        {
            get
            {
                // A null result is not cached, so the lookup repeats until it returns a non-empty
                // name.
                if (true == string.IsNullOrEmpty(parentAppCultureName))
                {
                    parentAppCultureName = GetParentAppCultureName();
                }
                return parentAppCultureName;
            }
        }

        private IntPtr parentAppHandle = IntPtr.Zero;
        public IntPtr ParentAppHandle
        {
            get
            {
                // IntPtr.Zero stands both for "not read" and for "no handle given", so a missing
                // handle is looked up again on each read.
                if (IntPtr.Zero == parentAppHandle)
                {
                    parentAppHandle = GetParentAppHandle();
                }
                return parentAppHandle;
            }
        }

        private Hnc.Controls.Views.WorkspaceItem workspaceItem = null;
        private Hnc.Controls.Views.FrameWindow frameWindow;
        public  Hnc.Controls.Views.FrameWindow FrameWindow
        {
            get
            {
                // The first read creates, shows and stores the frame.
                if (null == frameWindow)
                {
                    CreateFrame();
                }
                return frameWindow;
            }
        }

        private AppModule.NativeEngine nativeEngine;
        public  AppModule.NativeEngine NativeEngine
        {
            get
            {
                if (null == nativeEngine)
                {
                    // Built on demand from the Framework assigned in the constructor; the as cast
                    // yields null if that object is not a Framework.
                    nativeEngine = new AppModule.NativeEngine(Instance.FrameEngine.ControlEngine.Framework as Framework);
                }
                return nativeEngine;
            }
        }

        #region !!! Singleton
        private static App s_Instance = null;
        public static App Instance
        {
            get
            {
                if (null == s_Instance)
                {
                    s_Instance = new App();
                }
                return s_Instance;
            }
        }
        #endregion !!! Singleton

        #region !!! FrameEngine
        public Hnc.Frame.FrameEngine FrameEngine
        {
            get;
            private set;
        }

        public static Hnc.Frame.FrameManager FrameManager
        {
            get
            {
                return Instance.FrameEngine.FrameManager;
            }
        }

        public static Hnc.Controls.Engine ControlEngine
        {
            get
            {
                return Instance.FrameEngine.ControlEngine;
            }
        }

        public static Hnc.Controls.Manager.StringManager StringManager
        {
            get
            {
                return Instance.FrameEngine.ControlEngine.StringManager;
            }
        }

        public static Hnc.Controls.Manager.PathManager PathManager
        {
            get
            {
                return Instance.FrameEngine.ControlEngine.PathManager;
            }
        }
        #endregion !!! FrameEngine

        private App()
        {
            // The Framework is assigned here, before NativeEngine can take it from
            // ControlEngine.Framework.
            FrameEngine = new Hnc.Frame.FrameEngine(true);
            FrameEngine.ControlEngine.Framework = new Framework();
        }

        #region !!! FrameWindow
        /// <summary>
        /// Shows the main workspace, selects the None transform and sets the light colour to red,
        /// so that OnRun later finds a transform selection and a non-null ColorInfo.
        /// </summary>
        private void frameWindow_Loaded(Hnc.Controls.Views.FrameWindow frame)
        {
            frame.WorkspaceManager.IsSingle = true;
            workspaceItem = frame.WorkspaceManager.Find("IDC_MainWorkspace", false) as WorkspaceItem;
            workspaceItem.VisibilityStatus = Hnc.Controls.AttrType.Visibility.Visible;
            ISelectEditable textXformNone = workspaceItem.Find("IDC_TextTransformNone", true) as ISelectEditable;
            if (null != textXformNone)
            {
                textXformNone.SelectedIndex = 0;
            }

            ColorButton lightColor = workspaceItem.Find("IDC_LightColor", true) as ColorButton;
            if (null != lightColor)
            {
                lightColor.ColorInfo = new ColorInfo(System.Windows.Media.Color.FromRgb(255, 0, 0),
                                                     null, null, null);
            }
        }

        private void FrameWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Asks only when the engine reports unsaved changes; answering No cancels the close,
            // and Yes lets it go ahead.
            if (true == NativeEngine.IsDirty() &&
                MessageBox.Result.No == MessageBox.Show(ControlEngine,
                                                        StringManager.GetString("IDS_ExitMessage", false),
                                                        StringManager.GetString("IDS_AppTitle", false),
                                                        MessageBox.ButtonStyle.YesNo,
                                                        MessageBox.IconStyle.Information))
            {
                e.Cancel = true;
            }
        }

        private void frameWindow_Closed(Hnc.Controls.Views.FrameWindow frame)
        {
            workspaceItem = null;
        }

        public void CreateFrame()
        {
            // The owner comes from the host window handle, which is IntPtr.Zero when none was
            // passed on the command line.
            frameWindow = FrameManager.CreateFrame(frameWindow_Closed, false, true);
            frameWindow.SetOwnerFromHandle(ParentAppHandle);

            frameWindow.Loaded += frameWindow_Loaded;
            frameWindow.Closing += FrameWindow_Closing;

            frameWindow.Show();
            frameWindow.View = new View.MainView();
        }
        #endregion !!! FrameWindow

        #region !!! Command Line
        /// <summary>
        /// Reads args[2], since args[0] is the program path, drops its first character and maps
        /// ko-KR to en-US; "/ja-JP", for example, gives "ja-JP". A missing or one-character
        /// argument gives null.
        /// </summary>
        string GetParentAppCultureName()
        {
            string[] args = Environment.GetCommandLineArgs();
            if (args.Length < 3)
            {
                return null;
            }

            string appCulture = args[2];
            if (string.IsNullOrEmpty(appCulture) || appCulture.Length < 2)
            {
                return null;
            }

            appCulture = appCulture.Substring(1);
            if (appCulture == "ko-KR")
            {
                appCulture = "en-US";
            }

            return appCulture;
        }

        /// <summary>
        /// Compares args[1] with the four /IsCalled switches by ordinal Equals, so a value in
        /// another letter case or any other value gives None.
        /// </summary>
        private ParentApp GetParentApp()
        {
            ParentApp parentApp = ParentApp.None;
            string[] args = Environment.GetCommandLineArgs();
            if (args.Length < 2)
            {
                return parentApp;
            }

            string param = args[1];
            if (string.IsNullOrEmpty(param))
            {
                return parentApp;
            }

            if (param.Equals("/IsCalledHwp"))
            {
                parentApp = ParentApp.Hwp;
            }
            else if (param.Equals("/IsCalledCell"))
            {
                parentApp = ParentApp.Cell;
            }
            else if (param.Equals("/IsCalledShow"))
            {
                parentApp = ParentApp.Show;
            }
            else if (param.Equals("/IsCalledWord"))
            {
                parentApp = ParentApp.Word;
            }

            return parentApp;
        }

        /// <summary>
        /// Parses args[3], minus its first character, as a decimal Int32; "/1234", for example,
        /// gives handle 1234. Text that is not a number makes Int32.Parse throw.
        /// </summary>
        private IntPtr GetParentAppHandle()
        {
            string[] args = Environment.GetCommandLineArgs();
            if (args.Length < 4)
            {
                return IntPtr.Zero;
            }

            string param = args[3];
            if (string.IsNullOrEmpty(param) || param.Length < 2)
            {
                return IntPtr.Zero;
            }

            param = param.Substring(1);
            return (IntPtr)Int32.Parse(param);
        }
        #endregion !!! Command Line
    }
}
