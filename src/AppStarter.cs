/*
 * Entry point: on an STA thread, it hands the command-line arguments to AppFrameWrapper.Run.
 */
namespace TextTo3D
{
    using System;

    sealed class AppStarter
    {
        [STAThread]
        public static void Main(System.String[] args)
        {
            AppFrameWrapper app = new AppFrameWrapper();
            app.Run(args);
        }
    }
}
