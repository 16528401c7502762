/*
 * Declares a managed class that stands for a COM coclass, so that C# code can create it with new
 * and call it like a normal object. Every method is an extern InternalCall. The runtime sends each
 * call through the matching COM interface on the wrapped object, turns failing HRESULTs into
 * exceptions and marshals arguments as each MarshalAs attribute states. The listed source
 * interfaces let .NET event handlers attach to the object's COM events. Warning 1591, which flags
 * public members without XML doc comments, is turned off here and turned back on at the end of the
 * file.
 */
#pragma warning disable 1591

namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    
    
    /// <summary>
    /// The CogShapeModelGeneralContourClass type exposes the following members.
    /// </summary>
    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [GuidAttribute("F8EAB582-43CD-4062-BE22-D11851053283")]
    [ComSourceInterfacesAttribute("Cognex.VisionPro.Interop.ICogChangeEvent\0Cognex.VisionPro.Interop.ICogGraphi" +
        "cInteractiveEvents\0\0")]
    [ComImportAttribute()]
    [SuppressUnmanagedCodeSecurityAttribute()]
    public class CogShapeModelGeneralContourClass : object, ICogShapeModel, CogShapeModelGeneralContour, ICogChangeEvent_Event, ICogShapeModelFeature, ICogModelFeature, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration, ICogShape, ICogGraphic, ICogGraphicInteractive, ICogGraphicParentChild, ICogGraphicInteractiveEvents_Event {
        
        /// <summary>
        /// The DispId is the dispatch number that late-bound IDispatch callers use to reach this
        /// member. The vtable call from C# does not use it.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(17043463)]
        public virtual extern double GetEffectiveWeight();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(17043464)]
        public virtual extern CogShapeModelPolarityConstants GetEffectivePolarity();
        
        /// <summary>
        /// The default of 0 is written into each caller's code when that caller is compiled.
        /// Changing it here only affects callers that are recompiled. The returned interface
        /// pointer comes back wrapped in a runtime callable wrapper.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(17043477)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        public virtual extern ICogModelFeatureIterator CreateSubFeatureIterator([InAttribute()] int InitialIndex = 0);
        
        /// <summary>
        /// Calls made through ICogShapeModelFeature land here rather than on the public
        /// GetEffectiveWeight. This declaration gives that interface its own slot on the COM
        /// object.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        extern double ICogShapeModelFeature.GetEffectiveWeight();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        extern CogShapeModelPolarityConstants ICogShapeModelFeature.GetEffectivePolarity();
        
        /// <summary>
        /// ICogModelFeature has its own explicit slot as well. Each interface this class lists that
        /// carries GetEffectiveWeight is dispatched separately.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        extern double ICogModelFeature.GetEffectiveWeight();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        extern CogShapeModelPolarityConstants ICogModelFeature.GetEffectivePolarity();
        
        /// <summary>
        /// The result arrives as a BSTR, and the marshaler copies it into a managed string.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        
        /// <summary>
        /// The result is typed as ICogObject. Callers must cast it to reach members of this class.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        
        /// <summary>
        /// The argument is passed as a BSTR. The result comes back as a bare IUnknown inside an
        /// object, so the caller has to cast it to the interface it expects.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string ProgIDOrClassID);
        
        /// <summary>
        /// SpecialName together with the let_ prefix marks this as the COM put accessor for Tag.
        /// UnmanagedType.Struct marshals the object as a VARIANT. For example, an int becomes a
        /// VARIANT holding a 4-byte integer.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialNameAttribute()]
        public virtual extern void let_Tag([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// If Options is left out, the caller passes cogPersistOptionAll.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] CogArchive Archive, [InAttribute()] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([InAttribute()] bool CreatedDuringLoad);
        
        /// <summary>
        /// This is the IPersist member. It returns the CLSID through an out Guid, not as a return
        /// value.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out Guid pClassID);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        
        /// <summary>
        /// This and the next two methods have the IPersistStream signatures, and each works on a
        /// COM IStream.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Load([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] IStream pstm);
        
        /// <summary>
        /// fClearDirty is a COM BOOL carried as an int. Any nonzero value means true.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Save([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] IStream pstm, [InAttribute()] int fClearDirty);
        
        /// <summary>
        /// In IPersistStream, the value returned here is the largest number of bytes Save may
        /// write. It is a 64-bit unsigned value held in the _ULARGE_INTEGER struct.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        
        /// <summary>
        /// This is the explicit IPersist slot. The public GetClassID above serves the inherited
        /// IPersistStream slot.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
        
        /// <summary>
        /// X and Y pass by value as doubles, and the result is a double.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern double DistanceToPoint([InAttribute()] double X, [InAttribute()] double Y);
        
        /// <summary>
        /// If CopyFlags is left out, callers pass cogCopyShapeAll. Transform is marshaled as a COM
        /// interface pointer.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        public virtual extern ICogShape Map([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] ICogTransform2D Transform, [InAttribute()] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// If the scales are left out, callers pass 1 for both. So FitToImage(img) is the same call
        /// as FitToImage(img, 1, 1).
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void FitToImage([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] ICogImage Image, [InAttribute()] double XScale = 1d, [InAttribute()] double YScale = 1d);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void FitToBoundingBox([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] CogRectangle BoundingRectangle);
        
        /// <summary>
        /// The result is a CogRectangle interface wrapped for managed use. CopyFlags defaults to
        /// cogCopyShapeAll as it does in Map.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        public virtual extern CogRectangle EnclosingRectangle([InAttribute()] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// TypeLibFuncFlags.FHidden hides this member from type-library browsers only. Managed and
        /// COM callers can still call it.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        public virtual extern CogRectangle GraphicRectangle([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        public virtual extern ICogGraphic MapGraphic([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] ICogTransform2D Transform, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// RenderContext is passed as an interface pointer. This method returns nothing, so any
        /// failure can only show up as an exception.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        public virtual extern void Draw([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] CogRenderContext RenderContext);
        
        /// <summary>
        /// CopyFlags has no default here, so every caller must pass it.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        public virtual extern ICogGraphic CopyBase([InAttribute()] CogCopyShapeConstants CopyFlags);
        
        /// <summary>
        /// This and the next three explicit members give ICogGraphicInteractive its own slots for
        /// members that are also declared publicly above.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        extern CogRectangle ICogGraphicInteractive.GraphicRectangle([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        extern ICogGraphic ICogGraphicInteractive.MapGraphic([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] ICogTransform2D Transform, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        extern void ICogGraphicInteractive.Draw([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] CogRenderContext RenderContext);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        extern ICogGraphic ICogGraphicInteractive.CopyBase([InAttribute()] CogCopyShapeConstants CopyFlags);
        
        /// <summary>
        /// XLoc and YLoc pass by value, and the result is a double.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        public virtual extern double DistanceFrom([InAttribute()] double XLoc, [InAttribute()] double YLoc);
        
        /// <summary>
        /// This method takes the start point, the current point, a flag and a map info, and returns
        /// nothing. The Animation collection is passed in as an interface pointer rather than
        /// returned.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        public virtual extern void DragAnimate([InAttribute()] double StartX, [InAttribute()] double StartY, [InAttribute()] double NowX, [InAttribute()] double NowY, [InAttribute()] bool PrimaryGraphic, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] CogGraphicCollection Animation);
        
        /// <summary>
        /// This method mirrors DragAnimate but takes the end point and has no Animation collection.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        public virtual extern void DragStop([InAttribute()] double StartX, [InAttribute()] double StartY, [InAttribute()] double EndX, [InAttribute()] double EndY, [InAttribute()] bool PrimaryGraphic, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        public virtual extern void ShowHandles([InAttribute()] bool On);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        public virtual extern void SetHandleTarget([InAttribute()] double X, [InAttribute()] double Y);
        
        /// <summary>
        /// The shape point is given as doubles and the screen point as ints. ScreenFromShape is
        /// passed as an interface pointer.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        public virtual extern void AdviseHighlighter([InAttribute()] double ShapeX, [InAttribute()] double ShapeY, [InAttribute()] int ScreenX, [InAttribute()] int ScreenY, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        public virtual extern void UnadviseHighlighter();
        
        /// <summary>
        /// MapInfo goes in as an interface pointer, and the result comes back as an ICogTransform2D
        /// wrapper.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        public virtual extern ICogTransform2D GetParentFromChildTransform([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
    }
}

#pragma warning restore 1591
