/*
 * Exposes a published runtime function that pauses execution in the debugger, and does nothing
 * when no debugger is attached.
 */
using Cognex.Designer.Core;

namespace Cognex.Designer.Windows.Functions
{
    public abstract class Debug
    {        
        [ComponentZone("Runtime")]
        [Category("System.Debug")]
        [Published]
        public static void Break()
        {
            if (System.Diagnostics.Debugger.IsAttached)
            {
                System.Diagnostics.Debugger.Break();
            }
        }
    }
}
