using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using System;

namespace Cognex.Designer.VisionPro.Common
{
    public class SystemPerformanceManager
    {
        /// <summary>Configures the application layer.</summary>
        /// <param name="mode">The mode.</param>
        /// <returns>The <see cref="T:Cognex.Designer.Core.ObjectModel.Internal.ApplicationLayer" />.</returns>
        public static ApplicationLayer SetupApplicationLayer(RuntimeMode mode)
        {
            // Only the presence of the variable matters, not its value. Without it the import and
            // export state is never read and the result is always Process.
            if (Environment.GetEnvironmentVariable("DESIGNER_USE_OLD_PERFORMANCE_MANAGER") == null)
                return ApplicationLayer.Process;

            PerformanceManager.GetDesignerBits(out bool exportInProgress, out bool importInProgress, out bool remoteSession);

            // In DataOnly mode an import gives Error and anything else gives Runtime. An export
            // alone never makes the result Limited in this mode.
            if (mode == RuntimeMode.DataOnly)
                return importInProgress ? ApplicationLayer.Error : ApplicationLayer.Runtime;

            // The application layer depends on if an export or an import is happening
            if (exportInProgress || importInProgress)
                return ApplicationLayer.Limited;
            return ApplicationLayer.Process;
        }
    }
}
