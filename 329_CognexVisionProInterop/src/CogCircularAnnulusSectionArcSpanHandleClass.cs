/*
 * Declares a runtime-callable wrapper for a COM coclass. Creating it instantiates the native
 * object registered under the class GUID. Every method is an extern whose body the runtime
 * supplies by forwarding the call to the matching member of an implemented COM interface. All
 * calls therefore act on that single native object's state, and its change notifications reach
 * .NET handlers through the ICogChangeEvent source interface.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    
    
    /// <summary>
    /// This GUID is the CLSID used to create the native object; if no coclass is registered under
    /// it, construction throws a COMException.
    /// </summary>
    [Guid("127CD4F7-D1CE-4CD7-B4C6-D36723C43432")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    [SuppressUnmanagedCodeSecurity()]
    public class CogCircularAnnulusSectionArcSpanHandleClass : ICogGraphicInteractiveHandle, CogCircularAnnulusSectionArcSpanHandle, ICogChangeEvent_Event, ICogChangeEventConfiguration
    {
        
        /// <summary>
        /// The DispId must match the type library entry so late-bound IDispatch callers reach the
        /// same member; the map-info argument and the result cross as COM interface pointers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(16846853)]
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
        /// Plain doubles go in and a double comes back by value, so no interface pointers are
        /// marshaled for this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(16846929)]
        public virtual extern double DistanceFrom([In()] double XLoc, [In()] double YLoc);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(16846930)]
        public virtual extern void DragAnimate([In()] double StartX, [In()] double StartY, [In()] double NowX, [In()] double NowY, [In()] bool PrimaryGraphic, [In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(16846931)]
        public virtual extern void DragStop([In()] double StartX, [In()] double StartY, [In()] double EndX, [In()] double EndY, [In()] bool PrimaryGraphic, [In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(16846932)]
        public virtual extern void ShowHandles([In()] bool On);
        
        /// <summary>
        /// FHidden only hides the member from type-library browsers; it stays fully callable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16847023)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void SetHandleTarget([In()] double X, [In()] double Y);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16846889)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void AdviseHighlighter([In()] double ShapeX, [In()] double ShapeY, [In()] int ScreenX, [In()] int ScreenY, [In()] [MarshalAs(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16846890)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void UnadviseHighlighter();
        
        /// <summary>
        /// This member and CopyBase carry a DispId but no FHidden flag, so unlike most members here
        /// they stay visible in the type library.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16879839)]
        public virtual extern void SetLockAndVisible([In()] bool Lock, [In()] bool Visible);
        
        /// <summary>
        /// No dispatch identifier is fixed here, so callers reach this method through the
        /// implemented interface rather than by a DispId given on the class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
    }
}
