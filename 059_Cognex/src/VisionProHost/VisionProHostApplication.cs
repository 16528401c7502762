/*
 * Registers the IDE host application for composition and, once shutdown completes, asks the window
 * host service to close.
 */
using System.Composition;
using System.Runtime.CompilerServices;
using Cognex.Designer.VisionPro.IDE.Internal;
using Cognex.Designer.VisionPro.Shell.Editor;
using Cognex.Explorer.Common;
using Cognex.Explorer.Common.AppServices;


namespace VisionProHost
{
    /// <summary>
    /// Marked shared, so the composition container gives every importer of IHostApplication the
    /// same instance.
    /// </summary>
    [Export(typeof(Cognex.Designer.Core.IHostApplication))]
    [Shared]
    class VisionProHostApplication : IdeHostApplicationBase
    {
        #region Event Handlers
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnShutdownComplete()
        {
            // The service is looked up at shutdown time rather than stored in a field.
            Shell.AppHost.GetService<IWindowHostService>().RequestClose(true);
        }
        #endregion // Event Handlers
    }
}
