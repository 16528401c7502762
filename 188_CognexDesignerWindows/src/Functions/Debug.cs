/*
 * Published runtime function that breaks into the debugger only when one is attached, and
 * otherwise does nothing.
 */
using Cognex.Designer.Core;
using System.Diagnostics;

namespace Cognex.Designer.Windows.Functions
{
    public abstract class Debug
    {
        [Published, ComponentZone("Runtime"), Category("System.Debug")]
        public static void Break()
        {
            if (Debugger.IsAttached)
            {
                Debugger.Break();
            }
        }
    }
}
