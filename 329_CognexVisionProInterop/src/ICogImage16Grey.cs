/*
 * Declares the 16-bit grey image interface. It repeats the three ICogImage members with new so
 * that each member has a slot in this interface's own order. It then adds a typed Copy and a pair
 * of root accessors. SetRoot and GetRoot exchange a CogImage16Root object, and GetRoot returns it
 * through an out parameter rather than a return value.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [TypeLibType((short) 0x10c0), ComImport, SuppressUnmanagedCodeSecurity, Guid("CE0E2F78-922D-40B4-8FE8-18E72734DED0")]
    public interface ICogImage16Grey : ICogImage
    {
        [DispId(0x1007004), MethodImpl(MethodImplOptions.InternalCall)]
        new void Allocate([In] int Width, [In] int Height);
        [TypeLibFunc(0x40)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x1007008), MethodImpl(MethodImplOptions.InternalCall)]
        new ICogImage CopyBase([In] CogImageCopyModeConstants CopyMode = CogImageCopyModeConstants.cogImageCopyModeCopyPixels);
        [DispId(0x1007014)] [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new ICogTransform2D GetTransform([In, MarshalAs(UnmanagedType.BStr)] string ToSpaceName, [In, MarshalAs(UnmanagedType.BStr)] string FromSpaceName);
        /// <summary>
        /// Unlike CopyBase, this returns the concrete CogImage16Grey, so no cast is needed, and it
        /// uses the same default copy mode.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x1007045), MethodImpl(MethodImplOptions.InternalCall)]
        CogImage16Grey Copy([In] CogImageCopyModeConstants CopyMode = CogImageCopyModeConstants.cogImageCopyModeCopyPixels);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1007046)]
        void SetRoot([In, MarshalAs(UnmanagedType.Interface)] CogImage16Root Root);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1007047)]
        void GetRoot([MarshalAs(UnmanagedType.Interface)] out CogImage16Root Root);
    }
}
