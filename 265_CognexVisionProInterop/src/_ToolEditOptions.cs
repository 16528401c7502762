/*
 * Defines the hidden dual COM interface used to call Refresh on ToolEditOptionsClass. Because it
 * is dual, calls can go through either the vtable or IDispatch.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
namespace Cognex.VisionPro.Interop
{
	[ComImport]
	[SuppressUnmanagedCodeSecurity]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FHidden)]
	[Guid("B9CB89EB-D366-4613-81C5-7B07B07328AB")]
	public interface _ToolEditOptions
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809346)]
		void Refresh();
	}
}
