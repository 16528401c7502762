/*
 * Parameterless handler type for a tool's Terminating event, hidden from COM.
 */
namespace Cognex.VisionPro.Interop
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void ICogToolEvents_TerminatingEventHandler();
}
