/*
 * Declares the dual COM input-line interface, which adds one method to ICogIOLine: it builds an
 * object from a ProgID or class ID string and returns it as a raw IUnknown.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	#pragma warning disable 1591

	[Guid("B3570538-672C-43BB-9D67-7BFEC733B020"), ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), SuppressUnmanagedCodeSecurity]
	public interface ICogInputLine : ICogIOLine
	{
		[MethodImpl(MethodImplOptions.InternalCall), DispId(16781574)][return: MarshalAs(UnmanagedType.IUnknown)]
		object CreateEventSink([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
	}
	#pragma warning restore 1591
}
