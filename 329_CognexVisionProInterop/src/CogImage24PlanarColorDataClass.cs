/*
 * Wraps a COM object whose one method returns three 8-bit pixel memory objects for a requested
 * rectangle. Constructing the class with new makes COM create the coclass named by the GUID. Each
 * call is then forwarded to that native object.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Security;

    [ComImport()]
    [Guid("23EF5AE4-ADC8-41BD-BD00-5833F12FF3C3")]
    [ClassInterface(ClassInterfaceType.None)]
    [SuppressUnmanagedCodeSecurity()]
    public class CogImage24PlanarColorDataClass : Cognex.VisionPro.Interop.ICogImage24PlanarColorData, Cognex.VisionPro.Interop.CogImage24PlanarColorData {
        
        /// <summary>
        /// One DataMode and one X, Y, Width, Height rectangle apply to all three outputs. Any
        /// failing HRESULT is raised as a .NET exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Get24PlanarColorPixelMemory([In()] CogImageDataModeConstants DataMode, [In()] int X, [In()] int Y, [In()] int Width, [In()] int Height, [Out()][MarshalAs(UnmanagedType.Interface)] out CogImage8PixelMemory PixelMemory0, [Out()][MarshalAs(UnmanagedType.Interface)] out CogImage8PixelMemory PixelMemory1, [Out()][MarshalAs(UnmanagedType.Interface)] out CogImage8PixelMemory PixelMemory2);
    }
}
