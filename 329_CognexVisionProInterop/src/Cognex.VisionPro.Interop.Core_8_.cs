/*
 * Declares an IUnknown-based interface that fetches a rectangle of a planar colour image as three
 * separate 8-bit pixel-memory objects, one per plane. DataMode, X, Y, Width and Height select the
 * region, and the objects are returned through out parameters numbered 0 to 2.
 */
namespace Cognex.VisionPro.Interop;

using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

[Guid("DEC8A6A5-ABCC-49B0-86FA-2F627F554EA2")]
[TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FOleAutomation)]
[SuppressUnmanagedCodeSecurity]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComImport]
public interface ICogImage24PlanarColorData
{
	[MethodImpl(MethodImplOptions.InternalCall)]
	void Get24PlanarColorPixelMemory([In] CogImageDataModeConstants DataMode, [In] int X, [In] int Y, [In] int Width, [In] int Height, [MarshalAs(UnmanagedType.Interface)] out CogImage8PixelMemory PixelMemory0, [MarshalAs(UnmanagedType.Interface)] out CogImage8PixelMemory PixelMemory1, [MarshalAs(UnmanagedType.Interface)] out CogImage8PixelMemory PixelMemory2);
}
