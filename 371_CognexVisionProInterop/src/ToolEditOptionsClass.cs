/*
 * Wraps a COM options object created by its class Guid; its only method, Refresh, is forwarded by
 * the runtime to _ToolEditOptions.Refresh under the same DispId.
 */
namespace Cognex.VisionPro.Interop
{
	using System;
	using System.Security;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;

	[ClassInterface(ClassInterfaceType.None), SuppressUnmanagedCodeSecurity, ComImport, Guid("FD73E4D1-7547-11D5-BF9D-006008BE1019")]
	public class ToolEditOptionsClass : _ToolEditOptions, ToolEditOptions
	{
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(1610809346)]
		public virtual extern void Refresh();
	}
}
