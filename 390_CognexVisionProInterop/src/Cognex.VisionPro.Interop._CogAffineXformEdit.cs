/*
 * Declares the hidden dual interface that CogAffineXformEditClass implements; Refresh has the
 * class method's DispId, so dispatch calls reach the same member.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;
using System.Runtime.CompilerServices;
using System.Security;

namespace Cognex.VisionPro.Interop {
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[SuppressUnmanagedCodeSecurity]
	[Guid("41921E53-C18E-4CE7-8771-83642106F127")]
	[ComImport]
	public interface _CogAffineXformEdit {
		[DispId(1610809353)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Refresh();
	}
}
