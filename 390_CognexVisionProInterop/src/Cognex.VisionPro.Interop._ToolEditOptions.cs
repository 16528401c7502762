/*
 * Declares the hidden dual interface that ToolEditOptionsClass implements, exposing only Refresh
 * under the DispId the class uses, so both kinds of call reach one member.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;
using System.Runtime.CompilerServices;
using System.Security;

namespace Cognex.VisionPro.Interop {
	[SuppressUnmanagedCodeSecurity]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[Guid("F461E0E3-783A-4ACF-985B-4EBF1E05A54F")]
	[ComImport]
	public interface _ToolEditOptions {
		[DispId(1610809346)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Refresh();
	}
}
