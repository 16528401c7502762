/*
 * Declares a COM-imported class that implements _ToolEditOptions.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
namespace Cognex.VisionPro.Interop
{
	[SuppressUnmanagedCodeSecurity]
	[Guid("9B5658C8-D4EF-4174-81FF-7AA688214FA8")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class ToolEditOptionsClass : _ToolEditOptions, ToolEditOptions
	{
		/// <summary>
		/// Has the same DispId as _ToolEditOptions.Refresh, which routes this call to the native
		/// object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809346)]
		public virtual extern void Refresh();
	}
}
