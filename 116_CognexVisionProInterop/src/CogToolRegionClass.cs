/*
 * Declares a COM-imported class whose properties and Refresh method have no managed body. Each
 * call is forwarded by the runtime to the COM object created from the class Guid, matched by
 * DispId to the members of _CogToolRegion. The type library flags mark the class as a control, and
 * ComSourceInterfaces names __CogToolRegion as the interface its events arrive through.
 */
namespace Cognex.VisionPro.Interop
{
	using System;
	using System.Security;
	using System.Security.Permissions;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using Microsoft.Win32;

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
		/// Returned as IDispatch, so callers get a late-bound object.
		/// </summary>
		[DispId(0x68030000)]
		public virtual extern object Controls { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
		[DispId(0x68030001)]
		public virtual extern bool ShowToolTips { get; set; }
		[DispId(0x68030002)]
		public virtual extern bool AllowNone { get; set; }
		[DispId(0x68030003)]
		public virtual extern string Path { get; set; }
		[DispId(0x68030004)]
		public virtual extern ICogImage Image { get; set; }
		[DispId(0x68030005)]
		public virtual extern string AllowedShapes { get; set; }
		[DispId(0x68030006)]
		public virtual extern string ElectricMethod { get; set; }
		[DispId(0x68030007)]
		public virtual extern bool Electric { get; set; }
		/// <summary>
		/// Marshaled as IDispatch for both get and set.
		/// </summary>
		[DispId(0x68030008)]
		public virtual extern object Subject { [return: MarshalAs(UnmanagedType.IDispatch)] get; [param: MarshalAs(UnmanagedType.IDispatch)] set; }

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x600040e4)]
		public virtual extern void Refresh();
	}
}
