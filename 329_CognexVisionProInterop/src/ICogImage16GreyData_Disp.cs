/*
 * Declares the same Get16GreyPixelMemory signature as ICogImage16GreyData under a different GUID
 * and without inheriting from that interface, so a COM object must be queried for each interface
 * separately.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [Guid("494EC6DF-9391-444E-8E30-4B9CDC443BA8"), TypeLibType((short) 0x1010), SuppressUnmanagedCodeSecurity, ComImport]
    public interface ICogImage16GreyData_Disp
    {
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        CogImage16PixelMemory Get16GreyPixelMemory([In] CogImageDataModeConstants DataMode, [In] int X, [In] int Y, [In] int Width, [In] int Height);
    }
}
