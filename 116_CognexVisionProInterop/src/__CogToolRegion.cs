/*
 * Declares the IDispatch-only interface the COM object calls by DispId to raise Change, NewRegion
 * and Resize. It also declares one delegate per event, each with a matching signature, so managed
 * handlers can receive the events.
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
		InterfaceType((short) 0x0002 /*ComInterfaceType.InterfaceIsIDispatch*/),
		Guid("A0C9FCA3-396D-42FD-AD3D-EF9818C6764A"),
		TypeLibType((short) 0x1090 /*(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FHidden)*/)
	]
	public interface __CogToolRegion
	{
		/// <summary>
		/// PreserveSig keeps the signature exactly as declared, without rewriting an HRESULT into a
		/// return value or exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(0x00000001)]
		void Change();
		/// <summary>
		/// The region is passed in and out by reference, so a handler can replace the object and
		/// the COM caller sees the new reference.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(0x00000002)]
		void NewRegion([In, Out, MarshalAs(UnmanagedType.Interface)] ref ICogGraphicInteractive InteractiveRegion);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(0x00000003)]
		void Resize();
	}
	[ComVisible(false)]
	public delegate void __CogToolRegion_ChangeEventHandler();

	[ComVisible(false)]
	public delegate void __CogToolRegion_NewRegionEventHandler([In, Out, MarshalAs(UnmanagedType.Interface)] ref ICogGraphicInteractive InteractiveRegion);

	[ComVisible(false)]
	public delegate void __CogToolRegion_ResizeEventHandler();
}
