/*
 * Declares a runtime-callable wrapper for a separate COM coclass with the same set of extern
 * members as its sibling handle wrapper. Creating it instantiates the native object registered
 * under its own GUID, and the runtime supplies each method body by forwarding the call through the
 * matching implemented interface. State lives only in that native object, and change events come
 * back through ICogChangeEvent.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    
    
    /// <summary>
    /// The CLSID differs from the sibling wrapper's, and that is what selects a different native
    /// class despite identical member declarations; an unregistered CLSID makes construction throw
    /// a COMException.
    /// </summary>
    [Guid("DEA3B0E0-79DD-4252-AD2C-10F9E3BD9B7F")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    [SuppressUnmanagedCodeSecurity()]
    public class CogCircularAnnulusSectionBendHandleClass : ICogGraphicInteractiveHandle, CogCircularAnnulusSectionBendHandle, ICogChangeEvent_Event, ICogChangeEventConfiguration
    {
        
        /// <summary>
        /// Attribute order differs from the sibling file, but attribute order has no effect; the
        /// DispId value is what must agree with the type library.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16846853)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRectangle GraphicRectangle([In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(16846883)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogGraphic MapGraphic([In()] [MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(16846855)]
        public virtual extern void Draw([In()] [MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16846946)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogGraphic CopyBase([In()] CogCopyShapeConstants CopyFlags);
        
        /// <summary>
        /// Two doubles pass by value and a double returns directly, with no interface marshaling
        /// involved.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16846929)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern double DistanceFrom([In()] double XLoc, [In()] double YLoc);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16846930)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DragAnimate([In()] double StartX, [In()] double StartY, [In()] double NowX, [In()] double NowY, [In()] bool PrimaryGraphic, [In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(16846931)]
        public virtual extern void DragStop([In()] double StartX, [In()] double StartY, [In()] double EndX, [In()] double EndY, [In()] bool PrimaryGraphic, [In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// The boolean argument is marshaled with the default rule for a COM interface method
        /// parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16846932)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void ShowHandles([In()] bool On);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(16847023)]
        public virtual extern void SetHandleTarget([In()] double X, [In()] double Y);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(16846889)]
        public virtual extern void AdviseHighlighter([In()] double ShapeX, [In()] double ShapeY, [In()] int ScreenX, [In()] int ScreenY, [In()] [MarshalAs(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16846890)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void UnadviseHighlighter();
        
        /// <summary>
        /// This member has no FHidden flag, so it remains listed in the type library, as does
        /// CopyBase.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16879839)]
        public virtual extern void SetLockAndVisible([In()] bool Lock, [In()] bool Visible);
        
        /// <summary>
        /// Declared without a DispId, like ResumeAndFireEvent, so it is bound through the
        /// implemented interface rather than by dispatch identifier.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
    }
}
