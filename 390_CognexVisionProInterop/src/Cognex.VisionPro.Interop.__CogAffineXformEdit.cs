/*
 * Declares the dispatch-only event interface whose GUID the event provider looks up; the COM
 * object calls Resize through DispId 1 on each advised sink helper.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;
using System.Runtime.CompilerServices;
using System.Security;

namespace Cognex.VisionPro.Interop {
	[SuppressUnmanagedCodeSecurity]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[Guid("6DD69371-F640-4B42-B120-496892EE43EC")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface __CogAffineXformEdit {
		[DispId(1)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void Resize();
	}
}
