/*
 * Delegate with no arguments, matching __CogRectangleAffineEdit.Change, and kept out of COM.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
    [ComVisible(false)]
public delegate void __CogRectangleAffineEdit_ChangeEventHandler();
}
