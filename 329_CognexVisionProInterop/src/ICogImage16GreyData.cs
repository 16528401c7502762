/*
 * Declares a vtable-only COM interface that returns the 16-bit pixel memory for a rectangle of an
 * image, given as X, Y, Width and Height, in the access mode chosen by DataMode.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// InterfaceIsIUnknown gives this interface no IDispatch support, so only early-bound callers
    /// can reach Get16GreyPixelMemory through it.
    /// </summary>
    [TypeLibType((short) 0x180), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport, SuppressUnmanagedCodeSecurity, Guid("B863EBEC-4F47-4E6E-A88A-FF7E4E4478E4")]
    public interface ICogImage16GreyData
    {
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        CogImage16PixelMemory Get16GreyPixelMemory([In] CogImageDataModeConstants DataMode, [In] int X, [In] int Y, [In] int Width, [In] int Height);
    }
}
