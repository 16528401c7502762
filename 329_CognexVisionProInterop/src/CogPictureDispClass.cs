/*
 * A creatable COM class that is hidden in the type library. Its one shown method, CopyFrom, runs
 * inside the COM object and takes the picture as a raw IUnknown.
 */
namespace Cognex.VisionPro.Interop {
    using Cognex.VisionPro.Interop;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate | System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.GuidAttribute("40FF03CF-8C3D-4D0A-AB5D-3173E1E92390")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class CogPictureDispClass : ICogPictureDisp, CogPictureDisp {
        
        /// <summary>
        /// HotX and HotY default to -1, and C# compiles those defaults into each call site, so
        /// CopyFrom(p) sends -1 for both.
        /// </summary>
        [DispId(1610678272)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void CopyFrom([In()] [MarshalAsAttribute(UnmanagedType.IUnknown)] object Picture, [In()] int HotX = -1, [In()] int HotY = -1);
    }
}
