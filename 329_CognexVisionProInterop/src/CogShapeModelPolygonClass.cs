/*
 * Declares a managed wrapper for a COM shape-model polygon object. The class has no fields and no
 * method bodies. Every member is an extern InternalCall that the runtime forwards to the COM
 * object, through the interface that member belongs to. The members cover effective weight and
 * polarity, sub-feature iteration, cloning and tagging, archive and stream persistence,
 * change-event control, shape geometry and mapping, interactive dragging and highlighting, and
 * parent-from-child transforms. All state lives in the COM object, including anything the load,
 * save or event-suspension calls depend on. The wrapper imposes no call order of its own.
 */
namespace Cognex.VisionPro.Interop
{
	/// <summary>
	/// ComImport makes `new` create the COM class with this Guid, so the Guid must match the
	/// registered coclass. ClassInterfaceType.None stops the runtime from generating a class
	/// interface, so callers reach members only through the listed interfaces. FHidden hides the
	/// type from type-library browsers. ComSourceInterfaces takes a list of event source interface
	/// names separated by null characters and ending in a double null.
	/// SuppressUnmanagedCodeSecurity skips the runtime's unmanaged-code permission stack walk on
	/// each call.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("500B254E-7AE4-4D7E-AC3F-9E0F4CA20947")]
	[global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
	[global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	[global::System.Runtime.InteropServices.ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0Cognex.VisionPro.Interop.ICogGraphicInteractiveEvents\0\0")]
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	public class CogShapeModelPolygonClass : global::Cognex.VisionPro.Interop.ICogShapeModel, global::Cognex.VisionPro.Interop.CogShapeModelPolygon, global::Cognex.VisionPro.Interop.ICogChangeEvent_Event, global::Cognex.VisionPro.Interop.ICogShapeModelFeature, global::Cognex.VisionPro.Interop.ICogModelFeature, global::Cognex.VisionPro.Interop.ICogObject, global::Cognex.VisionPro.Interop.ICogPersistArchive, global::Cognex.VisionPro.Interop.IPersistStream, global::Cognex.VisionPro.Interop.IPersist, global::Cognex.VisionPro.Interop.ICogChangeEventConfiguration, global::Cognex.VisionPro.Interop.ICogShape, global::Cognex.VisionPro.Interop.ICogGraphic, global::Cognex.VisionPro.Interop.ICogGraphicInteractive, global::Cognex.VisionPro.Interop.ICogGraphicParentChild, global::Cognex.VisionPro.Interop.ICogGraphicInteractiveEvents_Event
	{
		/// <summary>
		/// The DispId is the member identifier that late-bound IDispatch callers use. It must stay
		/// equal to the type library's value. The weight is computed entirely in the COM object and
		/// returned as a double.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(17043463)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern double GetEffectiveWeight();

		/// <summary>
		/// The polarity arrives as the interop enum value the COM object reports. No range check is
		/// done on the managed side.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(17043464)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern global::Cognex.VisionPro.Interop.CogShapeModelPolarityConstants GetEffectivePolarity();

		/// <summary>
		/// If InitialIndex is omitted it is passed as 0. The returned interface pointer is wrapped
		/// in a runtime callable wrapper, which holds a COM reference until it is released or
		/// collected.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(17043477)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern global::Cognex.VisionPro.Interop.ICogModelFeatureIterator CreateSubFeatureIterator([global::System.Runtime.InteropServices.In] int InitialIndex = 0);

		/// <summary>
		/// ICogShapeModelFeature and ICogModelFeature each declare the same weight and polarity
		/// methods. Each pair gets its own explicit extern, so a call made through either interface
		/// is bound to that interface's slot rather than to the public virtual method.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern double global::Cognex.VisionPro.Interop.ICogShapeModelFeature.GetEffectiveWeight();

		/// <summary>
		/// This is the polarity counterpart of the explicit ICogShapeModelFeature weight method. It
		/// is reached only through an ICogShapeModelFeature reference.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern global::Cognex.VisionPro.Interop.CogShapeModelPolarityConstants global::Cognex.VisionPro.Interop.ICogShapeModelFeature.GetEffectivePolarity();

		/// <summary>
		/// This explicit slot serves callers holding an ICogModelFeature reference. The same COM
		/// object answers these calls as answers the public method.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern double global::Cognex.VisionPro.Interop.ICogModelFeature.GetEffectiveWeight();

		/// <summary>
		/// This is reached only through an ICogModelFeature reference. Like the other polarity
		/// methods, it returns the enum value unchanged.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern global::Cognex.VisionPro.Interop.CogShapeModelPolarityConstants global::Cognex.VisionPro.Interop.ICogModelFeature.GetEffectivePolarity();

		/// <summary>
		/// The BSTR returned by the COM side is converted to a managed string, and the marshaler
		/// frees the native copy.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
		public virtual extern string GetLocalComputerName();

		/// <summary>
		/// The result is typed only as ICogObject, so callers must cast it to the interface they
		/// need. That cast becomes a QueryInterface on the COM object and throws
		/// InvalidCastException if the interface is not supported.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern global::Cognex.VisionPro.Interop.ICogObject Clone();

		/// <summary>
		/// The identifier crosses as a BSTR, and the created object comes back as a raw IUnknown
		/// wrapped as object. Which identifiers are accepted is decided entirely by the COM side.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
		public virtual extern object CreateObject([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);

		/// <summary>
		/// SpecialName together with the let_ prefix marks this as a COM property-put accessor.
		/// UnmanagedType.Struct sends the value as a VARIANT. This class declares no matching
		/// getter.
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void let_Tag([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);

		/// <summary>
		/// If Options is omitted, cogPersistOptionAll is passed.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Persist([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogArchive Archive, [global::System.Runtime.InteropServices.In] global::Cognex.VisionPro.Interop.CogPersistOptionConstants Options = global::Cognex.VisionPro.Interop.CogPersistOptionConstants.cogPersistOptionAll);

		/// <summary>
		/// PreLoad, Persist and PostLoad form the ICogPersistArchive group. Any ordering they
		/// require between them is enforced only by the COM object.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void PreLoad();

		/// <summary>
		/// With no MarshalAs, the bool crosses as the COM default, VARIANT_BOOL.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void PostLoad([global::System.Runtime.InteropServices.In] bool CreatedDuringLoad);

		/// <summary>
		/// The class identifier is written into the out Guid. This public method serves every
		/// interface that matches it publicly. IPersist has its own explicit slot below.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void GetClassID(out global::System.Guid pClassID);

		/// <summary>
		/// None of the void members here uses PreserveSig. A failure HRESULT from the COM call
		/// therefore surfaces as a managed exception, not as a return value.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void IsDirty();

		/// <summary>
		/// Per the IPersistStream standard, the object reads its data from the stream's current
		/// seek position.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Load([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm);

		/// <summary>
		/// Per IPersistStream, a nonzero fClearDirty asks the object to clear its dirty state once
		/// the save succeeds. Zero leaves that state unchanged.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Save([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm, [global::System.Runtime.InteropServices.In] int fClearDirty);

		/// <summary>
		/// The size comes back in the interop _ULARGE_INTEGER struct, not as a ulong. Per
		/// IPersistStream, it is the most bytes a Save may need.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void GetSizeMax(out global::Cognex.VisionPro.Interop._ULARGE_INTEGER pcbSize);

		/// <summary>
		/// This gives IPersist its own binding for GetClassID, separate from the public method
		/// above.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern void global::Cognex.VisionPro.Interop.IPersist.GetClassID(out global::System.Guid pClassID);

		/// <summary>
		/// The managed wrapper keeps no counter or flag for suspension. Every suspend and resume
		/// request goes directly to the COM object.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SuspendEventDelivery();

		/// <summary>
		/// Like SuspendEventDelivery, this adds no managed-side state. Whatever event delivery
		/// follows is produced by the COM object.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void ResumeAndFireEvent();

		/// <summary>
		/// The two coordinates are passed by value as doubles. The distance is computed by the COM
		/// object in whatever coordinate space it defines.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern double DistanceToPoint([global::System.Runtime.InteropServices.In] double X, [global::System.Runtime.InteropServices.In] double Y);

		/// <summary>
		/// If CopyFlags is omitted, cogCopyShapeAll is passed. The mapped result is returned typed
		/// only as ICogShape.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern global::Cognex.VisionPro.Interop.ICogShape Map([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.ICogTransform2D Transform, [global::System.Runtime.InteropServices.In] global::Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags = global::Cognex.VisionPro.Interop.CogCopyShapeConstants.cogCopyShapeAll);

		/// <summary>
		/// Each scale argument is passed as 1.0 when omitted.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void FitToImage([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.ICogImage Image, [global::System.Runtime.InteropServices.In] double XScale = 1.0, [global::System.Runtime.InteropServices.In] double YScale = 1.0);

		/// <summary>
		/// The rectangle is passed as an interface pointer, so the COM object receives a reference
		/// to the caller's rectangle.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void FitToBoundingBox([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogRectangle BoundingRectangle);

		/// <summary>
		/// CopyFlags defaults to cogCopyShapeAll, the same as in Map.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern global::Cognex.VisionPro.Interop.CogRectangle EnclosingRectangle([global::System.Runtime.InteropServices.In] global::Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags = global::Cognex.VisionPro.Interop.CogCopyShapeConstants.cogCopyShapeAll);

		/// <summary>
		/// TypeLibFunc FHidden hides this member from type-library browsers, but it can still be
		/// called from managed code.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		[global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
		public virtual extern global::Cognex.VisionPro.Interop.CogRectangle GraphicRectangle([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);

		/// <summary>
		/// The transform and the map info are passed together. The returned graphic arrives typed
		/// only as ICogGraphic.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		[global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
		public virtual extern global::Cognex.VisionPro.Interop.ICogGraphic MapGraphic([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.ICogTransform2D Transform, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);

		/// <summary>
		/// The caller supplies the render context, and all drawing happens in the COM object.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
		public virtual extern void Draw([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogRenderContext RenderContext);

		/// <summary>
		/// Unlike Map and EnclosingRectangle, CopyFlags here has no default, so every call must
		/// supply it.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern global::Cognex.VisionPro.Interop.ICogGraphic CopyBase([global::System.Runtime.InteropServices.In] global::Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags);

		/// <summary>
		/// The four ICogGraphicInteractive members below are explicit counterparts of the public
		/// GraphicRectangle, MapGraphic, Draw and CopyBase. They bind calls made through that
		/// interface to its own slots.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		[global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
		extern global::Cognex.VisionPro.Interop.CogRectangle global::Cognex.VisionPro.Interop.ICogGraphicInteractive.GraphicRectangle([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);

		/// <summary>
		/// This is reached only through an ICogGraphicInteractive reference. It takes the same
		/// transform and map-info arguments as the public MapGraphic.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		[global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
		extern global::Cognex.VisionPro.Interop.ICogGraphic global::Cognex.VisionPro.Interop.ICogGraphicInteractive.MapGraphic([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.ICogTransform2D Transform, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);

		/// <summary>
		/// This gives ICogGraphicInteractive its own binding for Draw, independent of the
		/// ICogGraphic one.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
		extern void global::Cognex.VisionPro.Interop.ICogGraphicInteractive.Draw([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogRenderContext RenderContext);

		/// <summary>
		/// This is explicit like the other three. CopyFlags is also required here, with no default.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		extern global::Cognex.VisionPro.Interop.ICogGraphic global::Cognex.VisionPro.Interop.ICogGraphicInteractive.CopyBase([global::System.Runtime.InteropServices.In] global::Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags);

		/// <summary>
		/// This is a hidden member separate from DistanceToPoint. It takes its own pair of location
		/// doubles, and its result is computed on the COM side.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
		public virtual extern double DistanceFrom([global::System.Runtime.InteropServices.In] double XLoc, [global::System.Runtime.InteropServices.In] double YLoc);

		/// <summary>
		/// The start and current positions are passed as four doubles. The caller-owned Animation
		/// collection receives whatever the COM object adds for the drag preview.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
		public virtual extern void DragAnimate([global::System.Runtime.InteropServices.In] double StartX, [global::System.Runtime.InteropServices.In] double StartY, [global::System.Runtime.InteropServices.In] double NowX, [global::System.Runtime.InteropServices.In] double NowY, [global::System.Runtime.InteropServices.In] bool PrimaryGraphic, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogGraphicCollection Animation);

		/// <summary>
		/// This matches DragAnimate's arguments, except that the end position replaces the current
		/// one and no animation collection is passed.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
		public virtual extern void DragStop([global::System.Runtime.InteropServices.In] double StartX, [global::System.Runtime.InteropServices.In] double StartY, [global::System.Runtime.InteropServices.In] double EndX, [global::System.Runtime.InteropServices.In] double EndY, [global::System.Runtime.InteropServices.In] bool PrimaryGraphic, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);

		/// <summary>
		/// The bool crosses as VARIANT_BOOL.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
		public virtual extern void ShowHandles([global::System.Runtime.InteropServices.In] bool On);

		/// <summary>
		/// The target coordinates are passed as doubles to the COM object, which decides how they
		/// are used.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
		public virtual extern void SetHandleTarget([global::System.Runtime.InteropServices.In] double X, [global::System.Runtime.InteropServices.In] double Y);

		/// <summary>
		/// This combines shape-space doubles, screen-space ints and the transform between the two
		/// spaces. The caller must supply all three consistently.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
		public virtual extern void AdviseHighlighter([global::System.Runtime.InteropServices.In] double ShapeX, [global::System.Runtime.InteropServices.In] double ShapeY, [global::System.Runtime.InteropServices.In] int ScreenX, [global::System.Runtime.InteropServices.In] int ScreenY, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.ICogTransform2D ScreenFromShape);

		/// <summary>
		/// This takes no arguments. Undoing whatever AdviseHighlighter set up is done entirely by
		/// the COM object.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
		public virtual extern void UnadviseHighlighter();

		/// <summary>
		/// The returned transform is wrapped in a runtime callable wrapper that holds a COM
		/// reference.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern global::Cognex.VisionPro.Interop.ICogTransform2D GetParentFromChildTransform([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
	}
}
