/*
 * Declares a COM-imported control class. It exposes the dual interface _Cog2DSymVerifyEdit and
 * raises Resize through __Cog2DSymVerifyEdit.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
namespace Cognex.VisionPro.Interop
{
	[SuppressUnmanagedCodeSecurity]
	[Guid("EB64D3D3-34A9-4920-97BE-06FF19DE9641")]
	[ComSourceInterfaces("Cognex.VisionPro.Interop.__Cog2DSymVerifyEdit\0\0")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FControl)]
	public class Cog2DSymVerifyEditClass : _Cog2DSymVerifyEdit, Cog2DSymVerifyEdit, __Cog2DSymVerifyEdit_Event
	{
		/// <summary>
		/// Has the same DispId as _Cog2DSymVerifyEdit.Refresh, so both calls reach one native
		/// member.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809353)]
		public virtual extern void Refresh();
	}
}
