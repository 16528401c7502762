/*
 * Declares the dual interface of a 24-bit planar colour image held as three 8-bit planes. Each
 * plane has its own 8-bit root, and SetRoots and GetRoots handle all three together. GetPixel and
 * SetPixel move one byte per plane for a single X, Y position. GetPlane exposes one plane as an
 * 8-bit grey image, while Copy and CopyBase duplicate the whole image.
 */
namespace Cognex.VisionPro.Interop;

using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

[SuppressUnmanagedCodeSecurity]
[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
[Guid("3E027EAF-FD36-4F74-A08A-7271F30978AE")]
[ComImport]
public interface ICogImage24PlanarColor : ICogImage
{
	[DispId(16805892)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	void Allocate([In] int Width, [In] int Height);

	/// <summary>
	/// CopyMode defaults to copying pixels, and that default is compiled into calling code, so a
	/// change here reaches callers only when they are rebuilt.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	[DispId(16805896)]
	[TypeLibFunc(TypeLibFuncFlags.FHidden)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	ICogImage CopyBase([In] CogImageCopyModeConstants CopyMode = CogImageCopyModeConstants.cogImageCopyModeCopyPixels);

	[return: MarshalAs(UnmanagedType.Interface)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(16805908)]
	ICogTransform2D GetTransform([In][MarshalAs(UnmanagedType.BStr)] string ToSpaceName, [In][MarshalAs(UnmanagedType.BStr)] string FromSpaceName);

	/// <summary>
	/// The three out bytes come back in plane order 0, 1, 2, matching the argument order of
	/// SetPixel and SetRoots.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(16805927)]
	void GetPixel([In] int X, [In] int Y, out byte ValPlane0, out byte ValPlane1, out byte ValPlane2);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(16805928)]
	void SetPixel([In] int X, [In] int Y, [In] byte ValuePlane0, [In] byte ValuePlane1, [In] byte ValuePlane2);

	[return: MarshalAs(UnmanagedType.Interface)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(16805929)]
	CogImage24PlanarColor Copy([In] CogImageCopyModeConstants CopyMode = CogImageCopyModeConstants.cogImageCopyModeCopyPixels);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(16805930)]
	void SetRoots([In][MarshalAs(UnmanagedType.Interface)] CogImage8Root Root0, [In][MarshalAs(UnmanagedType.Interface)] CogImage8Root Root1, [In][MarshalAs(UnmanagedType.Interface)] CogImage8Root Root2);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(16805931)]
	void GetRoots([MarshalAs(UnmanagedType.Interface)] out CogImage8Root Root0, [MarshalAs(UnmanagedType.Interface)] out CogImage8Root Root1, [MarshalAs(UnmanagedType.Interface)] out CogImage8Root Root2);

	/// <summary>
	/// WhichPlane picks a single plane, and the result is typed as the 8-bit grey image interface
	/// rather than a colour image.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(16805939)]
	ICogImage8Grey GetPlane([In] CogImagePlaneConstants WhichPlane);
}
