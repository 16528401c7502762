/*
 * Declares the dual COM interface whose single method asks the COM object for a 2D transform
 * between two spaces.
 */
namespace Cognex.VisionPro.Interop {
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Runtime.CompilerServices;
    
    
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("D3D0EC9B-E305-41AF-841E-913A7DD4C8F9")]
    [SuppressUnmanagedCodeSecurity()]
    public interface ICogGraphicMapInfo {
        
        /// <summary>
        /// ToSpace is sent as a BSTR and FromSpace as a VARIANT, so FromSpace can carry any value a
        /// VARIANT can hold.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(16846882)]
        [TypeLibFunc(((short)(64)))]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogTransform2D GetTransform([In()] [MarshalAs(UnmanagedType.BStr)] string ToSpace, [In()] [MarshalAs(UnmanagedType.Struct)] object FromSpace);
    }
}
