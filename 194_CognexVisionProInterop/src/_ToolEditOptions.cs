/*
 * Declares the hidden dual interface of the tool edit options, which carries only Refresh; FDual
 * lets clients reach it through the vtable or through IDispatch.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[SuppressUnmanagedCodeSecurity]
	[Guid("10D9E9B3-E0B1-4FAE-9EB9-39E9E741BAB6")]
	public interface _ToolEditOptions
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809346)]
		void Refresh();
	}
}
