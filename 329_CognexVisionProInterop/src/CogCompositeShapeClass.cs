/*
 * Wraps a COM composite shape so .NET code can copy it, map it through transforms, measure
 * distances, fit it to an image or box, build a CogRLEBuffer from it, draw it and drive
 * interactive dragging and highlighting. No state is held on the managed side: each extern member
 * is forwarded by the runtime to the COM object created from the Guid, and a failing HRESULT is
 * raised as an exception. Where two interfaces declare a member with the same name, a public
 * method serves one interface and an explicit implementation serves the other. Events arrive
 * through ICogChangeEvent and ICogGraphicInteractiveEvents, listed as \0-separated names that end
 * in a double \0.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Security;
    using System.Configuration.Assemblies;
    
    
    // Cognex.VisionPro.CogCompositeShape

    [Guid("8A11109F-1D7C-4A42-887B-D66D9853A67C")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0Cognex.VisionPro.Interop.ICogGraphicInteractiveE" +
        "vents\0\0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    [SuppressUnmanagedCodeSecurity]
    public class CogCompositeShapeClass : ICogCompositeShape, CogCompositeShape, ICogChangeEvent_Event, ICogObject, ICogPersistArchive,
        IPersistStream, IPersist, ICogChangeEventConfiguration, ICogShape, ICogRegion, ICogGraphic, ICogGraphicInteractive,
        ICogGraphicParentChild, ICogGraphicInteractiveEvents_Event {
        
        // Cognex.VisionPro.ICogCompositeShape
        
        [DispId(16879781)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogCompositeShape MapLinear([In, MarshalAs(UnmanagedType.Interface)] CogTransform2DLinear Transform, [In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// Copy and MapLinear both pass cogCopyShapeAll when CopyFlags is omitted. MapLinear also
        /// applies a linear transform and returns the result typed as a composite shape, while Map
        /// below accepts any ICogTransform2D and returns only the general ICogShape.
        /// </summary>
        [DispId(16879782)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogCompositeShape Copy([In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        
        // Cognex.VisionPro.ICogObject
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        
        /// <summary>
        /// The result is a bare IUnknown wrapped in object, and casting it makes the runtime query
        /// the COM object for that interface, throwing if it is not supported.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        public virtual extern void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
        
        // Cognex.VisionPro.ICogPersistArchive
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([In, MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In] bool CreatedDuringLoad);
        
        /// <summary>
        /// This public GetClassID serves ICogPersistArchive and IPersistStream. IPersist has its
        /// own explicit implementation below, which is reachable only through an IPersist
        /// reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out Guid pClassID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In, MarshalAs(UnmanagedType.Interface)] IStream pstm);
        
        /// <summary>
        /// fClearDirty is a BOOL passed as int. A nonzero value asks the object to clear its dirty
        /// state after writing to the stream.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([In, MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        
        // Cognex.VisionPro.IPersist
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);
        
        // Cognex.VisionPro.ICogChangeEventConfiguration
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
        
        // Cognex.VisionPro.ICogShape
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double DistanceToPoint([In] double X, [In] double Y);
        
        /// <summary>
        /// Returns ICogShape rather than CogCompositeShape, so callers that need composite members
        /// must cast the result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogShape Map([In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// When XScale or YScale is omitted, 1 is passed, and both go through unchanged as doubles.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FitToImage([In, MarshalAs(UnmanagedType.Interface)] ICogImage Image, [In] double XScale = 1, [In] double YScale = 1);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FitToBoundingBox([In, MarshalAs(UnmanagedType.Interface)] CogRectangle BoundingRectangle);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRectangle EnclosingRectangle([In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        
        // Cognex.VisionPro.ICogRegion
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern double ICogRegion.DistanceToPoint([In] double X, [In] double Y);
        
        /// <summary>
        /// This member and the other explicit ICogRegion members are called only through an
        /// ICogRegion reference. C# callers therefore get their optional defaults from that
        /// interface's declaration rather than from this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern ICogShape ICogRegion.Map([In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICogRegion.FitToImage([In, MarshalAs(UnmanagedType.Interface)] ICogImage Image, [In] double XScale = 1, [In] double YScale = 1);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICogRegion.FitToBoundingBox([In, MarshalAs(UnmanagedType.Interface)] CogRectangle BoundingRectangle);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern CogRectangle ICogRegion.EnclosingRectangle([In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// InsidePelValue defaults to 255 and OutsidePelValue to 0. Both are bytes, so each can
        /// take any value from 0 to 255. The FHidden flag only hides the method from type-library
        /// browsers; it can still be called.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRLEBuffer CreateRLE([In] byte InsidePelValue = 255, [In] byte OutsidePelValue = 0);
        
        // Cognex.VisionPro.ICogGraphic
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRectangle GraphicRectangle([In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogGraphic MapGraphic([In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void Draw([In, MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);
        
        /// <summary>
        /// Unlike Copy, CopyFlags has no default here, so every caller must supply it, and the copy
        /// is typed only as ICogGraphic.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogGraphic CopyBase([In] CogCopyShapeConstants CopyFlags);
        
        // Cognex.VisionPro.ICogGraphicInteractive
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern CogRectangle ICogGraphicInteractive.GraphicRectangle([In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern ICogGraphic ICogGraphicInteractive.MapGraphic([In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        extern void ICogGraphicInteractive.Draw([In, MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern ICogGraphic ICogGraphicInteractive.CopyBase([In] CogCopyShapeConstants CopyFlags);
        
        /// <summary>
        /// DistanceFrom is a separate COM entry from DistanceToPoint, declared for
        /// ICogGraphicInteractive. A change to one does not affect the other, even though both take
        /// an x,y pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern double DistanceFrom([In] double XLoc, [In] double YLoc);
        
        /// <summary>
        /// Receives the drag start point and the current point, plus a CogGraphicCollection named
        /// Animation. The PrimaryGraphic flag and the map info are forwarded unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DragAnimate([In] double StartX, [In] double StartY, [In] double NowX, [In] double NowY, [In] bool PrimaryGraphic, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);
        
        /// <summary>
        /// Takes the same start point, flag and map info as DragAnimate, but with an end point in
        /// place of the current point and no animation collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DragStop([In] double StartX, [In] double StartY, [In] double EndX, [In] double EndY, [In] bool PrimaryGraphic, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// A bool in a COM method marshals as VARIANT_BOOL by default, so true crosses as -1 and
        /// false as 0; the same holds for PrimaryGraphic above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void ShowHandles([In] bool On);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void SetHandleTarget([In] double X, [In] double Y);
        
        /// <summary>
        /// Shape coordinates arrive as doubles and screen coordinates as ints, together with a
        /// transform named ScreenFromShape. UnadviseHighlighter below takes no arguments at all.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void AdviseHighlighter([In] double ShapeX, [In] double ShapeY, [In] int ScreenX, [In] int ScreenY, [In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void UnadviseHighlighter();
        
        // Cognex.VisionPro.ICogGraphicParentChild
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogTransform2D GetParentFromChildTransform([In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
    }
}
