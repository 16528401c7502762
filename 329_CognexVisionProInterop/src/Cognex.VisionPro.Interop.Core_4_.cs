/*
 * Declares the IUnknown-based interface of a 16-bit root buffer. Its one member,
 * GetRawPixelMemory, takes a data mode and a rectangle and returns the pixel-memory object through
 * an out parameter.
 */
namespace Cognex.VisionPro.Interop;

using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

[TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FOleAutomation)]
[Guid("96A263F4-EB9F-4A79-9CB7-8151946B86E8")]
[SuppressUnmanagedCodeSecurity]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComImport]
public interface ICogImage16Root
{
	[MethodImpl(MethodImplOptions.InternalCall)]
	void GetRawPixelMemory([In] CogImageDataModeConstants DataMode, [In] int X, [In] int Y, [In] int Width, [In] int Height, [MarshalAs(UnmanagedType.Interface)] out CogImage16PixelMemory PixelMemory);
}
