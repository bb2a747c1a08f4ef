/*
 * Hosts a WPF Application inside the Visual Basic single-instance framework. The first launch runs
 * the WPF message loop from OnStartup, initializing the frame engine and creating the frame when
 * WPF starts and exiting the engine when WPF exits. Later launches only activate the current
 * frame.
 */
using Microsoft.VisualBasic.ApplicationServices;
using System.Windows;
namespace TextTo3D
{
    internal sealed class AppFrameWrapper : WindowsFormsApplicationBase
    {
        private Application application;

        public AppFrameWrapper()
        {
            // A second launch is forwarded to the running instance's OnStartupNextInstance.
            this.IsSingleInstance = true;
        }

        #region InitFrameEngine

        private void InitFrameEngine()
        {
            App.Instance.FrameEngine.Init("hoffice", "100", "TextTo3D", null, null,
                App.Instance.ParentAppCultureName,null);
        }
        #endregion

        #region 子类需重载的方法

        /// <summary>
        /// 启动时的初始化代码
        /// </summary>
        protected override bool OnStartup(
            Microsoft.VisualBasic.ApplicationServices.StartupEventArgs eventArgs)
        {
            application = new Application();
            application.Startup += new System.Windows.StartupEventHandler(application_Startup);
            application.Exit += new ExitEventHandler(application_Exit);
            // Blocks until the WPF application shuts down.
            application.Run();
            // False stops the base class from running its own message loop.
            return false;
        }

        /// <summary>
        /// 当重复启动应用程序时的操作
        /// </summary>
        protected override void OnStartupNextInstance(
            Microsoft.VisualBasic.ApplicationServices.StartupNextInstanceEventArgs eventArgs)
        {
            App.FrameManager.CurrentFrame.Activate();
        }
        #endregion

        #region 应用程序事件处理

        void application_Startup(object sender, System.Windows.StartupEventArgs e)
        {
            // Runs first so the engine is initialized before the frame is created.
            InitFrameEngine();
            App.Instance.CreateFrame();
        }
        void application_Exit(object sender, ExitEventArgs e)
        {
            App.Instance.FrameEngine.Exit();
        }
        #endregion
    }
}
