namespace Cognex.VisionPro.Interop
{
	using System;
	using System.Security;
	using System.Security.Permissions;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using Microsoft.Win32;

	/// <summary>
	/// Control coclass; ComSourceInterfaces names __CogToolRegion as the event source.
	/// </summary>
	[
		ComImport,
		SuppressUnmanagedCodeSecurity,
		Guid("C77BD016-9F75-11D4-BD42-0050DA5D0A21"),
		TypeLibType((short) 0x0020 /*TypeLibTypeFlags.FControl*/),
		ClassInterface((short) 0x0),
		ComSourceInterfaces("Cognex.VisionPro.Interop.__CogToolRegion\0\0")
	]
	public class CogToolRegionClass : _CogToolRegion, CogToolRegion, __CogToolRegion_Event
	{
		/// <summary>
		/// The call goes to the COM control; DispId 0x600040e4 must match _CogToolRegion.Refresh.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x600040e4)]
		public virtual extern void Refresh();
	}
}
