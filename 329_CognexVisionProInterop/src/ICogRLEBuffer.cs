/*
 * Declares the dual COM interface through which managed code calls an RLE buffer object:
 * converting it to an 8-bit grey image, drawing it into an existing image, and producing new
 * buffers from a byte map or by combining it with another buffer. Every call is forwarded by the
 * runtime's COM interop, so each body lives in the unmanaged object.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("59447022-3bf4-4f7a-ab3e-9cbdcfa8c39c"), SuppressUnmanagedCodeSecurity]
    public interface ICogRLEBuffer
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x101900a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        ICogImage8Grey CreateImage8Grey();
        /// <summary>
        /// Omitting the last two arguments passes false and 0.
        /// </summary>
        [DispId(0x101916b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DrawIntoImage8Grey([In, MarshalAs(UnmanagedType.Interface)] ICogImage8Grey Image, [In] bool TransparencyEnabled = false, [In] byte TransparencyValue = 0);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1019011)]
        CogRLEBuffer PixelMap([In] ref byte[] Map);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1019010)]
        CogRLEBuffer Combine([In, MarshalAs(UnmanagedType.Interface)] CogRLEBuffer SubImage, [In] ref byte[] Map, [In] byte TransparencyValue = 0);
    }
}
