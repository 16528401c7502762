/*
 * A hidden, dispatch-only view of a device. It restates Address and DeviceName with fixed dispatch
 * ids, and the camera and channel dispatch views reuse those ids.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	//ICogLinkDevice_Disp
	[TypeLibTypeAttribute(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable),
	ComImport(),
	Guid("5659DD44-4DAD-45F6-B503-4B1333B62E11"),
	SuppressUnmanagedCodeSecurity()]
	public interface ICogLinkDevice_Disp : ICogLinkDevice
	{
		/// <summary>
		/// Hides the base member. Dispatch id 0x10010D0 is the id that the camera and channel views
		/// also use for Address.
		/// </summary>
		[DispId(0x10010D0)]
		new string Address {
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		/// <summary>
		/// Read-only, and bound by dispatch id 0x10010D1 on every device view.
		/// </summary>
		[DispId(0x10010D1)]
		new string DeviceName {
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
	}
}
