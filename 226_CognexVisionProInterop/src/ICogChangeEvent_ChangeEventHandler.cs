/*
 * Signature for change-event handlers that receive a state ID, a value marshaled as a VARIANT and
 * a functional area.
 */
using System.Runtime.InteropServices;

namespace Cognex.VisionPro.Interop
{
	[ComVisible(false)]
	public delegate void ICogChangeEvent_ChangeEventHandler([In] int StateID, [In] [MarshalAs(UnmanagedType.Struct)] object Value, [In] int FunctionalArea);
}
