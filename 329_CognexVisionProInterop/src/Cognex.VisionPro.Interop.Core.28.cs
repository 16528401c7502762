/*
 * Declares a COM-imported interface through which managed code drives a native 16-bit greyscale
 * image: allocating it, reading its size and pixels, working with coordinate spaces and
 * transforms, copying it, swapping its root buffer and taking raw pixel memory for a region. Every
 * method and accessor is InternalCall, so the runtime forwards each call through the runtime
 * callable wrapper to the native object and no managed body exists. Base-interface members are
 * declared again because a ComImport interface's slot layout covers only the members it declares
 * itself, so the declaration order fixes which native slot each call reaches.
 */
namespace Cognex.VisionPro.Interop;

using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
[SuppressUnmanagedCodeSecurity]
[Guid("4492D4A0-A2FC-42A7-A13C-480138043745")]
[ComImport]
public interface ICogImage16Grey_Disp : ICogImage16Grey
{
	[MethodImpl(MethodImplOptions.InternalCall)]
	void Allocate([In] int Width, [In] int Height);

	[DispId(16805893)]
	bool Allocated
	{
		[DispId(16805893)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		get;
	}

	[DispId(16805894)]
	int Width
	{
		[DispId(16805894)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		get;
	}

	[DispId(16805895)]
	int Height
	{
		[DispId(16805895)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		get;
	}

	/// <summary>
	/// Returns the copy typed only as the base image interface and is hidden from type-library
	/// browsers; Copy below takes the same argument but returns the 16-bit image class. The
	/// CopyMode default is compiled into each call site, so a change here reaches callers only when
	/// they are rebuilt.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	[TypeLibFunc(TypeLibFuncFlags.FHidden)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	ICogImage CopyBase([In] CogImageCopyModeConstants CopyMode = CogImageCopyModeConstants.cogImageCopyModeCopyPixels);

	[DispId(16805897)]
	string SelectedSpaceName
	{
		[DispId(16805897)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		get;
		[DispId(16805897)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[param: In]
		[param: MarshalAs(UnmanagedType.BStr)]
		set;
	}

	[DispId(16805898)]
	CogCoordinateSpaceTree CoordinateSpaceTree
	{
		[DispId(16805898)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		get;
		[DispId(16805898)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[param: In]
		[param: MarshalAs(UnmanagedType.Interface)]
		set;
	}

	[return: MarshalAs(UnmanagedType.Interface)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	ICogTransform2D GetTransform([In][MarshalAs(UnmanagedType.BStr)] string ToSpaceName, [In][MarshalAs(UnmanagedType.BStr)] string FromSpaceName);

	[DispId(16805899)]
	ICogTransform2D PixelFromRootTransform
	{
		[DispId(16805899)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		get;
		[DispId(16805899)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[param: In]
		[param: MarshalAs(UnmanagedType.Interface)]
		set;
	}

	[DispId(16805964)]
	CogImage16EncodingConstants Encoding
	{
		[DispId(16805964)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		get;
		[DispId(16805964)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[param: In]
		set;
	}

	/// <summary>
	/// IndexerName makes the accessors surface as get_Pixel and set_Pixel instead of the default
	/// Item name; each value is an unsigned 16-bit sample addressed by X and Y.
	/// </summary>
	[IndexerName("Pixel")]
	[DispId(16805956)]
	ushort this[[In] int X, [In] int Y]
	{
		[DispId(16805956)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		get;
		[DispId(16805956)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[param: In]
		set;
	}

	[return: MarshalAs(UnmanagedType.Interface)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	CogImage16Grey Copy([In] CogImageCopyModeConstants CopyMode = CogImageCopyModeConstants.cogImageCopyModeCopyPixels);

	[MethodImpl(MethodImplOptions.InternalCall)]
	void SetRoot([In][MarshalAs(UnmanagedType.Interface)] CogImage16Root Root);

	/// <summary>
	/// GetRoot hands the buffer object back through an out parameter rather than a return value,
	/// unlike SetRoot, which takes it in.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	void GetRoot([MarshalAs(UnmanagedType.Interface)] out CogImage16Root Root);

	/// <summary>
	/// Returns a pixel-memory object for the rectangle that starts at X, Y and spans Width by
	/// Height, with DataMode passed through as given.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	CogImage16PixelMemory Get16GreyPixelMemory([In] CogImageDataModeConstants DataMode, [In] int X, [In] int Y, [In] int Width, [In] int Height);

	[return: MarshalAs(UnmanagedType.BStr)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	string GetLocalComputerName();

	[return: MarshalAs(UnmanagedType.Interface)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	ICogObject Clone();

	[return: MarshalAs(UnmanagedType.IUnknown)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	object CreateObject([In][MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

	/// <summary>
	/// Tag crosses as a VARIANT both ways; let_Tag below is a second SpecialName setter that also
	/// takes a VARIANT.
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

	/// <summary>
	/// SuspendEventDelivery and ResumeAndFireEvent are separate native calls;
	/// EventDeliverySuspended reports the state as an int, not a bool.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	void SuspendEventDelivery();

	[MethodImpl(MethodImplOptions.InternalCall)]
	void ResumeAndFireEvent();

	[DispId(16789511)]
	int EventDeliverySuspended
	{
		[DispId(16789511)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		get;
	}
}
