/*
 * Declares the hidden dual interface of the copy-region edit control, which carries only Refresh;
 * FDual lets clients reach it through the vtable or through IDispatch.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[Guid("34DD147A-6514-491F-BE7C-9751015EE116")]
	[ComImport]
	[SuppressUnmanagedCodeSecurity]
	public interface _CogCopyRegionEdit
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809352)]
		void Refresh();
	}
}
