/*
 * Declares a COM shape interface that extends ICogShape. It measures distance to a point, maps the
 * shape through a 2-D transform, fits it to an image or a bounding rectangle, and computes an
 * enclosing rectangle.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	[Guid("816D0DC8-45F6-4E4C-A812-6B94430A5048")]
	[SuppressUnmanagedCodeSecurity]
	public interface ICogNORBELORGraphic : ICogShape
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x1019017)]
		double DistanceToPoint(
			[In] double X,
			[In] double Y);

		/// <summary>
		/// CopyFlags defaults to cogCopyShapeAll, so Map(t) sends that value, and the mapped result
		/// comes back as an ICogShape.
		/// </summary>
		[DispId(0x1019019)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICogShape Map(
			[In]
			[MarshalAs(UnmanagedType.Interface)]
			ICogTransform2D Transform,
			[In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);

		/// <summary>
		/// Omitted scales default to 1, so FitToImage(img) passes XScale = 1 and YScale = 1.
		/// </summary>
		[DispId(0x10190BC)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void FitToImage(
			[In]
			[MarshalAs(UnmanagedType.Interface)]
			ICogImage Image,
			[In] double XScale = 1,
			[In] double YScale = 1);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x10190BD)]
		void FitToBoundingBox(
			[In]
			[MarshalAs(UnmanagedType.Interface)]
			CogRectangle BoundingRectangle);

		/// <summary>
		/// CopyFlags again defaults to cogCopyShapeAll, and the rectangle is returned as a COM
		/// interface pointer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x1019018)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CogRectangle EnclosingRectangle(
			[In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
	}
}
