/*
 * Declares the dispatch view of a 16-bit root buffer. It combines size, GetRawPixelMemory and
 * Initialize with general object members: the local computer name, Clone, CreateObject, the Tag
 * value and the HasChanged flag. Width and Height carry the same DispId values as in the
 * IUnknown-based root-buffer interface, so both views name the same properties.
 */
namespace Cognex.VisionPro.Interop;

using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
[Guid("91D7FC41-512F-4850-82DE-62F1FA8953EB")]
[SuppressUnmanagedCodeSecurity]
[ComImport]
public interface ICogImage16Root_Disp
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

	[MethodImpl(MethodImplOptions.InternalCall)]
	void GetRawPixelMemory([In] CogImageDataModeConstants DataMode, [In] int X, [In] int Y, [In] int Width, [In] int Height, [MarshalAs(UnmanagedType.Interface)] out CogImage16PixelMemory PixelMemory);

	/// <summary>
	/// Initialize receives the memory description and an IDisposable together in one call; Scan0 is
	/// a 64-bit long here as well.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	void Initialize([In] int Width, [In] int Height, [In] long Scan0, [In] int Stride, [In][MarshalAs(UnmanagedType.Interface)] IDisposable Disposable);

	[return: MarshalAs(UnmanagedType.BStr)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	string GetLocalComputerName();

	[return: MarshalAs(UnmanagedType.Interface)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	ICogObject Clone();

	/// <summary>
	/// The ProgID or class ID goes in as a BSTR and the new object comes back as a bare IUnknown
	/// typed object, so callers must cast it to the interface they need.
	/// </summary>
	[return: MarshalAs(UnmanagedType.IUnknown)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	object CreateObject([In][MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

	/// <summary>
	/// Tag is exchanged as a VARIANT; let_Tag is a separate SpecialName setter taking the same
	/// VARIANT form.
	/// </summary>
	object Tag
	{
		[return: MarshalAs(UnmanagedType.Struct)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		get;
		[MethodImpl(MethodImplOptions.InternalCall)]
		[param: In]
		[param: MarshalAs(UnmanagedType.Struct)]
		set;
	}

	[SpecialName]
	[MethodImpl(MethodImplOptions.InternalCall)]
	void let_Tag([In][MarshalAs(UnmanagedType.Struct)] object pVal);

	[DispId(16822289)]
	bool HasChanged
	{
		[DispId(16822289)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		get;
		[DispId(16822289)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[param: In]
		set;
	}
}
