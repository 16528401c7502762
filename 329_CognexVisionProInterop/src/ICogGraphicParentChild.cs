/*
 * Declares a single-method COM interface that asks a graphic for the transform from its child
 * coordinate space to its parent's, given mapping information passed as a COM interface pointer.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [ComImport, Guid("E0284A4B-FAD2-4174-9B92-D65FBF928E94"), SuppressUnmanagedCodeSecurity, TypeLibType((short) 0x10c0)]
    public interface ICogGraphicParentChild
    {
        [DispId(0x1011050), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        ICogTransform2D GetParentFromChildTransform([In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
    }
}
