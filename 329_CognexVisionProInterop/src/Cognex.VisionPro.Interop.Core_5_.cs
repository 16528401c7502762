/*
 * Extends the root-buffer interface with Width and Height and with Initialize, which binds the
 * buffer to memory the caller describes.
 */
namespace Cognex.VisionPro.Interop;

using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FOleAutomation)]
[Guid("B92E2E8D-7880-4352-A728-34C6BAD1FC1B")]
[SuppressUnmanagedCodeSecurity]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComImport]
public interface ICogImage16RootBuffer : ICogImage16Root
{
	[DispId(16805950)]
	int Width
	{
		[DispId(16805950)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		get;
	}

	[DispId(16805951)]
	int Height
	{
		[DispId(16805951)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		get;
	}

	/// <summary>
	/// Redeclared from the base interface because the vtable of an IUnknown-based ComImport
	/// interface follows only its own declaration order, so moving any member here shifts every
	/// later call to the wrong slot.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	void GetRawPixelMemory([In] CogImageDataModeConstants DataMode, [In] int X, [In] int Y, [In] int Width, [In] int Height, [MarshalAs(UnmanagedType.Interface)] out CogImage16PixelMemory PixelMemory);

	/// <summary>
	/// Scan0 travels as a 64-bit long, and the IDisposable is marshaled to native code as an
	/// interface pointer, so the managed object passed in is reached through a COM callable
	/// wrapper.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	void Initialize([In] int Width, [In] int Height, [In] long Scan0, [In] int Stride, [In][MarshalAs(UnmanagedType.Interface)] IDisposable Disposable);
}
