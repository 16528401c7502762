/*
 * Declares the dual COM interface behind ToolEditOptionsClass; its Refresh shares the class
 * method's DispId, so both reach the same COM member.
 */
namespace Cognex.VisionPro.Interop
{
	using System;
	using System.Security;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;

	[ComImport, TypeLibType((short)4304), SuppressUnmanagedCodeSecurity, Guid("3CD023A3-D0B1-11D6-BDE5-0050DA5D0A21")]
	public interface _ToolEditOptions
	{
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(1610809346)]
		void Refresh();
	}
}
