/*
 * Exposes a COM coclass to .NET as a class that implements the shape-model-feature, shape,
 * graphic, persistence and change-event interfaces listed on it. Every method is an extern
 * InternalCall with no managed body: the runtime forwards each call to the COM object, which holds
 * all state, while the wrapper itself keeps none. Persistence, geometry, event control and
 * interactive-graphics calls all reach that one native object. Some interface members are repeated
 * as explicit implementations so that calls made through those interface references bind to them.
 * Parameter and return attributes decide how strings, variants and interface pointers cross the
 * boundary.
 */
namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// ComImport tells the runtime that the type is implemented in COM, so creating it with new
    /// activates the coclass named by the Guid (its CLSID) instead of running managed code.
    /// SuppressUnmanagedCodeSecurity skips the runtime's unmanaged-code permission check on each
    /// call.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.InteropServices.Guid("807EA3E1-3B59-4A82-80B6-9628AFFE0953")]
    [System.Runtime.InteropServices.ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0Cognex.VisionPro.Interop.ICogGraphicInter" +
        "activeEvents\0\0")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class CogShapeModelLineSegmentClass : ICogShapeModel, CogShapeModelLineSegment, ICogChangeEvent_Event, ICogShapeModelFeature, ICogModelFeature, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration, ICogShape, ICogGraphic, ICogGraphicInteractive, ICogGraphicParentChild, ICogGraphicInteractiveEvents_Event
    {
        /// <summary>
        /// DispId values are the dispatch identifiers that late-bound IDispatch callers use, and
        /// they must match the type library or late-bound calls reach the wrong member. Failing
        /// HRESULTs from the COM object surface as managed exceptions such as COMException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(17043463)]
        public virtual extern double GetEffectiveWeight();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(17043464)]
        public virtual extern CogShapeModelPolarityConstants GetEffectivePolarity();

        /// <summary>
        /// InitialIndex defaults to 0, so CreateSubFeatureIterator() starts at the first index. The
        /// iterator comes back as a COM interface pointer that the runtime wraps.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(17043477)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICogModelFeatureIterator CreateSubFeatureIterator([System.Runtime.InteropServices.In] int InitialIndex = 0);
        /// <summary>
        /// A call made through an ICogShapeModelFeature or ICogModelFeature reference binds to
        /// these explicit members rather than to the public virtual methods above. The runtime then
        /// dispatches it through that interface on the COM object, so each interface keeps its own
        /// slots.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern double ICogShapeModelFeature.GetEffectiveWeight();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern CogShapeModelPolarityConstants ICogShapeModelFeature.GetEffectivePolarity();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern double ICogModelFeature.GetEffectiveWeight();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern CogShapeModelPolarityConstants ICogModelFeature.GetEffectivePolarity();
        /// <summary>
        /// The marshaler converts the native BSTR result to a managed string and frees the BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        /// <summary>
        /// The copy is typed as ICogObject, and callers cast it to the interface they need. On a
        /// COM wrapper that cast performs a QueryInterface on the new object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        /// <summary>
        /// The identifier string is passed as a BSTR. The created object comes back as a raw
        /// IUnknown wrapped in an object, so the caller must cast it to a known interface before
        /// calling members on it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);
        /// <summary>
        /// This is the by-value property put for Tag. UnmanagedType.Struct marshals the object
        /// argument as a VARIANT, so only values a VARIANT can carry (numbers, strings, COM objects
        /// and the like) cross to the object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        public virtual extern void let_Tag([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
        /// <summary>
        /// Options defaults to cogPersistOptionAll, so Persist(archive) is the same call as
        /// Persist(archive, CogPersistOptionConstants.cogPersistOptionAll).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Persist([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogArchive Archive, [System.Runtime.InteropServices.In] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([System.Runtime.InteropServices.In] bool CreatedDuringLoad);
        /// <summary>
        /// This GetClassID returns the CLSID through an out parameter for IPersistStream callers.
        /// The explicit IPersist.GetClassID below serves calls made through an IPersist reference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out System.Guid pClassID);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        /// <summary>
        /// Load and Save take a COM IStream, not a .NET Stream, so a managed stream needs an
        /// IStream adapter before it can be passed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Load([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm);
        /// <summary>
        /// Under the IPersistStream convention, a nonzero fClearDirty asks the object to clear its
        /// dirty flag after saving, and 0 leaves the flag unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Save([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm, [System.Runtime.InteropServices.In] int fClearDirty);
        /// <summary>
        /// The upper bound on the save size comes back as an unsigned 64-bit value in the
        /// _ULARGE_INTEGER out parameter, which can be used to size a stream before calling Save.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out System.Guid pClassID);
        /// <summary>
        /// The wrapper keeps no counter or flag for suspended delivery. Whatever suspending does
        /// lives in the COM object, so any pairing with ResumeAndFireEvent is kept, if at all, by
        /// that object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
        /// <summary>
        /// Both distance methods take doubles. DistanceFrom is hidden from type-library browsers
        /// but can be called from C# like any other public method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double DistanceToPoint([System.Runtime.InteropServices.In] double X, [System.Runtime.InteropServices.In] double Y);
        /// <summary>
        /// Map returns the mapped shape as an ICogShape. CopyFlags defaults to cogCopyShapeAll, so
        /// Map(t) passes that value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICogShape Map([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogTransform2D Transform, [System.Runtime.InteropServices.In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        /// <summary>
        /// DefaultParameterValue makes XScale and YScale optional for COM and C# callers alike and
        /// supplies 1.0 for each, so FitToImage(img) is the same call as FitToImage(img, 1, 1).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void FitToImage([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogImage Image, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((double)1)] double XScale, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((double)1)] double YScale);
        /// <summary>
        /// The bounding rectangle is passed to the object as a COM interface pointer to a
        /// CogRectangle.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void FitToBoundingBox([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogRectangle BoundingRectangle);
        /// <summary>
        /// CopyFlags defaults to cogCopyShapeAll, so EnclosingRectangle() passes that value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern CogRectangle EnclosingRectangle([System.Runtime.InteropServices.In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        /// <summary>
        /// GraphicRectangle, MapGraphic and Draw are marked FHidden in the type library but are
        /// public here. Each also has an explicit ICogGraphicInteractive version below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern CogRectangle GraphicRectangle([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICogGraphic MapGraphic([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogTransform2D Transform, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void Draw([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogRenderContext RenderContext);
        /// <summary>
        /// CopyBase is not hidden. Its explicit ICogGraphicInteractive counterpart below serves
        /// calls made through that interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICogGraphic CopyBase([System.Runtime.InteropServices.In] CogCopyShapeConstants CopyFlags);
        /// <summary>
        /// Calls made through an ICogGraphicInteractive reference bind to these explicit members,
        /// so ICogGraphic and ICogGraphicInteractive callers each reach the object through their
        /// own interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        extern CogRectangle ICogGraphicInteractive.GraphicRectangle([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        extern ICogGraphic ICogGraphicInteractive.MapGraphic([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogTransform2D Transform, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        extern void ICogGraphicInteractive.Draw([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogRenderContext RenderContext);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        extern ICogGraphic ICogGraphicInteractive.CopyBase([System.Runtime.InteropServices.In] CogCopyShapeConstants CopyFlags);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern double DistanceFrom([System.Runtime.InteropServices.In] double XLoc, [System.Runtime.InteropServices.In] double YLoc);
        /// <summary>
        /// DragAnimate takes the start and current points, and DragStop the start and end points,
        /// all as doubles, along with the PrimaryGraphic flag and map info. Only DragAnimate also
        /// receives a caller-supplied graphic collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void DragAnimate([System.Runtime.InteropServices.In] double StartX, [System.Runtime.InteropServices.In] double StartY, [System.Runtime.InteropServices.In] double NowX, [System.Runtime.InteropServices.In] double NowY, [System.Runtime.InteropServices.In] bool PrimaryGraphic, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicCollection Animation);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void DragStop([System.Runtime.InteropServices.In] double StartX, [System.Runtime.InteropServices.In] double StartY, [System.Runtime.InteropServices.In] double EndX, [System.Runtime.InteropServices.In] double EndY, [System.Runtime.InteropServices.In] bool PrimaryGraphic, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void ShowHandles([System.Runtime.InteropServices.In] bool On);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void SetHandleTarget([System.Runtime.InteropServices.In] double X, [System.Runtime.InteropServices.In] double Y);
        /// <summary>
        /// Shape coordinates are passed as doubles and screen coordinates as ints, along with the
        /// ScreenFromShape transform. UnadviseHighlighter takes no arguments, so the COM object
        /// must track the current highlight itself.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void AdviseHighlighter([System.Runtime.InteropServices.In] double ShapeX, [System.Runtime.InteropServices.In] double ShapeY, [System.Runtime.InteropServices.In] int ScreenX, [System.Runtime.InteropServices.In] int ScreenY, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void UnadviseHighlighter();
        /// <summary>
        /// The transform is returned as a COM interface pointer. The wrapper caches nothing, so
        /// every call goes to the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICogTransform2D GetParentFromChildTransform([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
    }
}
