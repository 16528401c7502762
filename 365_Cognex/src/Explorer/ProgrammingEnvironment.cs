/*
 * Holds one process-wide flag, IsUnitTesting, which is hidden from designers, COM clients and
 * debugger views.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Cognex.Explorer
{
    public class ProgrammingEnvironment
    {
        [Browsable(false), ComVisible(false), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static bool IsUnitTesting { get; set; }
    }
}
