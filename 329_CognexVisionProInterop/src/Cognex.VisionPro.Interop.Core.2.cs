/*
 * Wraps a COM class from the VisionPro graphics library for .NET code. Constructing it creates the
 * object whose class ID is in the Guid attribute. Each method is an extern InternalCall stub, and
 * the runtime forwards the call to that object's matching interface slot. Several members appear
 * twice: once as a public virtual method and once as an explicit implementation bound to a named
 * interface, so each interface has its own stub. Persistence is offered both through the
 * archive-based Persist and through the standard COM IPersistStream methods.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated, so callers reach members only
    /// through the listed interfaces. The ComSourceInterfaces string separates the two event
    /// interface names with null characters and ends with a double null. ComImport with the Guid
    /// makes construction activate the COM class with that ID rather than a managed object.
    /// </summary>
    [SuppressUnmanagedCodeSecurity, ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0Cognex.VisionPro.Interop.ICogGraphicInteractiveEvents\0\0"), Guid("8990EBA8-DD10-4B1C-935C-46F6C02B9DB2"), TypeLibType(TypeLibTypeFlags.FHidden), ComImport]
    public class CogNORBELORGraphicClass : ICogNORBELORGraphic, CogNORBELORGraphic, ICogChangeEvent_Event, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration, ICogShape, ICogGraphic, ICogGraphicInteractive, ICogGraphicParentChild, ICogGraphicInteractiveEvents_Event
    {
        /// <summary>
        /// The DispId fixes the identifier that late-bound IDispatch calls use, so it must stay
        /// equal to the type library's value. Only the five public shape methods at the top carry
        /// one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1019017)]
        public virtual extern double DistanceToPoint([In] double X, [In] double Y);
        /// <summary>
        /// Callers that omit CopyFlags pass cogCopyShapeAll. The returned interface pointer arrives
        /// wrapped in a runtime callable wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1019019)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogShape Map([In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        /// <summary>
        /// XScale and YScale both default to 1 when the caller leaves them out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10190bc)]
        public virtual extern void FitToImage([In, MarshalAs(UnmanagedType.Interface)] ICogImage Image, [In] double XScale = 1, [In] double YScale = 1);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10190bd)]
        public virtual extern void FitToBoundingBox([In, MarshalAs(UnmanagedType.Interface)] CogRectangle BoundingRectangle);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1019018)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRectangle EnclosingRectangle([In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        /// <summary>
        /// The native BSTR result is turned into a managed string by the marshaler.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        /// <summary>
        /// The class name string travels as a BSTR, and the result comes back as an IUnknown typed
        /// as object, so callers must cast it to the interface they need.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        /// <summary>
        /// SpecialName marks this as a property accessor, here the by-value "let" form for Tag.
        /// UnmanagedType.Struct sends the object as a VARIANT, so the value must be a type that
        /// converts to one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
        /// <summary>
        /// Omitting Options passes cogPersistOptionAll.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([In, MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In] bool CreatedDuringLoad);
        /// <summary>
        /// This public GetClassID serves IPersistStream, and the explicit IPersist.GetClassID stub
        /// below fills the separate IPersist slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out Guid pClassID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In, MarshalAs(UnmanagedType.Interface)] IStream pstm);
        /// <summary>
        /// Under the IPersistStream contract, a nonzero fClearDirty clears the object's dirty state
        /// after a successful write, and zero leaves it unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([In, MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);
        /// <summary>
        /// Under IPersistStream, this reports an upper bound on the bytes Save would write, as an
        /// unsigned 64-bit value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);
        /// <summary>
        /// The same two members are declared on CogChangeEventConfigurationClass with dispatch IDs,
        /// but here they carry none.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
        /// <summary>
        /// These explicit ICogShape stubs repeat the public shape methods, so a call made through
        /// an ICogShape reference goes to that interface's own slot. Their signatures and defaults
        /// must stay matched with the public versions.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern double ICogShape.DistanceToPoint([In] double X, [In] double Y);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern ICogShape ICogShape.Map([In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICogShape.FitToImage([In, MarshalAs(UnmanagedType.Interface)] ICogImage Image, [In] double XScale = 1, [In] double YScale = 1);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICogShape.FitToBoundingBox([In, MarshalAs(UnmanagedType.Interface)] CogRectangle BoundingRectangle);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern CogRectangle ICogShape.EnclosingRectangle([In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        /// <summary>
        /// FHidden hides the member from type-library browsers but does not stop it from being
        /// called.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRectangle GraphicRectangle([In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogGraphic MapGraphic([In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void Draw([In, MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogGraphic CopyBase([In] CogCopyShapeConstants CopyFlags);
        /// <summary>
        /// These explicit ICogGraphicInteractive stubs repeat the public graphic methods so calls
        /// through that interface have their own slots.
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
        /// DragAnimate takes the drag start point, the current point and a graphic collection.
        /// DragStop takes the start and end points but no collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DragAnimate([In] double StartX, [In] double StartY, [In] double NowX, [In] double NowY, [In] bool PrimaryGraphic, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DragStop([In] double StartX, [In] double StartY, [In] double EndX, [In] double EndY, [In] bool PrimaryGraphic, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void ShowHandles([In] bool On);
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void SetHandleTarget([In] double X, [In] double Y);
        /// <summary>
        /// The shape coordinates are doubles, while the screen coordinates are ints, and they are
        /// passed together with the ScreenFromShape transform.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void AdviseHighlighter([In] double ShapeX, [In] double ShapeY, [In] int ScreenX, [In] int ScreenY, [In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void UnadviseHighlighter();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogTransform2D GetParentFromChildTransform([In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
    }
}
