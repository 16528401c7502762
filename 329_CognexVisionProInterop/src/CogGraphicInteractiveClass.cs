/*
 * Binds the interactive graphic COM coclass with the listed GUID to a .NET class of extern
 * InternalCall stubs, each forwarded to the native object. It shares the rectangle, map, draw and
 * copy calls of CogGraphicClass and adds a distance query, drag animation and drag stop, handle
 * calls and highlighter advise and unadvise. It is an event source for
 * ICogGraphicInteractiveEvents.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Versioning;
    using System.Security;
    
    
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("80287E6A-8CC2-48F1-BA9E-BDFFA5998AC4")]
    [SuppressUnmanagedCodeSecurity()]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogGraphicInteractiveEvents\0\0")]
    public class CogGraphicInteractiveClass : ICogGraphicInteractive, CogGraphicInteractive, ICogGraphicInteractiveEvents_Event {
        
        /// <summary>
        /// The first four methods use the same DispIds as in CogGraphicClass, so a late-bound
        /// caller reaches them by one id on either object. Every member here except CopyBase is
        /// FHidden.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(16846853)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRectangle GraphicRectangle([MarshalAs(UnmanagedType.Interface), In()] CogGraphicMapInfo MapInfo);
        
        [DispId(16846883)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ICogGraphic MapGraphic([MarshalAs(UnmanagedType.Interface), In()] ICogTransform2D Transform, [MarshalAs(UnmanagedType.Interface), In()] CogGraphicMapInfo MapInfo);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16846855)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void Draw([MarshalAs(UnmanagedType.Interface), In()] CogRenderContext RenderContext);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16846946)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogGraphic CopyBase([In()] CogCopyShapeConstants CopyFlags);
        
        /// <summary>
        /// The native object computes the result from the XLoc, YLoc point and returns it as a
        /// double.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16846929)]
        public virtual extern double DistanceFrom([In()] double XLoc, [In()] double YLoc);
        
        /// <summary>
        /// DragAnimate takes the drag's start point, its current point and an Animation collection.
        /// DragStop below takes the same arguments, except that an end point replaces the current
        /// point and there is no collection.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16846930)]
        public virtual extern void DragAnimate([In()] double StartX, [In()] double StartY, [In()] double NowX, [In()] double NowY, [In()] bool PrimaryGraphic, [MarshalAs(UnmanagedType.Interface), In()] CogGraphicMapInfo MapInfo, [MarshalAs(UnmanagedType.Interface), In()] CogGraphicCollection Animation);
        
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16846931)]
        public virtual extern void DragStop([In()] double StartX, [In()] double StartY, [In()] double EndX, [In()] double EndY, [In()] bool PrimaryGraphic, [MarshalAs(UnmanagedType.Interface), In()] CogGraphicMapInfo MapInfo);
        
        [DispId(16846932)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void ShowHandles([In()] bool On);
        
        /// <summary>
        /// The target is a single X, Y point in double precision.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16847023)]
        public virtual extern void SetHandleTarget([In()] double X, [In()] double Y);
        
        /// <summary>
        /// AdviseHighlighter takes one point in double shape coordinates and in int screen
        /// coordinates, plus the ScreenFromShape transform; UnadviseHighlighter takes no arguments.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16846889)]
        public virtual extern void AdviseHighlighter([In()] double ShapeX, [In()] double ShapeY, [In()] int ScreenX, [In()] int ScreenY, [MarshalAs(UnmanagedType.Interface), In()] ICogTransform2D ScreenFromShape);
        
        [DispId(16846890)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UnadviseHighlighter();
    }
}
