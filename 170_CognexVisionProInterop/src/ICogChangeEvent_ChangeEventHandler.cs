/*
 * Delegate for a change event, carrying a state id, a VARIANT value and a functional area number.
 */
using System.Runtime.InteropServices;

namespace Cognex.VisionPro.Interop
{
	[ComVisible(false)]
	public delegate void ICogChangeEvent_ChangeEventHandler([In] int StateID, [In][MarshalAs(UnmanagedType.Struct)] object Value, [In] int FunctionalArea);
}
