/*
 * Declares the COM interface that passes an image and a shape model to the native object's Execute
 * call and returns a shape model, with the runtime supplying the implementation.
 */
namespace Cognex.VisionPro.Interop {
    using System.Runtime.InteropServices;
    using System.Security;
    
    
    [ComImport()]
    [Guid("B7A36EFC-4898-4BBB-9B34-ED4EF0019795")]
    [TypeLibType((TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable))]
    [SuppressUnmanagedCodeSecurity()]
    public interface ICogShapePolarize {
        
        [DispId(17055753)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        ICogShapeModel Execute([In()] [MarshalAs(UnmanagedType.Interface)] ICogImage InputImage, [In()] [MarshalAs(UnmanagedType.Interface)] ICogShapeModel ShapeModel);
    }
}
