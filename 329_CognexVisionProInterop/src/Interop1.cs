/*
 * Two runtime-callable wrapper classes pass every call to a COM object: one for a single shape
 * model with its geometry, drawing and persistence operations, and one for an ordered collection
 * of shape models. Every member is declared extern with InternalCall and has no managed body, so
 * the runtime, guided by ComImport and the Guid on each class, binds the COM object and routes
 * each call through the COM interface that declares it, converting arguments and results as the
 * MarshalAs attributes specify. Neither class declares fields, so all state lives in the COM
 * object and two wrappers over the same object see the same data. The ComSourceInterfaces strings
 * list the event interfaces, separated by null characters and ended by a double null, that the
 * matching _Event interfaces use to attach managed handlers.
 */
namespace Cognex.VisionPro.Interop
{
    #region ICogShapeModel

    /// <summary>
    /// Proxy object that drives a COM implementation of the ICogShapeModel interface.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("FCE55CAF-278A-4AFB-8CA3-46ED6B5F013E")]
    [global::System.Runtime.InteropServices.ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0Cognex.VisionPro.Interop.ICogGraphicIntera" +
        "ctiveEvents\0\0")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public class CogShapeModelClass : ICogShapeModel, CogShapeModel, ICogChangeEvent_Event, ICogShapeModelFeature, ICogModelFeature, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration, ICogShape, ICogGraphic, ICogGraphicInteractive, ICogGraphicParentChild, ICogGraphicInteractiveEvents_Event
    {
        /// <summary>
        /// The COM object computes the weight, and the R8 return marshaling brings it back as an
        /// 8-byte double. This public virtual member serves the class's primary interfaces, while
        /// the explicit versions further down serve ICogShapeModelFeature and ICogModelFeature. The
        /// DispId fixes the member for late-bound IDispatch callers, so changing it breaks any
        /// caller that binds by that id.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(17043463)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.R8)]
        public virtual extern double GetEffectiveWeight();

        /// <summary>
        /// The enum result crosses the COM boundary as its underlying integer. The wrapper does no
        /// range check, so a value outside the declared constants would come back as an unnamed
        /// enum value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(17043464)]
        public virtual extern CogShapeModelPolarityConstants GetEffectivePolarity();

        /// <summary>
        /// InitialIndex is optional with a default of 0, so a call that omits it starts at index 0.
        /// The wrapper passes the index through unchanged and checks no range. The iterator comes
        /// back as a COM interface pointer wrapped in its own runtime-callable wrapper, which holds
        /// a reference to the COM object until it is released.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(17043477)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICogModelFeatureIterator CreateSubFeatureIterator([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OptionalAttribute()] [global::System.Runtime.InteropServices.DefaultParameterValueAttribute(0)] int InitialIndex);

        /// <summary>
        /// Explicit implementation: a call made through an ICogShapeModelFeature reference is
        /// dispatched here, through that interface's own slot, rather than to the public method
        /// above. C# allows this member to be called only through a reference of that interface
        /// type.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern double ICogShapeModelFeature.GetEffectiveWeight();

        /// <summary>
        /// Explicit counterpart of GetEffectivePolarity, used when the caller holds an
        /// ICogShapeModelFeature reference.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern CogShapeModelPolarityConstants ICogShapeModelFeature.GetEffectivePolarity();

        /// <summary>
        /// Same weight query reached through an ICogModelFeature reference. Each declaring
        /// interface needs its own implementation in a ComImport class, so removing any one of
        /// these breaks calls through that interface.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern double ICogModelFeature.GetEffectiveWeight();

        /// <summary>
        /// Polarity query reached through an ICogModelFeature reference, forwarded like the others.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern CogShapeModelPolarityConstants ICogModelFeature.GetEffectivePolarity();

        /// <summary>
        /// The COM object returns a BSTR, which the marshaler converts to a managed string and then
        /// frees, so the caller owns only the managed copy.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();

        /// <summary>
        /// The result is typed only as ICogObject, so a caller must cast it to reach shape-model
        /// members. That cast runs a QueryInterface on the new COM object and throws
        /// InvalidCastException if the interface is not supported.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();

        /// <summary>
        /// The identifier travels as a BSTR. The created object comes back as a bare IUnknown
        /// wrapped in an object reference, and the caller must cast it to an interface the object
        /// supports before calling it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);

        /// <summary>
        /// The let_ prefix and SpecialName mark this as a property-let accessor for Tag. pVal is
        /// marshaled as a VARIANT (UnmanagedType.Struct on an object parameter), so the runtime
        /// type of the managed value decides which VARIANT type the COM object receives.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void let_Tag([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);

        /// <summary>
        /// Options is optional, so an omitted value is sent as cogPersistOptionAll. The archive is
        /// passed as a COM interface pointer.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Persist([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] CogArchive Archive, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OptionalAttribute()] [global::System.Runtime.InteropServices.DefaultParameterValueAttribute(CogPersistOptionConstants.cogPersistOptionAll)] CogPersistOptionConstants Options);

        /// <summary>
        /// Takes no arguments and returns nothing. Any work it does before a load happens in the
        /// COM object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();

        /// <summary>
        /// The CreatedDuringLoad flag is forwarded as given. The wrapper does not coordinate this
        /// call with PreLoad.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([global::System.Runtime.InteropServices.InAttribute()] bool CreatedDuringLoad);

        /// <summary>
        /// The out parameter receives the COM class identifier as a managed Guid. This public
        /// version serves the interfaces other than IPersist, which has its own explicit entry
        /// below.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out System.Guid pClassID);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();

        /// <summary>
        /// Under the IPersistStream contract the object reads its state from the current position
        /// of pstm. The stream is passed as a COM interface pointer, and a failed HRESULT from the
        /// load surfaces as a managed exception.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Load([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm);

        /// <summary>
        /// fClearDirty is a plain 4-byte integer rather than a bool. Under IPersistStream, a
        /// nonzero value asks the object to clear its dirty state after a successful save, and zero
        /// leaves it set.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Save([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm, [global::System.Runtime.InteropServices.InAttribute()] int fClearDirty);

        /// <summary>
        /// Under IPersistStream this reports an upper bound, as an unsigned 64-bit _ULARGE_INTEGER,
        /// on the bytes a Save would write. Callers can use it to size a stream beforehand.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);

        /// <summary>
        /// Explicit implementation for references typed as IPersist. The public GetClassID above
        /// serves the other interface that declares the same signature.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out System.Guid pClassID);

        /// <summary>
        /// Forwarded with no arguments. The wrapper keeps no suspension count, so any pairing with
        /// ResumeAndFireEvent is tracked only by the COM object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();

        /// <summary>
        /// Forwarded with no arguments. Its events reach managed code through the handlers attached
        /// via ICogChangeEvent_Event.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();

        /// <summary>
        /// Both coordinates cross as 8-byte doubles and the distance comes back the same way. No
        /// conversion or rounding happens in the wrapper.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.R8)]
        public virtual extern double DistanceToPoint([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.R8)] double X, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.R8)] double Y);

        /// <summary>
        /// Returns a shape produced by the COM object from the given transform. CopyFlags is
        /// optional and defaults to cogCopyShapeAll, so omitting it sends that constant.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICogShape Map([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ICogTransform2D Transform, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OptionalAttribute()] [global::System.Runtime.InteropServices.DefaultParameterValueAttribute(CogCopyShapeConstants.cogCopyShapeAll)] CogCopyShapeConstants CopyFlags);

        /// <summary>
        /// XScale and YScale are both optional with a default of 1, so FitToImage(image) sends 1.0
        /// for each. The image is passed as a COM interface pointer.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void FitToImage([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ICogImage Image, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OptionalAttribute()] [global::System.Runtime.InteropServices.DefaultParameterValueAttribute(1d)] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.R8)] double XScale, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OptionalAttribute()] [global::System.Runtime.InteropServices.DefaultParameterValueAttribute(1d)] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.R8)] double YScale);

        /// <summary>
        /// The bounding rectangle is passed as a COM interface pointer. The wrapper does no null or
        /// size check before forwarding it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void FitToBoundingBox([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] CogRectangle BoundingRectangle);

        /// <summary>
        /// CopyFlags defaults to cogCopyShapeAll, matching Map. The rectangle comes back as a new
        /// wrapped COM interface.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern CogRectangle EnclosingRectangle([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OptionalAttribute()] [global::System.Runtime.InteropServices.DefaultParameterValueAttribute(CogCopyShapeConstants.cogCopyShapeAll)] CogCopyShapeConstants CopyFlags);

        /// <summary>
        /// FHidden only flags the member as hidden in type-library metadata. The C# compiler
        /// ignores it, so the method stays callable and visible from managed code.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern CogRectangle GraphicRectangle([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        /// <summary>
        /// Takes a transform and map information as two COM interface pointers and returns a
        /// graphic built by the COM object. The explicit ICogGraphicInteractive version below
        /// forwards the same call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern ICogGraphic MapGraphic([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ICogTransform2D Transform, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        /// <summary>
        /// Drawing is done by the COM object into the supplied render context. The wrapper returns
        /// nothing and reports failures only as exceptions from the HRESULT.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void Draw([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] CogRenderContext RenderContext);

        /// <summary>
        /// Unlike Map and EnclosingRectangle, CopyFlags here has no default value, so every caller
        /// must pass a CogCopyShapeConstants value explicitly.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICogGraphic CopyBase([global::System.Runtime.InteropServices.In] CogCopyShapeConstants CopyFlags);

        /// <summary>
        /// Explicit ICogGraphicInteractive version of GraphicRectangle, dispatched only through a
        /// reference of that interface type. It takes the same argument as the public method.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        extern CogRectangle ICogGraphicInteractive.GraphicRectangle([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        /// <summary>
        /// Explicit ICogGraphicInteractive version of MapGraphic, with the same transform and
        /// map-information arguments as the public method.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        extern ICogGraphic ICogGraphicInteractive.MapGraphic([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ICogTransform2D Transform, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        /// <summary>
        /// Explicit ICogGraphicInteractive version of Draw. A call through that interface reaches
        /// the COM object via this slot.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        extern void ICogGraphicInteractive.Draw([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] CogRenderContext RenderContext);

        /// <summary>
        /// Explicit ICogGraphicInteractive version of CopyBase. As with the public version,
        /// CopyFlags must be supplied.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        extern ICogGraphic ICogGraphicInteractive.CopyBase([global::System.Runtime.InteropServices.In] CogCopyShapeConstants CopyFlags);

        /// <summary>
        /// Takes a location as two doubles named XLoc and YLoc, unlike DistanceToPoint's X and Y,
        /// and returns a double. It is hidden in type-library metadata only.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.R8)]
        [global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern double DistanceFrom([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.R8)] double XLoc, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.R8)] double YLoc);

        /// <summary>
        /// Passes the drag start point and current point as four doubles, a PrimaryGraphic flag,
        /// the map information and an Animation graphic collection, all in one call. Only the COM
        /// object uses these arguments; the wrapper forwards them unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void DragAnimate([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.R8)] double StartX, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.R8)] double StartY, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.R8)] double NowX, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.R8)] double NowY, [global::System.Runtime.InteropServices.In] bool PrimaryGraphic, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicCollection Animation);

        /// <summary>
        /// Same shape as DragAnimate, except that the last pair is the end point and there is no
        /// Animation collection.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void DragStop([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.R8)] double StartX, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.R8)] double StartY, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.R8)] double EndX, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.R8)] double EndY, [global::System.Runtime.InteropServices.In] bool PrimaryGraphic, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        /// <summary>
        /// The single bool argument is forwarded unchanged. It is hidden in type-library metadata
        /// only.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void ShowHandles([global::System.Runtime.InteropServices.In] bool On);

        /// <summary>
        /// Sends a target point as two doubles. The wrapper applies no coordinate conversion.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void SetHandleTarget([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.R8)] double X, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.R8)] double Y);

        /// <summary>
        /// Mixes coordinate kinds: the shape point is given in doubles, the screen point in 4-byte
        /// integers, and the ScreenFromShape transform is passed as a COM interface.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void AdviseHighlighter([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.R8)] double ShapeX, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.R8)] double ShapeY, [global::System.Runtime.InteropServices.In] int ScreenX, [global::System.Runtime.InteropServices.In] int ScreenY, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);

        /// <summary>
        /// Takes no arguments. The wrapper does not check that AdviseHighlighter was called first.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void UnadviseHighlighter();

        /// <summary>
        /// Returns a transform built by the COM object from the given map information, wrapped as
        /// an ICogTransform2D.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICogTransform2D GetParentFromChildTransform([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
    }

    #endregion
    #region ICogShapeModelCollection

    /// <summary>
    /// Proxy object that drives a COM implementation of the ICogShapeModelCollection interface.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("B4E441E3-3C16-4AEA-89F2-F31CC0234162")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ComSourceInterfaces("Cognex.VisionPro.Interop.ICogCollectionEvents\0\0")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public class CogShapeModelCollectionClass : ICogShapeModelCollection, CogShapeModelCollection, ICogCollectionEvents_Event, ICogModelMakerHelper, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration, global::System.Collections.IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard DISPID_NEWENUM, and FRestricted hides the member from
        /// scripting clients. The custom marshaler turns the IEnumVARIANT the COM object returns
        /// into a managed IEnumerator, which lets foreach work through IEnumerable. Items arrive
        /// typed as object and must be cast to ICogShapeModel.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(-4)]
        [global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern global::System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// The item is passed as a COM interface pointer and the result is a 4-byte integer index.
        /// The wrapper defines no value for an item that is not found; that result comes from the
        /// COM object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(16916488)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)]
        public virtual extern int FindItem([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ICogShapeModel Item);

        /// <summary>
        /// The index is sent as a 4-byte integer without a range check in the wrapper. An error
        /// HRESULT from the COM object surfaces as a managed exception.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(16916481)]
        public virtual extern void Remove([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)] int Index);

        /// <summary>
        /// Both indices are forwarded unchanged as 4-byte integers. Any rule for how items between
        /// the two positions shift belongs to the COM object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(16916482)]
        public virtual extern void Move([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)] int FromIndex, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)] int ToIndex);

        /// <summary>
        /// Takes no arguments. Events raised by the change go through ICogCollectionEvents, as
        /// named in the class's ComSourceInterfaces.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(16916483)]
        public virtual extern void Clear();

        /// <summary>
        /// Index is optional and defaults to -1, so Add(item) sends -1. The meaning of that value
        /// is decided by the COM object, not the wrapper.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(16916484)]
        public virtual extern void Add([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ICogShapeModel Item, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.OptionalAttribute()] [global::System.Runtime.InteropServices.DefaultParameterValueAttribute(-1)] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)] int Index);

        /// <summary>
        /// The name comes back as a BSTR converted to a managed string, as in the shape model
        /// class.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();

        /// <summary>
        /// The clone is typed as ICogObject. Casting it to ICogShapeModelCollection performs a
        /// QueryInterface on the new COM object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();

        /// <summary>
        /// Takes a BSTR identifier and returns the created object as IUnknown, so the caller must
        /// cast the result.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);

        /// <summary>
        /// Property-let accessor for Tag. The value crosses as a VARIANT whose type follows the
        /// managed value's runtime type.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void let_Tag([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);

        /// <summary>
        /// Options defaults to cogPersistOptionAll when omitted, matching the shape model class.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Persist([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] CogArchive Archive, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.OptionalAttribute()] [global::System.Runtime.InteropServices.DefaultParameterValueAttribute(CogPersistOptionConstants.cogPersistOptionAll)] CogPersistOptionConstants Options);

        /// <summary>
        /// Forwarded with no arguments, like its counterpart in the shape model class.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();

        /// <summary>
        /// The CreatedDuringLoad flag is forwarded unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([global::System.Runtime.InteropServices.InAttribute()] bool CreatedDuringLoad);

        /// <summary>
        /// The out Guid receives the class identifier. The explicit IPersist version below covers
        /// IPersist references.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out System.Guid pClassID);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();

        /// <summary>
        /// Under IPersistStream the collection reads its state from pstm. Failures surface as
        /// exceptions translated from the HRESULT.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Load([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm);

        /// <summary>
        /// A nonzero fClearDirty asks the object to clear its dirty state after saving. The flag is
        /// a 4-byte integer, not a bool.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Save([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm, [global::System.Runtime.InteropServices.InAttribute()] int fClearDirty);

        /// <summary>
        /// Under IPersistStream this reports the upper bound on bytes a Save would write, as an
        /// unsigned 64-bit value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);

        /// <summary>
        /// Explicit IPersist implementation, needed so calls through an IPersist reference have
        /// their own slot.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out System.Guid pClassID);

        /// <summary>
        /// Forwarded with no arguments. Any suspension state is held only in the COM object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();

        /// <summary>
        /// Forwarded with no arguments. The resulting event, if any, reaches managed handlers
        /// through the collection's event interface.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
    }

    #endregion
}
