/*
 * Binds the COM graphic coclass with the listed GUID to a .NET class of extern InternalCall stubs,
 * so every call is forwarded to the native object. It exposes rectangle, mapping, drawing and copy
 * calls, and it is an event source for ICogChangeEvent.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Versioning;
    using System.Security;
    
    
    /// <summary>
    /// Unlike the collection classes here, this coclass lacks FCanCreate, so the type library does
    /// not mark it as creatable.
    /// </summary>
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("50D4E7A7-8A52-4229-B7D7-0AEE986D685C")]
    [SuppressUnmanagedCodeSecurity()]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0\0")]
    public class CogGraphicClass : ICogGraphic, CogGraphic, ICogChangeEvent_Event, ICogChangeEventConfiguration {
        
        /// <summary>
        /// FHidden on this method and the next two hides them from type-library browsers; the
        /// result is computed natively for the given MapInfo.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16846853)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRectangle GraphicRectangle([MarshalAs(UnmanagedType.Interface), In()] CogGraphicMapInfo MapInfo);
        
        [DispId(16846883)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ICogGraphic MapGraphic([MarshalAs(UnmanagedType.Interface), In()] ICogTransform2D Transform, [MarshalAs(UnmanagedType.Interface), In()] CogGraphicMapInfo MapInfo);
        
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(16846855)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Draw([MarshalAs(UnmanagedType.Interface), In()] CogRenderContext RenderContext);
        
        /// <summary>
        /// CopyFlags is passed through to the native object, and the result comes back as an
        /// ICogGraphic reference.
        /// </summary>
        [DispId(16846946)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ICogGraphic CopyBase([In()] CogCopyShapeConstants CopyFlags);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
    }
}
