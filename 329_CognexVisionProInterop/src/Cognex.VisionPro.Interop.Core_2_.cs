/*
 * Declares the IUnknown-based view of 16-bit pixel memory, whose only member is Dispose, so
 * callers reach the native Dispose through a direct vtable call.
 */
namespace Cognex.VisionPro.Interop;

using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

[Guid("CE503098-B55F-480B-8974-55684E0DCF11")]
[SuppressUnmanagedCodeSecurity]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FOleAutomation)]
[ComImport]
public interface ICogImage16PixelMemory
{
	[MethodImpl(MethodImplOptions.InternalCall)]
	void Dispose();
}
