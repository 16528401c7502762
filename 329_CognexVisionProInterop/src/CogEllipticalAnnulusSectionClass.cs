/*
 * Wraps a COM class so managed code can call it. The class holds no managed state and has no
 * method bodies, so every call is handed by the runtime to the COM object of the class named by
 * the Guid attribute. Its members are grouped by the interfaces it lists: the section's geometry,
 * copying and mapping, archiving and stream persistence, region queries, drawing and interactive
 * dragging. Where two interfaces declare the same signature, a public virtual member and an
 * explicit implementation both exist, and the reference type the caller holds decides which one is
 * called. Events come through the two source interfaces named in ComSourceInterfaces.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Security;
    
    
    /// <summary>
    /// SuppressUnmanagedCodeSecurity drops the runtime's stack walk for unmanaged-code permission
    /// on each call. ComImport with the Guid makes `new` create the COM class rather than a managed
    /// object. ClassInterfaceType.None means COM clients see only the listed interfaces. The
    /// ComSourceInterfaces string separates interface names with null characters and ends with a
    /// double null.
    /// </summary>
    [SuppressUnmanagedCodeSecurity()]
    [ComImport()]
    [Guid("9B8E3C3B-0373-48E6-ABD3-03F2FD0DDB5F")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0Cognex.VisionPro.Interop.ICogGraphicInteractiveEvents\0\0")]
    public class CogEllipticalAnnulusSectionClass : Cognex.VisionPro.Interop.ICogEllipticalAnnulusSection, 
        Cognex.VisionPro.Interop.CogEllipticalAnnulusSection, Cognex.VisionPro.Interop.ICogChangeEvent_Event, 
        Cognex.VisionPro.Interop.ICogObject, Cognex.VisionPro.Interop.ICogPersistArchive, 
        Cognex.VisionPro.Interop.IPersistStream, Cognex.VisionPro.Interop.IPersist, 
        Cognex.VisionPro.Interop.ICogChangeEventConfiguration, Cognex.VisionPro.Interop.ICogShape, 
        Cognex.VisionPro.Interop.ICogRegion, Cognex.VisionPro.Interop.ICogGraphic, 
        Cognex.VisionPro.Interop.ICogGraphicInteractive, Cognex.VisionPro.Interop.ICogGraphicParentChild, 
        Cognex.VisionPro.Interop.ICogGraphicInteractiveEvents_Event {
        
        #region Methods and constructors
        
        /// <summary>
        /// Reads all eight section values in one call, in the same order the setter below takes
        /// them, so a get followed by a set passes the shape back unchanged in this form. C#
        /// callers must still pass every out argument; Optional only lets COM callers leave them
        /// out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16986161)]
        public virtual extern void GetCenterRadiusXYRotationAngleStartAngleSpanRadialScale([Optional]out double CenterX, [Optional]out double CenterY, [Optional]out double RadiusX, [Optional]out double RadiusY, [Optional]out double Rotation, [Optional]out double AngleStart, [Optional]out double AngleSpan, [Optional]out double RadialScale);
        
        /// <summary>
        /// Only the center and the two radii are required. Defaults are fixed at the call site, not
        /// read from the COM object: a call with (10, 20, 5, 3) is sent as (10, 20, 5, 3, 0, 0,
        /// 1.5707963705062866, 0.5).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16986162)]
        public virtual extern void SetCenterRadiusXYRotationAngleStartAngleSpanRadialScale([In]double CenterX, [In]double CenterY, [In]double RadiusX, [In]double RadiusY, [In]double Rotation = 0d, [In]double AngleStart = 0d, [In]double AngleSpan = 1.5707963705062866, [In]double RadialScale = 0.5);
        
        /// <summary>
        /// Gives the section in a second form: start angle, span and radial scale on a unit circle,
        /// plus a linear transform from that circle to the ellipse. The transform comes back as a
        /// COM interface reference. SetFromUnitCircleParams takes the same four values in the same
        /// order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16986156)]
        public virtual extern void GetUnitCircleParams([Optional]out double UnitCircleAngleStart, [Optional]out double UnitCircleAngleSpan, [Optional]out double RadialScale, [Optional, MarshalAs(UnmanagedType.Interface)]out Cognex.VisionPro.Interop.CogTransform2DLinear EllipseFromUnitCircle);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16986163)]
        public virtual extern void SetFromUnitCircleParams([In]double UnitCircleAngleStart, [In]double UnitCircleAngleSpan, [In]double RadialScale, [In, MarshalAs(UnmanagedType.Interface)]Cognex.VisionPro.Interop.CogTransform2DLinear EllipseFromUnitCircle);
        
        /// <summary>
        /// Takes only a linear transform and returns the section interface. Map further down
        /// accepts any ICogTransform2D but returns the general ICogShape, so the result needs a
        /// cast to use section members. CopyFlags defaults to cogCopyShapeAll.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16986164)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Cognex.VisionPro.Interop.CogEllipticalAnnulusSection MapLinear([In, MarshalAs(UnmanagedType.Interface)]Cognex.VisionPro.Interop.CogTransform2DLinear Transform, [In]Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags = Cognex.VisionPro.Interop.CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// When the arguments are left out, RadialFraction is 0.5 and CopyFlags is cogCopyShapeAll.
        /// The result is typed as the elliptical arc interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16986165)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Cognex.VisionPro.Interop.CogEllipticalArc CreateEllipticalArc([In]double RadialFraction = 0.5, [In]Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags = Cognex.VisionPro.Interop.CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// Copy takes copy flags and returns the section interface. Clone, below, takes no flags
        /// and returns ICogObject, so a caller must cast a clone before using section members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16986166)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Cognex.VisionPro.Interop.CogEllipticalAnnulusSection Copy([In]Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags = Cognex.VisionPro.Interop.CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// The name comes back as a BSTR, and the marshaler turns it into a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Cognex.VisionPro.Interop.ICogObject Clone();
        
        /// <summary>
        /// The ProgID or class ID goes out as a BSTR. The result comes back as a raw IUnknown typed
        /// object, and callers cast it to the interface they need.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([In, MarshalAs(UnmanagedType.BStr)]string ProgIDOrClassID);
        
        /// <summary>
        /// SpecialName marks this as a property accessor. UnmanagedType.Struct marshals the object
        /// as a VARIANT, so boxed numbers, strings and COM references can all be passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern void let_Tag([In, MarshalAs(UnmanagedType.Struct)]object pVal);
        
        /// <summary>
        /// When the caller leaves Options out, it is cogPersistOptionAll.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([In, MarshalAs(UnmanagedType.Interface)]Cognex.VisionPro.Interop.CogArchive Archive, [In]Cognex.VisionPro.Interop.CogPersistOptionConstants Options = Cognex.VisionPro.Interop.CogPersistOptionConstants.cogPersistOptionAll);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In]bool CreatedDuringLoad);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out System.Guid pClassID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In, MarshalAs(UnmanagedType.Interface)]Cognex.VisionPro.Interop.IStream pstm);
        
        /// <summary>
        /// fClearDirty is a COM BOOL carried as an int. Under the IPersistStream contract, a
        /// nonzero value asks the object to clear its dirty state after the save.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([In, MarshalAs(UnmanagedType.Interface)]Cognex.VisionPro.Interop.IStream pstm, [In]int fClearDirty);
        
        /// <summary>
        /// The upper bound on the saved size comes back in a _ULARGE_INTEGER struct, not a long.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        
        /// <summary>
        /// IPersist declares GetClassID as well. This explicit form handles calls made through an
        /// IPersist reference, and calls through the class use the public member above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void Cognex.VisionPro.Interop.IPersist.GetClassID(out System.Guid pClassID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
        
        /// <summary>
        /// DistanceToPoint, Map, FitToImage, FitToBoundingBox and EnclosingRectangle are each
        /// declared twice: these public forms and explicit ICogRegion forms in the next region.
        /// Calls through the class reach these, and calls through an ICogRegion reference reach the
        /// others.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double DistanceToPoint([In]double X, [In]double Y);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Cognex.VisionPro.Interop.ICogShape Map([In, MarshalAs(UnmanagedType.Interface)]Cognex.VisionPro.Interop.ICogTransform2D Transform, [In]Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags = Cognex.VisionPro.Interop.CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// XScale and YScale are both 1 when the caller leaves them out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FitToImage([In, MarshalAs(UnmanagedType.Interface)]Cognex.VisionPro.Interop.ICogImage Image, [In]double XScale = 1d, [In]double YScale = 1d);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FitToBoundingBox([In, MarshalAs(UnmanagedType.Interface)]Cognex.VisionPro.Interop.CogRectangle BoundingRectangle);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Cognex.VisionPro.Interop.CogRectangle EnclosingRectangle([In]Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags = Cognex.VisionPro.Interop.CogCopyShapeConstants.cogCopyShapeAll);
        
        #endregion
        
        #region Methods and constructors
        
        /// <summary>
        /// These explicit ICogRegion members can be reached only through an ICogRegion reference,
        /// so code that holds the class type calls the public forms above instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern double Cognex.VisionPro.Interop.ICogRegion.DistanceToPoint([In]double X, [In]double Y);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs (UnmanagedType.Interface)]
        extern Cognex.VisionPro.Interop.ICogShape Cognex.VisionPro.Interop.ICogRegion.Map([In][MarshalAs (UnmanagedType.Interface)]Cognex.VisionPro.Interop.ICogTransform2D Transform, [In]Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags = Cognex.VisionPro.Interop.CogCopyShapeConstants.cogCopyShapeAll);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void Cognex.VisionPro.Interop.ICogRegion.FitToImage([In][MarshalAs (UnmanagedType.Interface)]Cognex.VisionPro.Interop.ICogImage Image, [In]double XScale = 1d, [In]double YScale = 1d);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void Cognex.VisionPro.Interop.ICogRegion.FitToBoundingBox([In][MarshalAs (UnmanagedType.Interface)]Cognex.VisionPro.Interop.CogRectangle BoundingRectangle);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs (UnmanagedType.Interface)]
        extern Cognex.VisionPro.Interop.CogRectangle Cognex.VisionPro.Interop.ICogRegion.EnclosingRectangle([In]Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags = Cognex.VisionPro.Interop.CogCopyShapeConstants.cogCopyShapeAll);

        /// <summary>
        /// FHidden keeps the member out of type-library browsers, but it can still be called. When
        /// omitted, InsidePelValue is 255 and OutsidePelValue is 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Cognex.VisionPro.Interop.CogRLEBuffer CreateRLE([In]byte InsidePelValue = 255, [In]byte OutsidePelValue = 0);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Cognex.VisionPro.Interop.CogRectangle GraphicRectangle([In, MarshalAs(UnmanagedType.Interface)]Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Cognex.VisionPro.Interop.ICogGraphic MapGraphic([In, MarshalAs(UnmanagedType.Interface)]Cognex.VisionPro.Interop.ICogTransform2D Transform, [In, MarshalAs(UnmanagedType.Interface)]Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void Draw([In, MarshalAs(UnmanagedType.Interface)]Cognex.VisionPro.Interop.CogRenderContext RenderContext);
        
        /// <summary>
        /// Unlike Copy, CopyFlags has no default here, so every caller must pass it. The result is
        /// the general ICogGraphic interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Cognex.VisionPro.Interop.ICogGraphic CopyBase([In]Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags);

        /// <summary>
        /// GraphicRectangle, MapGraphic, Draw and CopyBase each also have a public form above.
        /// These explicit forms handle calls made through an ICogGraphicInteractive reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs (UnmanagedType.Interface)]
        extern Cognex.VisionPro.Interop.CogRectangle Cognex.VisionPro.Interop.ICogGraphicInteractive.GraphicRectangle([In][MarshalAs (UnmanagedType.Interface)]Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs (UnmanagedType.Interface)]
        extern Cognex.VisionPro.Interop.ICogGraphic Cognex.VisionPro.Interop.ICogGraphicInteractive.MapGraphic([In][MarshalAs (UnmanagedType.Interface)]Cognex.VisionPro.Interop.ICogTransform2D Transform, [In][MarshalAs (UnmanagedType.Interface)]Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        extern void Cognex.VisionPro.Interop.ICogGraphicInteractive.Draw([In][MarshalAs (UnmanagedType.Interface)]Cognex.VisionPro.Interop.CogRenderContext RenderContext);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs (UnmanagedType.Interface)]
        extern Cognex.VisionPro.Interop.ICogGraphic Cognex.VisionPro.Interop.ICogGraphicInteractive.CopyBase([In]Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern double DistanceFrom([In]double XLoc, [In]double YLoc);
        
        /// <summary>
        /// Takes the drag's start and current positions, a flag for whether this is the primary
        /// graphic, map info and a graphic collection named Animation. DragStop below takes the
        /// same start point with the end position, but no collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DragAnimate([In]double StartX, [In]double StartY, [In]double NowX, [In]double NowY, [In]bool PrimaryGraphic, [In, MarshalAs(UnmanagedType.Interface)]Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo, [In, MarshalAs(UnmanagedType.Interface)]Cognex.VisionPro.Interop.CogGraphicCollection Animation);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DragStop([In]double StartX, [In]double StartY, [In]double EndX, [In]double EndY, [In]bool PrimaryGraphic, [In, MarshalAs(UnmanagedType.Interface)]Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void ShowHandles([In]bool On);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void SetHandleTarget([In]double X, [In]double Y);
        
        /// <summary>
        /// Shape coordinates are doubles and screen coordinates are ints, and ScreenFromShape is
        /// the transform between the two spaces.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void AdviseHighlighter([In]double ShapeX, [In]double ShapeY, [In]int ScreenX, [In]int ScreenY, [In, MarshalAs(UnmanagedType.Interface)]Cognex.VisionPro.Interop.ICogTransform2D ScreenFromShape);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void UnadviseHighlighter();
        
        /// <summary>
        /// Takes map info and returns a transform interface. The class keeps no fields, so nothing
        /// is cached on the managed side and each call goes to the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Cognex.VisionPro.Interop.ICogTransform2D GetParentFromChildTransform([In, MarshalAs(UnmanagedType.Interface)]Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
        
        #endregion
    }
}
