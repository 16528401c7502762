/*
 * Exports one shared host application that, once shutdown completes, asks the shell's window host
 * service to close the window.
 */
using Cognex.Explorer.Common.AppServices;

using CORE = Cognex.Designer.Core;
using VPRO = Cognex.Designer.VisionPro;
using System.Composition;
using Cognex.Designer.Core;

namespace Hosting
{
    [Export(typeof(IHostApplication))]
    [Shared]
    class ShellHostApplication : Cognex.Designer.VisionPro.IDE.Internal.IdeHostApplicationBase
    {
        /// <summary>
        /// AppHost is cast to IAppService to reach its services.
        /// </summary>
        protected override void OnShutdownComplete()
        {
            ((IAppService)VPRO.Shell.Editor.Shell.AppHost).GetService<IWindowHostService>().RequestClose(true);
        }
    }
}
