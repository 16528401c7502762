/*
 * Dual COM interface with one method, Set2ZDetectionZones; FNonExtensible means its dispatch side
 * exposes only the members described here.
 */
namespace Cognex.VisionPro.Interop
{
    [global::System.Runtime.InteropServices.ComImport,
     global::System.Runtime.InteropServices.Guid("4A5D18A8-A26A-4DD3-965C-296FF1900FD9"),
     global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | global::System.Runtime.InteropServices.TypeLibTypeFlags.FDual | global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable),
     global::System.Security.SuppressUnmanagedCodeSecurity]
    public interface ICogAcqProfileCamera
    {
        /// <summary>
        /// Takes four doubles as two Base and Height pairs, the second pair suffixed with 2, and
        /// returns nothing.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(0x01001A0B)]
        void Set2ZDetectionZones(double Base, double Height, double Base2, double Height2);
    }
}
