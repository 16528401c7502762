/*
 * Declares the dispatch view of a pixel-memory object, exposing Width, Height, Scan0 and Stride as
 * read-only properties together with Dispose.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
namespace Cognex.VisionPro.Interop
{
    [System.Runtime.InteropServices.ComImport()]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.Guid("E0AC12F6-F593-4588-BF74-9CA695945D47")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Runtime.InteropServices.TypeLibTypeFlags)(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)))]
    public interface ICogImage8PixelMemory_Disp
    {
        [DispId(16805914)]
        int Width
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(16805915)]
        int Height
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Scan0 is a 64-bit long and Stride is a 32-bit int; all four properties have getters
        /// only, so the layout can be read but not changed through this interface.
        /// </summary>
        [DispId(16805916)]
        long Scan0
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(16805917)]
        int Stride
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// This Dispose belongs to this interface alone; the type does not inherit IDisposable, so
        /// Dispose must be called directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Dispose();
    }
}
