/*
 * Declares the COM-imported tool edit options class; its extern Refresh uses the same DispId that
 * the _ToolEditOptions interface declares.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;
using System.Runtime.CompilerServices;
using System.Security;

namespace Cognex.VisionPro.Interop {
	[Guid("14EF92B7-1AB4-4A05-B50C-FDC6653123BC")]
	[SuppressUnmanagedCodeSecurity]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class ToolEditOptionsClass : _ToolEditOptions, ToolEditOptions
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809346)]
		public virtual extern void Refresh();
	}
}
