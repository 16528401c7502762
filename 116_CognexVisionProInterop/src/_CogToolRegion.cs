/*
 * Declares the dual interface behind the control's properties and Refresh, callable through its
 * vtable or through IDispatch by DispId. Vtable calls follow declaration order, so these members
 * must stay in this order and keep the same DispIds as the class, or calls reach the wrong member.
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
		Guid("17DE5279-8258-46BD-9BE9-4C367EFADEB7"),
		TypeLibType((short) 0x10D0 /*(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FHidden)*/)
	]
	public interface _CogToolRegion
	{
		[DispId(0x68030000)]
		object Controls { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
		[DispId(0x68030001)]
		bool ShowToolTips { get; set; }
		[DispId(0x68030002)]
		bool AllowNone { get; set; }
		[DispId(0x68030003)]
		string Path { get; set; }
		[DispId(0x68030004)]
		ICogImage Image { get; set; }
		[DispId(0x68030005)]
		string AllowedShapes { get; set; }
		[DispId(0x68030006)]
		string ElectricMethod { get; set; }
		[DispId(0x68030007)]
		bool Electric { get; set; }
		[DispId(0x68030008)]
		object Subject { [return: MarshalAs(UnmanagedType.IDispatch)] get; [param: MarshalAs(UnmanagedType.IDispatch)] set; }

		/// <summary>
		/// InternalCall with no body: the runtime dispatches the call to the COM object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x600040e4)]
		void Refresh();
	}
}
