namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Pixel-access-only view of a grey image, without the full image interface.
    /// </summary>
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [SuppressUnmanagedCodeSecurity()]
    [Guid("1F53ED0B-F593-4588-BF74-9CA695945D47")]
    public class CogImage8GreyDataClass : Cognex.VisionPro.Interop.ICogImage8GreyData, Cognex.VisionPro.Interop.CogImage8GreyData {
        
        /// <summary>
        /// Same signature as the full grey image's accessor, so both can be used through
        /// ICogImage8GreyData.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern CogImage8PixelMemory Get8GreyPixelMemory([In()] CogImageDataModeConstants DataMode, [In()] int X, [In()] int Y, [In()] int Width, [In()] int Height);
    }
}
