/*
 * Declares a managed class bound to a COM object identified by a fixed class GUID, so that
 * creating it with new builds the native object and every call goes into native code. Each extern
 * member has no managed body. The runtime sends each call to the matching slot of the native
 * interface and turns a failing HRESULT into a managed exception. Events come through the source
 * interfaces listed on the class. Members shared by several interfaces appear both as public
 * virtual methods and as explicit implementations, so a call reaches native code through whichever
 * reference type the caller holds.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// ClassInterfaceType.None means the class gets no generated class interface, so clients reach
    /// it only through the interfaces listed. The ComSourceInterfaces string holds two names, each
    /// ended by a null character, with one more null to end the list. These are the native event
    /// interfaces that the _Event members hook through connection points.
    /// SuppressUnmanagedCodeSecurity removes the runtime's stack-walk demand for unmanaged-code
    /// permission on every call.
    /// </summary>
    [Guid("69DE97E1-ADDD-460E-BCCB-A53980069152"), TypeLibType(TypeLibTypeFlags.FHidden), ComImport, ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent" + "\0" + "Cognex.VisionPro.Interop.ICogGraphicInteractiveEvents" + "\0" + "\0"), SuppressUnmanagedCodeSecurity]
    public class CogShapeModelCircleClass : ICogShapeModel, CogShapeModelCircle, ICogChangeEvent_Event, ICogShapeModelFeature, ICogModelFeature, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration, ICogShape, ICogGraphic, ICogGraphicInteractive, ICogGraphicParentChild, ICogGraphicInteractiveEvents_Event
    {
        /// <summary>
        /// DispId fixes the dispatch ID used when the member is called late-bound through
        /// IDispatch. InternalCall means the runtime, not managed code, supplies the body and
        /// forwards it to the native object.
        /// </summary>
        [DispId(0x1041007), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double GetEffectiveWeight();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1041008)]
        public virtual extern CogShapeModelPolarityConstants GetEffectivePolarity();
        /// <summary>
        /// The default InitialIndex of 0 is compiled into each caller that leaves it out. Changing
        /// the default here does not change callers built earlier.
        /// </summary>
        [DispId(0x1041015), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogModelFeatureIterator CreateSubFeatureIterator([In] int InitialIndex = 0);
        /// <summary>
        /// Explicit implementations keep a separate native slot for each interface that declares
        /// GetEffectiveWeight or GetEffectivePolarity. A call made through an ICogShapeModelFeature
        /// or ICogModelFeature reference uses these, not the public virtual methods above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern double ICogShapeModelFeature.GetEffectiveWeight();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern CogShapeModelPolarityConstants ICogShapeModelFeature.GetEffectivePolarity();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern double ICogModelFeature.GetEffectiveWeight();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern CogShapeModelPolarityConstants ICogModelFeature.GetEffectivePolarity();
        /// <summary>
        /// The native side returns a BSTR, which the marshaler copies into a managed string and
        /// frees.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([MarshalAs(UnmanagedType.BStr), In] string ProgIDOrClassID);
        /// <summary>
        /// SpecialName marks this as a property accessor under its raw name. UnmanagedType.Struct
        /// on an object parameter passes it as a VARIANT, so any value the marshaler can convert to
        /// a VARIANT can be stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
        /// <summary>
        /// If Options is left out, the caller passes cogPersistOptionAll.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([MarshalAs(UnmanagedType.Interface), In] CogArchive Archive, [In] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In] bool CreatedDuringLoad);
        /// <summary>
        /// This public GetClassID serves the class and IPersistStream references. The explicit
        /// IPersist version further down covers calls made through an IPersist reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out Guid pClassID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In, MarshalAs(UnmanagedType.Interface)] IStream pstm);
        /// <summary>
        /// fClearDirty follows the COM BOOL convention, so any nonzero value counts as true.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([In, MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);
        /// <summary>
        /// pcbSize is a ULARGE_INTEGER struct, not a managed long, so the caller reads the 64-bit
        /// size from its fields.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double DistanceToPoint([In] double X, [In] double Y);
        /// <summary>
        /// CopyFlags defaults to cogCopyShapeAll when left out. The result is a new ICogShape
        /// returned through its interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogShape Map([MarshalAs(UnmanagedType.Interface), In] ICogTransform2D Transform, [In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        /// <summary>
        /// XScale and YScale default to 1.0 when left out, so a call with only the image passes 1.0
        /// for both.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FitToImage([MarshalAs(UnmanagedType.Interface), In] ICogImage Image, [In] double XScale = 1.0, [In] double YScale = 1.0);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FitToBoundingBox([MarshalAs(UnmanagedType.Interface), In] CogRectangle BoundingRectangle);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRectangle EnclosingRectangle([In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        /// <summary>
        /// TypeLibFunc FHidden keeps this member out of type-library browsers, but callers can
        /// still reach it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRectangle GraphicRectangle([MarshalAs(UnmanagedType.Interface), In] CogGraphicMapInfo MapInfo);
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogGraphic MapGraphic([MarshalAs(UnmanagedType.Interface), In] ICogTransform2D Transform, [MarshalAs(UnmanagedType.Interface), In] CogGraphicMapInfo MapInfo);
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void Draw([MarshalAs(UnmanagedType.Interface), In] CogRenderContext RenderContext);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogGraphic CopyBase([In] CogCopyShapeConstants CopyFlags);
        /// <summary>
        /// These explicit ICogGraphicInteractive versions of GraphicRectangle, MapGraphic, Draw and
        /// CopyBase use that interface's own native slots. A reference typed as
        /// ICogGraphicInteractive calls them instead of the public methods of the same names.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern CogRectangle ICogGraphicInteractive.GraphicRectangle([MarshalAs(UnmanagedType.Interface), In] CogGraphicMapInfo MapInfo);
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern ICogGraphic ICogGraphicInteractive.MapGraphic([MarshalAs(UnmanagedType.Interface), In] ICogTransform2D Transform, [MarshalAs(UnmanagedType.Interface), In] CogGraphicMapInfo MapInfo);
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        extern void ICogGraphicInteractive.Draw([MarshalAs(UnmanagedType.Interface), In] CogRenderContext RenderContext);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern ICogGraphic ICogGraphicInteractive.CopyBase([In] CogCopyShapeConstants CopyFlags);
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern double DistanceFrom([In] double XLoc, [In] double YLoc);
        /// <summary>
        /// Animation is an interface pointer to a graphic collection owned by the caller. The
        /// native call receives that same collection and does not return a new one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DragAnimate([In] double StartX, [In] double StartY, [In] double NowX, [In] double NowY, [In] bool PrimaryGraphic, [MarshalAs(UnmanagedType.Interface), In] CogGraphicMapInfo MapInfo, [MarshalAs(UnmanagedType.Interface), In] CogGraphicCollection Animation);
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DragStop([In] double StartX, [In] double StartY, [In] double EndX, [In] double EndY, [In] bool PrimaryGraphic, [MarshalAs(UnmanagedType.Interface), In] CogGraphicMapInfo MapInfo);
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void ShowHandles([In] bool On);
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void SetHandleTarget([In] double X, [In] double Y);
        /// <summary>
        /// ShapeX and ShapeY are doubles, while ScreenX and ScreenY are ints. ScreenFromShape is
        /// passed alongside them as an ICogTransform2D interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void AdviseHighlighter([In] double ShapeX, [In] double ShapeY, [In] int ScreenX, [In] int ScreenY, [MarshalAs(UnmanagedType.Interface), In] ICogTransform2D ScreenFromShape);
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void UnadviseHighlighter();
        /// <summary>
        /// MapInfo goes in as an interface pointer. The ICogTransform2D that comes back is a
        /// separate interface reference returned by the native call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogTransform2D GetParentFromChildTransform([In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
    }
}
