/*
 * Handler type for a tool's Change event; Value arrives as a VARIANT, and ComVisible(false) hides
 * the delegate from COM.
 */
namespace Cognex.VisionPro.Interop
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void ICogToolEvents_ChangeEventHandler([In] int StateID, [In, MarshalAs(UnmanagedType.Struct)] object Value, [In] int FunctionalArea);
}
