/*
 * Declares the dispatch-only interface the native control calls to raise Resize; the sink helper
 * implements it so that those calls reach managed handlers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[Guid("79E6462C-CF41-4C9D-A777-7922E43ABF06")]
	[SuppressUnmanagedCodeSecurity]
	public interface __CogCopyRegionEdit
	{
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(1)]
		void Resize();
	}
}
