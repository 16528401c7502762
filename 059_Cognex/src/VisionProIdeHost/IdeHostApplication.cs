/*
 * Exports one shared IHostApplication through System.Composition that, once shutdown completes,
 * asks the shell's window host service to close.
 */
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.VisionPro.IDE.Internal;
using Cognex.Explorer.Common.AppServices;

namespace VisionProIdeHost
{
    [Export(typeof(IHostApplication))]
    [Shared]
    class IdeHostApplication : IdeHostApplicationBase
    {
        protected override void OnShutdownComplete()
        {
            // The window host service is looked up by casting the shell's static application host
            // to IAppService.
            IWindowHostService windowHostService = ((IAppService)Cognex.Designer.VisionPro.Shell.Editor.Shell.AppHost).GetService<IWindowHostService>();
            windowHostService.RequestClose(true);
        }
    }
}
