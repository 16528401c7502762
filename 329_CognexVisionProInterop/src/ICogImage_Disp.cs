/*
 * Declares the late-bound dispatch view of a COM image object. Callers allocate pixel storage with
 * Allocate, read Allocated, Width and Height, work with named coordinate spaces and transforms,
 * and bracket changes with SuspendEventDelivery and ResumeAndFireEvent. Late-bound callers use the
 * properties' explicit DispIds instead of their names, so those ids must stay as declared.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	#pragma warning disable 1591

	[ComImport, Guid("F5A80942-364B-43B0-A4BD-F4A2D667F26E"), SuppressUnmanagedCodeSecurity, TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	public interface ICogImage_Disp : ICogImage
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		new void Allocate([In] int Width, [In] int Height);
		[DispId(16805893)]
		new bool Allocated
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		[DispId(16805894)]
		new int Width
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		[DispId(16805895)]
		new int Height
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		/// <summary>
		/// Hidden from type-library browsers; a caller that omits CopyMode passes
		/// cogImageCopyModeCopyPixels.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)][return: MarshalAs(UnmanagedType.Interface)]
		new ICogImage CopyBase([In] CogImageCopyModeConstants CopyMode = CogImageCopyModeConstants.cogImageCopyModeCopyPixels);
		[DispId(16805897)]
		new string SelectedSpaceName
		{
			[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}
		[DispId(16805898)]
		new CogCoordinateSpaceTree CoordinateSpaceTree
		{
			[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.Interface)]
			set;
		}
		/// <summary>
		/// The destination space name comes first and the source name second, so arguments must be
		/// given in to-then-from order.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
		new ICogTransform2D GetTransform([In, MarshalAs(UnmanagedType.BStr)] string ToSpaceName, [In, MarshalAs(UnmanagedType.BStr)] string FromSpaceName);
		[DispId(16805899)]
		new ICogTransform2D PixelFromRootTransform
		{
			[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.Interface)]
			set;
		}
		/// <summary>
		/// Used as a pair with ResumeAndFireEvent. EventDeliverySuspended reports the suspension
		/// state as an int, not a bool.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		new void SuspendEventDelivery();
		[MethodImpl(MethodImplOptions.InternalCall)]
		new void ResumeAndFireEvent();
		[DispId(16789511)]
		new int EventDeliverySuspended
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	}
	#pragma warning restore 1591
}
