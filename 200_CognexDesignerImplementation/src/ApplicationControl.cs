/*
 * Shuts down the host only while its runtime is enabled, and runs an injected replacement action
 * instead when one has been set.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Attributes;
using System;

namespace Cognex.Designer.Implementation
{
    public class ApplicationControl
    {
        /// <summary>
        /// Static, so one override applies process-wide; while it is null, the default host
        /// shutdown runs.
        /// </summary>
        private static Action shutdownOverride;
        public static void OverrideShutdown(Action newFunction) => shutdownOverride = newFunction;
        [Published]
        [Dispatcher("UI")]
        [Category("System")]
        public static void Shutdown()
        {
            if (Host.RunTimeEnabled)
            {
                if (shutdownOverride != null)
                {
                    shutdownOverride();
                    // Returning here means the override replaces Host.Shutdown rather than running
                    // before it.
                    return;
                }
                Host.Shutdown();
            }
        }

        public ApplicationControl() {
        }
    }
}
