/*
 * Declares the managed view of a COM point-marker graphic: enum values that are passed across to
 * the native component, and a ComImport class in which every method is an extern InternalCall. The
 * runtime forwards each call to the underlying COM object, so no managed code runs. A caller
 * creates CogPointMarkerClass, sets its geometry and appearance, and then works through the shape,
 * persistence, event and interactive-graphic interfaces it implements. The marker's state lives in
 * the native object. Numeric values, DispIds and signatures here must match the component's type
 * library exactly, because marshaling relies on them.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    #region Enums

    /// <summary>
    /// The values act as bit masks. None has no bits set, Position sets only the top bit of a
    /// 32-bit int, and All is -1 with every bit set, so All &amp; Position == Position.
    /// </summary>
    public enum CogPointMarkerDOFConstants
    {
        cogPointMarkerDOFNone = 0,
        /// <summary>
        /// -2147483648 equals int.MinValue, the only int value with just the top bit set.
        /// </summary>
        cogPointMarkerDOFPosition = -2147483648,
        cogPointMarkerDOFAll = -1,
    }

    /// <summary>
    /// Consecutive values 0 to 6 select how the marker is drawn. The native side reads the integer,
    /// so inserting or reordering members would change which graphic is chosen.
    /// </summary>
    public enum CogPointMarkerGraphicTypeConstants
    {
        cogPointMarkerGraphicTypeCross = 0,
        cogPointMarkerGraphicTypeCrosshair = 1,
        cogPointMarkerGraphicTypeCircle = 2,
        cogPointMarkerGraphicTypeSquare = 3,
        cogPointMarkerGraphicTypeOutwardArrow = 4,
        cogPointMarkerGraphicTypeInwardArrow = 5,
        cogPointMarkerGraphicTypeCenteredLineSegment = 6,
    }

    /// <summary>
    /// Identifiers for individual pieces of marker state. Members are not declared in numeric
    /// order, so only the assigned values matter. X, Y, Rotation, SizeInScreenPixels and
    /// GraphicType form the consecutive run 16879725 to 16879729.
    /// </summary>
    public enum CogPointMarkerStateIDs
    {
        cogPointMarker_Interactive = 16846863,
        cogPointMarker_TipText = 16846871,
        cogPointMarker_SelectedSpaceName = 16846857,
        cogPointMarker_Visible = 16846858,
        cogPointMarker_Color = 16846859,
        cogPointMarker_LineStyle = 16846860,
        cogPointMarker_LineWidthInScreenPixels = 16846861,
        cogPointMarker_GraphicDOFEnable = 16846875,
        cogPointMarker_X = 16879725,
        cogPointMarker_Y = 16879726,
        cogPointMarker_Rotation = 16879727,
        cogPointMarker_SizeInScreenPixels = 16879728,
        cogPointMarker_GraphicType = 16879729,
    }

    #endregion

    #region Classes

    /// <summary>
    /// ComImport tells the runtime that the implementation comes from the COM class with this GUID.
    /// ComSourceInterfaces lists the two event source interfaces as a null-separated,
    /// double-null-terminated string, which lets the ICogChangeEvent_Event and
    /// ICogGraphicInteractiveEvents_Event interfaces expose .NET events. ClassInterface None means
    /// no extra class interface is generated, so callers reach members through the listed
    /// interfaces.
    /// </summary>
    [ComImport]
    [Guid("AD65B9F2-DDFB-11D3-9733-0060089571FC")]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0Cognex.VisionPro.Interop.ICogGraphicInteractiveEvents\0\0")]
    [SuppressUnmanagedCodeSecurity]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class CogPointMarkerClass : ICogPointMarker, CogPointMarker, ICogChangeEvent_Event, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration, ICogShape, ICogGraphic, ICogGraphicInteractive, ICogGraphicParentChild, ICogGraphicInteractiveEvents_Event
    {
        /// <summary>
        /// Sets the marker's centre, rotation and on-screen size in one call. The size is an
        /// integer count of screen pixels, while X, Y and Rotation are doubles.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16879720)]
        public virtual extern void SetCenterRotationSize([In] double X, [In] double Y, [In] double Rotation, [In] int SizeInScreenPixels);

        /// <summary>
        /// Returns the same four values through out parameters. Optional lets COM clients omit
        /// them, but C# callers still have to supply out arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16879721)]
        public virtual extern void GetCenterRotationSize([Optional, Out] out double X, [Optional, Out] out double Y, [Optional, Out] out double Rotation, [Optional, Out] out int SizeInScreenPixels);

        /// <summary>
        /// When CopyFlags is left out, the C# compiler inserts cogCopyShapeAll at the call site.
        /// The result is returned as a new CogPointMarker mapped through the linear transform.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16879796)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogPointMarker MapLinear([In][MarshalAs(UnmanagedType.Interface)] CogTransform2DLinear Transform, [In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16879832)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogPointMarker Copy([In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();

        /// <summary>
        /// The string may be either a ProgID or a class ID. The result comes back as a raw IUnknown
        /// wrapped in object, so callers cast it to the interface they need.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([In][MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

        /// <summary>
        /// A property setter emitted as a COM "let" accessor. The object is marshaled as a VARIANT,
        /// so it can carry any value a VARIANT can hold.
        /// </summary>
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void let_Tag([In][MarshalAs(UnmanagedType.Struct)] object pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([In][MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In] bool CreatedDuringLoad);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out Guid pClassID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In][MarshalAs(UnmanagedType.Interface)] IStream pstm);

        /// <summary>
        /// Follows IPersistStream: a nonzero fClearDirty asks the object to clear its dirty state
        /// after writing to the stream.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([In][MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);

        /// <summary>
        /// Reports, as a 64-bit unsigned value, the largest number of bytes Save may need.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);

        /// <summary>
        /// An explicit IPersist implementation, so a call made through IPersist binds to that
        /// interface's slot, separate from the public GetClassID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double DistanceToPoint([In] double X, [In] double Y);

        /// <summary>
        /// Unlike MapLinear, this accepts any ICogTransform2D and types its result only as
        /// ICogShape.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogShape Map([In][MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);

        /// <summary>
        /// XScale and YScale default to 1.0 when omitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FitToImage([In][MarshalAs(UnmanagedType.Interface)] ICogImage Image, [In] double XScale = 1.0, [In] double YScale = 1.0);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FitToBoundingBox([In][MarshalAs(UnmanagedType.Interface)] CogRectangle BoundingRectangle);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRectangle EnclosingRectangle([In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);

        /// <summary>
        /// FHidden hides these rendering members from type-library browsers; they remain callable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRectangle GraphicRectangle([In][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogGraphic MapGraphic([In][MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void Draw([In][MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogGraphic CopyBase([In] CogCopyShapeConstants CopyFlags);

        /// <summary>
        /// Explicit ICogGraphicInteractive implementations of the same members, so calls made
        /// through that interface reach its own slots rather than the public methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern CogRectangle ICogGraphicInteractive.GraphicRectangle([In][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern ICogGraphic ICogGraphicInteractive.MapGraphic([In][MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        extern void ICogGraphicInteractive.Draw([In][MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern ICogGraphic ICogGraphicInteractive.CopyBase([In] CogCopyShapeConstants CopyFlags);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern double DistanceFrom([In] double XLoc, [In] double YLoc);

        /// <summary>
        /// DragAnimate takes the start and current pointer positions and a graphic collection
        /// argument named Animation. DragStop takes the start and final positions. Both also take
        /// the same PrimaryGraphic flag and MapInfo.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DragAnimate([In] double StartX, [In] double StartY, [In] double NowX, [In] double NowY, [In] bool PrimaryGraphic, [In][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [In][MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DragStop([In] double StartX, [In] double StartY, [In] double EndX, [In] double EndY, [In] bool PrimaryGraphic, [In][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void ShowHandles([In] bool On);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void SetHandleTarget([In] double X, [In] double Y);

        /// <summary>
        /// Takes the point both in shape coordinates and as integer screen pixels, together with
        /// the transform from shape space to screen space.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void AdviseHighlighter([In] double ShapeX, [In] double ShapeY, [In] int ScreenX, [In] int ScreenY, [In][MarshalAs(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void UnadviseHighlighter();

        /// <summary>
        /// Returns the transform from child coordinates to parent coordinates for the given mapping
        /// information.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogTransform2D GetParentFromChildTransform([In][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
    }

    #endregion
}
