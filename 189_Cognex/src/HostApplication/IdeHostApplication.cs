namespace HostApplication
{
    using System.Composition;
    using System.Windows;

    using Cognex.Designer;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.VisionPro.IDE.Internal;
    using Cognex.Designer.VisionPro.IDE.Internal.Upgrader;

    [Shared, Export(typeof(IHostApplication))]
    internal class IdeHostApplication : IdeHostApplicationBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IdeHostApplication"/> class.
        /// </summary>
        /// <param name="applicationServiceController">
        /// The application service controller.
        /// </param>
        /// <param name="startupInfo">
        /// The startup info.
        /// </param>
        /// <param name="register">
        /// The register.
        /// </param>
        /// <param name="experimentalSettings">
        /// The experimental settings.
        /// </param>
        [ImportingConstructorAttribute]
        public IdeHostApplication(
            IApplicationServiceController applicationServiceController,
            IStartupInfo startupInfo,
            IRegister register,
            ExperimentalSettings experimentalSettings,
            IProjectUpgradeService projectUpgradeService)
            : base(applicationServiceController, startupInfo, register, experimentalSettings, projectUpgradeService)
        {
        }

        /// <summary>
        /// Closes the main window once shutdown has finished, unless it is already closing.
        /// </summary>
        protected override void OnShutdownComplete()
        {
            // Null when there is no main window or it is not a MainWindow; then nothing is closed.
            var window = Application.Current.MainWindow as MainWindow;

            if (window != null)
            {
                // The guard stops a second Close while the window is already in its own closing
                // sequence.
                if (window.IsClosing == false)
                {
                    // The flag is set before Close so that any code reached during closing sees
                    // the window as already closing.
                    window.IsClosing = true;
                    // Closes through Application.Current.MainWindow, which is the same object cast
                    // above.
                    Application.Current.MainWindow.Close();
                }
            }
        }
    }
}
