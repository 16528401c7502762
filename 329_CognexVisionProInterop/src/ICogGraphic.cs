/*
 * Declares the managed view of a dual COM graphic interface. Through it a caller can ask for a
 * CogRectangle for given map info, get a mapped ICogGraphic from a transform plus map info, draw
 * into a render context, or get a copy chosen by copy flags. Each call goes straight to the native
 * object through its vtable, in declaration order.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [ComImport, Guid("B8EF5BB2-86F2-4076-AF87-C2ACDC666CB6"), InterfaceType(ComInterfaceType.InterfaceIsDual), SuppressUnmanagedCodeSecurity, TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface ICogGraphic
    {
        /// <summary>
        /// FHidden on the first three members only hides them in type-library browsers. They can
        /// still be called from .NET and through their DispIds.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1011005)]
        CogRectangle GraphicRectangle([In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        [return: MarshalAs(UnmanagedType.Interface)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(0x1011023), MethodImpl(MethodImplOptions.InternalCall)]
        ICogGraphic MapGraphic([In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [MarshalAs(UnmanagedType.Interface), In] CogGraphicMapInfo MapInfo);
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1011007)]
        void Draw([MarshalAs(UnmanagedType.Interface), In] CogRenderContext RenderContext);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1011062)]
        ICogGraphic CopyBase([In] CogCopyShapeConstants CopyFlags);
    }
}
