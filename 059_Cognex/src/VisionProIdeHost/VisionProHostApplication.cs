using System.Composition;

namespace VisionProIdeHost
{
    using Cognex.Designer.Core;
    using Cognex.Designer.UI.Utils;
    using Cognex.Designer.VisionPro.IDE.Internal;
    using Cognex.Designer.VisionPro.Shell.Editor;
    using Cognex.Explorer.Common.AppServices;

    /// <summary>
    /// The implementation of IHostApplication that is used by the current shell.
    /// </summary>
    [Export(typeof(IHostApplication))]
    [Shared]
    internal class VisionProHostApplication : IdeHostApplicationBase
    {
        /// <inheritdoc />
        protected override void OnShutdownComplete()
        {
            // Runs only after the environment has finished shutting down, so closing the main
            // window here cannot cut short any remaining shutdown work.
            var windowHostService = Shell.AppHost.GetService<IWindowHostService>();
            // Passing true asks the window host to close the main window.
            windowHostService.RequestClose(true);
        }
    }
}
