/*
 * Defines the hidden dual COM interface used to call Refresh on Cog2DSymVerifyEditClass. Because
 * it is dual, calls can go through either the vtable or IDispatch.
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
	[Guid("E41A3BA5-7D51-40C4-A035-154AAE105445")]
	public interface _Cog2DSymVerifyEdit
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809353)]
		void Refresh();
	}
}
