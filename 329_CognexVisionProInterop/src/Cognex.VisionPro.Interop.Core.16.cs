#pragma warning disable 1591

namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// ComImport requires every member to stay extern; adding a method body here is a compile
    /// error, because the runtime supplies all implementations from the COM object.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("1B24FCDC-5D7C-4346-B375-075F1C0E3867")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0Cognex.VisionPro.Interop.ICogGraphicInteractiveEvents\0\0")]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public class CogShapeModelEllipseClass : ICogShapeModel, CogShapeModelEllipse, ICogChangeEvent_Event, ICogShapeModelFeature, ICogModelFeature, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration, ICogShape, ICogGraphic, ICogGraphicInteractive, ICogGraphicParentChild, ICogGraphicInteractiveEvents_Event
    {
        /// <summary>
        /// DispIds are used by late-bound IDispatch calls and must match the type library, since a
        /// changed value would dispatch to whatever member owns the new number.
        /// </summary>
        [System.Runtime.InteropServices.DispId(17043463)]
        public virtual extern double GetEffectiveWeight();
        [System.Runtime.InteropServices.DispId(17043464)]
        public virtual extern CogShapeModelPolarityConstants GetEffectivePolarity();
        /// <summary>
        /// MarshalAs Interface wraps the returned interface pointer in a runtime-callable wrapper
        /// typed as the declared interface.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(17043477)]
        public virtual extern ICogModelFeatureIterator CreateSubFeatureIterator([System.Runtime.InteropServices.In] int InitialIndex = 0);
        /// <summary>
        /// The returned BSTR is copied into a managed string and then freed by the marshaller, so
        /// callers own only the managed copy.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        /// <summary>
        /// Returning IUnknown as object leaves the caller to cast the result to whatever interface
        /// it needs; a failed cast throws InvalidCastException.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);
        /// <summary>
        /// SpecialName with the let_ prefix exposes a by-value property put as a plain method, and
        /// UnmanagedType.Struct passes the object as a VARIANT, so any value the marshaller can
        /// convert to a VARIANT is accepted.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public virtual extern void let_Tag([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
        /// <summary>
        /// Omitting Options passes cogPersistOptionAll, baked into the caller at compile time like
        /// the other defaults.
        /// </summary>
        public virtual extern void Persist([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogArchive Archive, [System.Runtime.InteropServices.In] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);
        public virtual extern void PreLoad();
        public virtual extern void PostLoad([System.Runtime.InteropServices.In] bool CreatedDuringLoad);
        /// <summary>
        /// IPersist.GetClassID fills the out Guid with the object's class ID; this public member
        /// serves IPersistStream, which inherits the method from IPersist.
        /// </summary>
        public virtual extern void GetClassID(out System.Guid pClassID);
        public virtual extern void IsDirty();
        /// <summary>
        /// Load reads the object's state from the supplied COM stream, so the stream must be
        /// positioned where a matching Save began writing.
        /// </summary>
        public virtual extern void Load([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm);
        /// <summary>
        /// Under the IPersistStream BOOL convention, any nonzero fClearDirty asks the object to
        /// clear its dirty flag after writing, while 0 leaves it set.
        /// </summary>
        public virtual extern void Save([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm, [System.Runtime.InteropServices.In] int fClearDirty);
        /// <summary>
        /// GetSizeMax reports an upper bound, in bytes, for what Save would write, so a caller can
        /// size a stream before saving.
        /// </summary>
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        public virtual extern void SuspendEventDelivery();
        public virtual extern void ResumeAndFireEvent();
        public virtual extern double DistanceToPoint([System.Runtime.InteropServices.In] double X, [System.Runtime.InteropServices.In] double Y);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICogShape Map([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogTransform2D Transform, [System.Runtime.InteropServices.In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        /// <summary>
        /// With both scales left at the default of 1, the fit uses the image's own extent without
        /// scaling.
        /// </summary>
        public virtual extern void FitToImage([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogImage Image, [System.Runtime.InteropServices.In] double XScale = 1, [System.Runtime.InteropServices.In] double YScale = 1);
        public virtual extern void FitToBoundingBox([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogRectangle BoundingRectangle);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern CogRectangle EnclosingRectangle([System.Runtime.InteropServices.In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        /// <summary>
        /// FHidden only hides the member from type library browsers; it stays callable from managed
        /// code like any other member.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern CogRectangle GraphicRectangle([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICogGraphic MapGraphic([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogTransform2D Transform, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void Draw([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogRenderContext RenderContext);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICogGraphic CopyBase([System.Runtime.InteropServices.In] CogCopyShapeConstants CopyFlags);
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern double DistanceFrom([System.Runtime.InteropServices.In] double XLoc, [System.Runtime.InteropServices.In] double YLoc);
        /// <summary>
        /// Start and current positions arrive as doubles, and the Animation collection is passed in
        /// by the caller rather than returned.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void DragAnimate([System.Runtime.InteropServices.In] double StartX, [System.Runtime.InteropServices.In] double StartY, [System.Runtime.InteropServices.In] double NowX, [System.Runtime.InteropServices.In] double NowY, [System.Runtime.InteropServices.In] bool PrimaryGraphic, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicCollection Animation);
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void DragStop([System.Runtime.InteropServices.In] double StartX, [System.Runtime.InteropServices.In] double StartY, [System.Runtime.InteropServices.In] double EndX, [System.Runtime.InteropServices.In] double EndY, [System.Runtime.InteropServices.In] bool PrimaryGraphic, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void ShowHandles([System.Runtime.InteropServices.In] bool On);
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void SetHandleTarget([System.Runtime.InteropServices.In] double X, [System.Runtime.InteropServices.In] double Y);
        /// <summary>
        /// Shape coordinates arrive as doubles and screen coordinates as ints, with ScreenFromShape
        /// supplied alongside them.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void AdviseHighlighter([System.Runtime.InteropServices.In] double ShapeX, [System.Runtime.InteropServices.In] double ShapeY, [System.Runtime.InteropServices.In] int ScreenX, [System.Runtime.InteropServices.In] int ScreenY, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void UnadviseHighlighter();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICogTransform2D GetParentFromChildTransform([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        /// <summary>
        /// Two interfaces each declare these two methods, so each gets its own explicit
        /// implementation, and a call through a reference of that interface type reaches that
        /// interface's slot rather than the public member of the same name.
        /// </summary>
        extern double ICogShapeModelFeature.GetEffectiveWeight();
        extern CogShapeModelPolarityConstants ICogShapeModelFeature.GetEffectivePolarity();
        extern double ICogModelFeature.GetEffectiveWeight();
        extern CogShapeModelPolarityConstants ICogModelFeature.GetEffectivePolarity();
        /// <summary>
        /// These explicit versions give calls made through ICogGraphicInteractive their own slots,
        /// separate from the public GraphicRectangle, MapGraphic, Draw and CopyBase above.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        extern CogRectangle ICogGraphicInteractive.GraphicRectangle([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        extern ICogGraphic ICogGraphicInteractive.MapGraphic([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogTransform2D Transform, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        extern void ICogGraphicInteractive.Draw([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogRenderContext RenderContext);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        extern ICogGraphic ICogGraphicInteractive.CopyBase([System.Runtime.InteropServices.In] CogCopyShapeConstants CopyFlags);
        /// <summary>
        /// This explicit version handles calls made through an IPersist reference, while the public
        /// GetClassID handles the others.
        /// </summary>
        extern void IPersist.GetClassID(out System.Guid pClassID);
    }
}

#pragma warning restore 1591
