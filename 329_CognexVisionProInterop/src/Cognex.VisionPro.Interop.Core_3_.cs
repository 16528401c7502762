/*
 * Declares the dispatch view of a 16-bit pixel-memory block: its Width and Height, its Scan0 value
 * and Stride, and Dispose. Scan0 is declared as long, so it stays 64 bits wide whatever the
 * process bitness, and turning it into a pointer is left to the caller.
 */
namespace Cognex.VisionPro.Interop;

using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

[SuppressUnmanagedCodeSecurity]
[Guid("F25B89AF-D8F3-4435-B8AB-CE252873DB06")]
[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
[ComImport]
public interface ICogImage16PixelMemory_Disp
{
	[DispId(16805942)]
	int Width
	{
		[DispId(16805942)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		get;
	}

	[DispId(16805943)]
	int Height
	{
		[DispId(16805943)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		get;
	}

	[DispId(16805944)]
	long Scan0
	{
		[DispId(16805944)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		get;
	}

	[DispId(16805945)]
	int Stride
	{
		[DispId(16805945)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		get;
	}

	[MethodImpl(MethodImplOptions.InternalCall)]
	void Dispose();
}
