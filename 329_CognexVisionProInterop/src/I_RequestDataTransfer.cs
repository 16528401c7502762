/*
 * Declares two COM-imported classes that let managed code create and call native VisionPro
 * objects. One is a shape model that can also be persisted, mapped through transforms, drawn and
 * dragged interactively. The other is a bare shape model feature. Every member is an extern stub
 * with no managed body: the runtime forwards each call to the COM object, and because no member
 * sets PreserveSig, a failing HRESULT comes back as a managed exception. When several interfaces
 * declare the same method, a public virtual member serves the interfaces it matches implicitly and
 * explicit implementations bind the rest, so every interface slot reaches the COM object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Cognex.VisionPro.Interop;

namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// Creating this class with new activates the COM class named by the Guid attribute. With
    /// ClassInterfaceType.None no class interface is generated, so COM sees only the listed
    /// interfaces. The source list is null-separated and ends in a double null; the runtime uses it
    /// to connect the _Event interfaces to the object's connection points.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("9B66BDD8-2B35-45B3-BE18-5ABC90F130A2")]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0Cognex.VisionPro.Interop.ICogGraphicInteractiveEvents\0\0")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public class CogShapeModelEllipticalArcClass : ICogShapeModel, CogShapeModelEllipticalArc, ICogChangeEvent_Event, ICogShapeModelFeature, ICogModelFeature, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration, ICogShape, ICogGraphic, ICogGraphicInteractive, ICogGraphicParentChild, ICogGraphicInteractiveEvents_Event
    {
        /// <summary>
        /// The DispId lets late-bound IDispatch callers reach the same member. The second class
        /// declares these two methods with the same ids.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17043463)]
        public virtual extern double GetEffectiveWeight();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17043464)]
        public virtual extern CogShapeModelPolarityConstants GetEffectivePolarity();
        /// <summary>
        /// The default is applied at the C# call site, so omitting the argument sends InitialIndex
        /// 0 to the COM method. The returned pointer is wrapped as the iterator interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(17043477)]
        public virtual extern ICogModelFeatureIterator CreateSubFeatureIterator([In] int InitialIndex = 0);
        /// <summary>
        /// These explicit implementations take precedence over the public methods for these two
        /// interfaces, so calls made through either interface type are bound here.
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
        /// The native BSTR result is converted into a managed string by the marshaller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        /// <summary>
        /// The identifier goes out as a BSTR and the result comes back as raw IUnknown. Callers
        /// must cast it to the interface they need, and a cast the object does not support throws
        /// InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject(
            [In] [MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        /// <summary>
        /// SpecialName marks this as the by-value (let) property setter for Tag. The argument is
        /// marshalled as a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern void let_Tag(
            [In] [MarshalAs(UnmanagedType.Struct)] object pVal);
        /// <summary>
        /// Leaving out Options sends cogPersistOptionAll.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([In] [MarshalAs(UnmanagedType.Interface)] CogArchive Archive, 
            [In] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In] bool CreatedDuringLoad);
        /// <summary>
        /// This public method serves IPersistStream's slot. The explicit IPersist version below
        /// binds the base interface's slot separately.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out Guid pClassID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In] [MarshalAs(UnmanagedType.Interface)] IStream pstm);
        /// <summary>
        /// fClearDirty is a Win32 BOOL, so any nonzero value asks the object to clear its dirty
        /// state after saving.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([In] [MarshalAs(UnmanagedType.Interface)] IStream pstm, 
            [In] int fClearDirty);
        /// <summary>
        /// The size is returned through the out struct rather than as a return value.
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
        /// CopyFlags defaults to cogCopyShapeAll when omitted. The mapped shape is returned as a
        /// new ICogShape reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogShape Map([In] [MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, 
            [In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        /// <summary>
        /// Both scale factors default to 1 when omitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FitToImage([In] [MarshalAs(UnmanagedType.Interface)] ICogImage Image,
            [In] double XScale = 1, [In] double YScale = 1);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FitToBoundingBox([In] [MarshalAs(UnmanagedType.Interface)] CogRectangle BoundingRectangle);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRectangle EnclosingRectangle(
            [In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        /// <summary>
        /// FHidden only hides the member from type-library browsers; it can still be called
        /// normally from managed code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern CogRectangle GraphicRectangle(
            [In] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern ICogGraphic MapGraphic([In] [MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, 
            [In] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void Draw([In] [MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogGraphic CopyBase([In] CogCopyShapeConstants CopyFlags);
        /// <summary>
        /// These explicit ICogGraphicInteractive implementations bind that interface's slots. Calls
        /// made through other references still go to the public virtual methods above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        extern CogRectangle ICogGraphicInteractive.GraphicRectangle([In] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        extern ICogGraphic ICogGraphicInteractive.MapGraphic([In] [MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, 
            [In] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        extern void ICogGraphicInteractive.Draw([In] [MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern ICogGraphic ICogGraphicInteractive.CopyBase([In] CogCopyShapeConstants CopyFlags);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern double DistanceFrom([In] double XLoc, [In] double YLoc);
        /// <summary>
        /// Start and current positions are passed as doubles alongside the map info and the graphic
        /// collection, which is handed to the COM object as an interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DragAnimate([In] double StartX, [In] double StartY, [In] double NowX, [In] double NowY, 
            [In] bool PrimaryGraphic, [In] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, 
            [In] [MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DragStop([In] double StartX, [In] double StartY, [In] double EndX, [In] double EndY, 
            [In] bool PrimaryGraphic, [In] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void ShowHandles([In] bool On);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void SetHandleTarget([In] double X, [In] double Y);
        /// <summary>
        /// This method mixes double shape coordinates with int screen coordinates, and also takes
        /// the transform that relates the two spaces.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void AdviseHighlighter([In] double ShapeX, [In] double ShapeY, 
            [In] int ScreenX, [In] int ScreenY, [In] [MarshalAs(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void UnadviseHighlighter();
        /// <summary>
        /// The transform comes back as an interface pointer computed by the COM object for the
        /// given map info.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogTransform2D GetParentFromChildTransform(
            [In] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
    }

    /// <summary>
    /// This class exposes a smaller surface than the first: only the feature and change-event
    /// interfaces, with ICogChangeEvent as its single event source.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.InteropServices.Guid("8FC3952E-98A8-48C4-8849-CD8FE28158D3")]
    [System.Runtime.InteropServices.ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0\0")]
    public class CogShapeModelFeatureClass : ICogShapeModelFeature, CogShapeModelFeature, ICogChangeEvent_Event, ICogChangeEventConfiguration
    {
        /// <summary>
        /// This class has no explicit implementations, so these public members serve every listed
        /// interface that declares a matching signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17043463)]
        public virtual extern double GetEffectiveWeight();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17043464)]
        public virtual extern CogShapeModelPolarityConstants GetEffectivePolarity();
        /// <summary>
        /// Both event-configuration methods take no arguments and return nothing; any failure
        /// reaches the caller only as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
    }
}
