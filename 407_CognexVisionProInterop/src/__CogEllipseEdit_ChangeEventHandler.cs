/*
 * Parameterless void delegate type, kept out of COM by ComVisible(false).
 */
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
    [ComVisible (false)]
    public delegate void __CogEllipseEdit_ChangeEventHandler();
}
