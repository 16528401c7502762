/*
 * Wraps a native pixel memory object whose only member here, Dispose, forwards to the native
 * implementation.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [SuppressUnmanagedCodeSecurity()]
    [Guid("1F53ED09-F593-4588-BF74-9CA695945D47")]
    public class CogImage8PixelMemoryClass : Cognex.VisionPro.Interop.ICogImage8PixelMemory, Cognex.VisionPro.Interop.CogImage8PixelMemory {
        
        /// <summary>
        /// Calling Dispose does not release the managed COM wrapper; the runtime or
        /// Marshal.ReleaseComObject does that.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Dispose();
    }
}
