/*
 * Defines the IDispatch-only event interface of Cog2DSymVerifyEditClass. The native control raises
 * Resize by DispId 1 on a sink object that implements it, such as __Cog2DSymVerifyEdit_SinkHelper.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
namespace Cognex.VisionPro.Interop
{
	[ComImport]
	[SuppressUnmanagedCodeSecurity]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FHidden)]
	[Guid("035EF0C2-2A23-4C38-8425-25C6FDADD0A7")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface __Cog2DSymVerifyEdit
	{
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(1)]
		void Resize();
	}
}
