/*
 * Declares a hidden, restricted, IUnknown-only interface, so AddDotNetSink can be reached only
 * through the vtable, never through IDispatch; it takes no arguments and returns nothing.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	#pragma warning disable 1591

	[Guid("DABE7A36-4DA8-43C2-AA4C-C7C109A0BABB"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FRestricted), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport, SuppressUnmanagedCodeSecurity]
	public interface ICogInputLineInternal
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddDotNetSink();
	}
	#pragma warning restore 1591
}
