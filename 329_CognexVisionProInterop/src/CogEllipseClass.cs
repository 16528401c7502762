/*
 * Exposes a native COM ellipse shape to managed code. Every method is an extern call that the
 * runtime forwards to the COM object, so no logic runs in C#. The members cover several areas:
 * ellipse geometry (bounding rectangles, center, radii and rotation, unit-circle transforms,
 * mapping and copying), persistence to an archive or an IStream, change-event control, region
 * fitting, and interactive drawing and dragging. The class has no fields, so all state lives in
 * the native object that these calls read and write. Several interfaces declare the same
 * operation, so some members appear twice: once as public and once as an explicit interface
 * implementation.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// ComSourceInterfaces takes the two event source interfaces as one null-separated string that
    /// ends in a double null, which lets managed code subscribe to both. ClassInterfaceType.None
    /// means members are reached only through the implemented interfaces. FCanCreate marks the
    /// class as creatable.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0Cognex.VisionPro.Interop.ICogGraphicInteractiveEvents\0\0"), Guid("B2DF9696-AE8A-11D3-BF3C-006008BE1019"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    [SuppressUnmanagedCodeSecurity]
    public class CogEllipseClass : ICogEllipse, CogEllipse, ICogChangeEvent_Event, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration, ICogShape, ICogRegion, ICogGraphic, ICogGraphicInteractive, ICogGraphicParentChild, ICogGraphicInteractiveEvents_Event {
        /// <summary>
        /// Omitted arguments take their defaults: MakeShapeModel() sends Weight 1, an undefined
        /// polarity and CopyShape true. The returned interface pointer comes back wrapped as a
        /// managed ICogShapeModel.
        /// </summary>
        [DispId(0x010190ae)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogShapeModel MakeShapeModel([In] double Weight = 1, [In] CogShapeModelPolarityConstants Polarity = CogShapeModelPolarityConstants.cogShapeModelPolarityUndefined, [In] bool CopyShape = true);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x01019080)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRectangleAffine GetBoundingRectangleAffine([In] bool DeSkew = false);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x01019081)]
        public virtual extern void SetFromBoundingRectangleAffine([In, MarshalAs(UnmanagedType.Interface)] CogRectangleAffine NewBoundingRect);
        /// <summary>
        /// The five out parameters are marked Optional for COM and late-bound callers. C# callers
        /// must still pass a variable for each one.
        /// </summary>
        [DispId(0x01019082)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetCenterXYRadiusXYRotation([Optional, Out] out double CenterX, [Optional, Out] out double CenterY, [Optional, Out] out double RadiusX, [Optional, Out] out double RadiusY, [Optional, Out] out double Rotation);
        /// <summary>
        /// Rotation defaults to 0. For example, SetCenterXYRadiusXYRotation(10, 20, 5, 3) sends
        /// center (10, 20), radii 5 and 3, and Rotation 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x01019083)]
        public virtual extern void SetCenterXYRadiusXYRotation([In] double CenterX, [In] double CenterY, [In] double RadiusX, [In] double RadiusY, [In] double Rotation = 0);
        /// <summary>
        /// The getter and the setter below share the CogTransform2DLinear type, so a transform read
        /// here can be passed back to SetFromUnitCircleTransform.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x010190a1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogTransform2DLinear GetUnitCircleTransform();
        [DispId(0x01019077)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetFromUnitCircleTransform([In, MarshalAs(UnmanagedType.Interface)] CogTransform2DLinear EllipseFromUnitCircle);
        /// <summary>
        /// MapLinear and Copy both default CopyFlags to cogCopyShapeAll and return their result
        /// typed as CogEllipse, whereas Map returns the general ICogShape.
        /// </summary>
        [DispId(0x01019084)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogEllipse MapLinear([In, MarshalAs(UnmanagedType.Interface)] CogTransform2DLinear Transform, [In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        [DispId(0x010190d7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogEllipse Copy([In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        /// <summary>
        /// The native string comes back as a BSTR, which the marshaler converts to a managed
        /// string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        /// <summary>
        /// ProgIDOrClassID is sent as a BSTR, and the created object comes back as a plain
        /// IUnknown, so the caller must cast it to the interface it needs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        /// <summary>
        /// SpecialName marks this as the COM let form of a property setter. The value is marshaled
        /// as a VARIANT.
        /// </summary>
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([In, MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In] bool CreatedDuringLoad);
        /// <summary>
        /// GetClassID, Load, Save, GetSizeMax and the explicit IPersist.GetClassID follow the
        /// standard IPersistStream contract: they read from or write to a caller-supplied IStream.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out Guid pClassID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In, MarshalAs(UnmanagedType.Interface)] IStream pstm);
        /// <summary>
        /// fClearDirty carries a COM BOOL as an int. Under the IPersistStream contract, a nonzero
        /// value asks the object to clear its dirty state after saving.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([In, MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);
        /// <summary>
        /// Reports, as a 64-bit unsigned structure, the most bytes a Save could write, so a stream
        /// can be sized before saving.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        /// <summary>
        /// Calls made through an IPersist reference bind to this explicit member rather than to the
        /// public GetClassID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double DistanceToPoint([In] double X, [In] double Y);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogShape Map([In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        /// <summary>
        /// XScale and YScale default to 1, so FitToImage(image) passes a scale of 1 in both
        /// directions.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FitToImage([In, MarshalAs(UnmanagedType.Interface)] ICogImage Image, [In] double XScale = 1, [In] double YScale = 1);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FitToBoundingBox([In, MarshalAs(UnmanagedType.Interface)] CogRectangle BoundingRectangle);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRectangle EnclosingRectangle([In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        /// <summary>
        /// These explicit ICogRegion members repeat the signatures of the public members above. A
        /// call through an ICogRegion reference selects these versions.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern double ICogRegion.DistanceToPoint([In] double X, [In] double Y);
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
        /// FHidden hides this method from type library browsers. CreateRLE() passes 255 for inside
        /// pixels and 0 for outside pixels, the two ends of the byte range.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRLEBuffer CreateRLE([In] byte InsidePelValue = 0xff, [In] byte OutsidePelValue = 0);
        [TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRectangle GraphicRectangle([In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogGraphic MapGraphic([In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void Draw([In, MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);
        /// <summary>
        /// Unlike Copy, CopyBase has no default for CopyFlags, so every caller must pass one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogGraphic CopyBase([In] CogCopyShapeConstants CopyFlags);
        /// <summary>
        /// Calls through an ICogGraphicInteractive reference bind to these explicit members instead
        /// of the public ones above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern CogRectangle ICogGraphicInteractive.GraphicRectangle([In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern ICogGraphic ICogGraphicInteractive.MapGraphic([In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        extern void ICogGraphicInteractive.Draw([In, MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern ICogGraphic ICogGraphicInteractive.CopyBase([In] CogCopyShapeConstants CopyFlags);
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern double DistanceFrom([In] double XLoc, [In] double YLoc);
        /// <summary>
        /// DragAnimate takes the start point and the current point. DragStop takes the start and
        /// end points and, unlike DragAnimate, receives no Animation collection.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DragAnimate([In] double StartX, [In] double StartY, [In] double NowX, [In] double NowY, [In] bool PrimaryGraphic, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DragStop([In] double StartX, [In] double StartY, [In] double EndX, [In] double EndY, [In] bool PrimaryGraphic, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        [TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ShowHandles([In] bool On);
        [TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetHandleTarget([In] double X, [In] double Y);
        /// <summary>
        /// Shape coordinates arrive as doubles and screen coordinates as ints, with ScreenFromShape
        /// given as the transform from shape space to screen space.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void AdviseHighlighter([In] double ShapeX, [In] double ShapeY, [In] int ScreenX, [In] int ScreenY, [In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void UnadviseHighlighter();
        /// <summary>
        /// The result is typed as the general ICogTransform2D rather than the CogTransform2DLinear
        /// used by the unit-circle methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogTransform2D GetParentFromChildTransform([In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
    }
}
