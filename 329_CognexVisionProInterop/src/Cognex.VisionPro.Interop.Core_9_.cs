/*
 * Declares an IDispatch-only counterpart of the planar colour data interface, so its single method
 * is called through late-bound dispatch rather than a vtable slot. Its arguments and its three
 * per-plane pixel-memory outputs match the IUnknown-based version.
 */
namespace Cognex.VisionPro.Interop;

using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

[SuppressUnmanagedCodeSecurity]
[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
[Guid("DC10A51B-ADC8-41BD-BD00-5833F12FF3C3")]
[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
[ComImport]
public interface ICogImage24PlanarColorData_Disp
{
	[MethodImpl(MethodImplOptions.InternalCall)]
	void Get24PlanarColorPixelMemory([In] CogImageDataModeConstants DataMode, [In] int X, [In] int Y, [In] int Width, [In] int Height, [MarshalAs(UnmanagedType.Interface)] out CogImage8PixelMemory PixelMemory0, [MarshalAs(UnmanagedType.Interface)] out CogImage8PixelMemory PixelMemory1, [MarshalAs(UnmanagedType.Interface)] out CogImage8PixelMemory PixelMemory2);
}
