/*
 * Declares the COM-imported options class, which implements the dual and default interfaces and
 * forwards Refresh under the dispatch ID that _ToolEditOptions also uses.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("7BFE5AED-2F38-4C1F-AC9A-738D74322661")]
	[ComImport]
	[SuppressUnmanagedCodeSecurity]
	public class ToolEditOptionsClass : _ToolEditOptions, ToolEditOptions
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809346)]
		public virtual extern void Refresh();
	}
}
