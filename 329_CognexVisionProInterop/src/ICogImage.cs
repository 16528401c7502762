/*
 * Declares the core COM interface of an image: allocate pixel storage for a width and height, copy
 * the image, and get the transform between two named coordinate spaces.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [ComImport, TypeLibType((short) 0x10c0), SuppressUnmanagedCodeSecurity, Guid("7BEC07A0-9DD3-11D3-85B3-00104B1CAA62")]
    public interface ICogImage
    {
        [DispId(0x1007004), MethodImpl(MethodImplOptions.InternalCall)]
        void Allocate([In] int Width, [In] int Height);
        /// <summary>
        /// A caller that omits CopyMode passes cogImageCopyModeCopyPixels, because the default
        /// lives in the calling code, not in the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1007008), TypeLibFunc(0x40)] [return: MarshalAs(UnmanagedType.Interface)]
        ICogImage CopyBase([In] CogImageCopyModeConstants CopyMode = CogImageCopyModeConstants.cogImageCopyModeCopyPixels);
        /// <summary>
        /// The target space comes first in the argument order, then the source space.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1007014)] [return: MarshalAs(UnmanagedType.Interface)]
        ICogTransform2D GetTransform([In, MarshalAs(UnmanagedType.BStr)] string ToSpaceName, [In, MarshalAs(UnmanagedType.BStr)] string FromSpaceName);
    }
}
