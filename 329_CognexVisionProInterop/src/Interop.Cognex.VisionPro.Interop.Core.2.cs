/*
 * Exposes a COM coordinate axes graphic to .NET. Constructing CogCoordinateAxesClass activates the
 * COM object registered under the Guid. Every member is an extern InternalCall that the runtime
 * forwards to that object, so all state lives in the COM object and no logic runs in managed code.
 * The geometry can be set and read in two forms: origin with length, aspect, rotation and skew, or
 * origin with two corner points. Where two implemented interfaces declare the same method, a
 * public virtual member and an explicit implementation are declared separately, so calls through
 * each interface bind to their own slot.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    
    /// <summary>
    /// ComSourceInterfaces names the two event source interfaces in one string, separated by null
    /// characters and ended by a double null. SuppressUnmanagedCodeSecurity skips the
    /// unmanaged-code permission stack walk on each call. ClassInterface None means no class
    /// interface is generated, so COM clients see only the listed interfaces.
    /// </summary>
    [ComImport()]
    [Guid("2F01384E-3F6E-11D3-8CEB-006008C06765")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0Cognex.VisionPro.Interop.ICogGraphicInteractiveEvents\0\0")]
    [SuppressUnmanagedCodeSecurity()]
    public class CogCoordinateAxesClass : ICogCoordinateAxes, CogCoordinateAxes, ICogChangeEvent_Event, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration, ICogShape, ICogGraphic, ICogGraphicInteractive, ICogGraphicParentChild, ICogGraphicInteractiveEvents_Event
    {    
        /// <summary>
        /// Sets the whole pose in one call. C# callers that omit the last three arguments pass
        /// Aspect 1, Rotation 0 and Skew 0, so SetOriginLengthAspectRotationSkew(10, 20, 50) sends
        /// 10, 20, 50, 1, 0, 0.
        /// </summary>
        [DispId(16879699)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void SetOriginLengthAspectRotationSkew([In()] double OriginX, [In()] double OriginY, [In()] double XAxisLength, [In()] double Aspect = 1, [In()] double Rotation = 0, [In()] double Skew = 0);
        
        /// <summary>
        /// Reads back the same six values that SetOriginLengthAspectRotationSkew takes, in the same
        /// order. The Optional attribute lets COM and late-bound callers omit arguments, but C#
        /// still requires an out variable for each one.
        /// </summary>
        [DispId(16879700)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void GetOriginLengthAspectRotationSkew([Optional(), Out()] out double OriginX, [Optional(), Out()] out double OriginY, [Optional(), Out()] out double XAxisLength, [Optional(), Out()] out double Aspect, [Optional(), Out()] out double Rotation, [Optional(), Out()] out double Skew);
        
        /// <summary>
        /// Second way to set the geometry: the origin plus two further points, each passed as
        /// separate X and Y doubles instead of a length, aspect, rotation and skew.
        /// </summary>
        [DispId(16879701)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void SetOriginCornerXCornerY([In()] double OriginX, [In()] double OriginY, [In()] double CornerX_X, [In()] double CornerX_Y, [In()] double CornerY_X, [In()] double CornerY_Y);
        
        /// <summary>
        /// Counterpart of SetOriginCornerXCornerY; the six outputs come back in the same order as
        /// its inputs.
        /// </summary>
        [DispId(16879702)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void GetOriginCornerXCornerY([Optional(), Out()] out double OriginX, [Optional(), Out()] out double OriginY, [Optional(), Out()] out double CornerX_X, [Optional(), Out()] out double CornerX_Y, [Optional(), Out()] out double CornerY_X, [Optional(), Out()] out double CornerY_Y);
        
        /// <summary>
        /// Maps through a linear transform and returns the result already typed as
        /// CogCoordinateAxes, unlike Map, which returns ICogShape. CopyFlags defaults to
        /// cogCopyShapeAll when omitted.
        /// </summary>
        [DispId(16879797)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogCoordinateAxes MapLinear([In(), MarshalAs(UnmanagedType.Interface)] CogTransform2DLinear Transform, [In()] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// Returns a copy typed as CogCoordinateAxes; CopyFlags defaults to cogCopyShapeAll when
        /// omitted.
        /// </summary>
        [DispId(16879837)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogCoordinateAxes Copy([In()] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// The members from here on carry no DispId; they implement the other listed interfaces
        /// rather than the axes interface.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        
        /// <summary>
        /// The string may be either a ProgID or a class ID. The result is marshaled back as a bare
        /// IUnknown, so the caller must cast it to a useful interface.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([In(), MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        
        /// <summary>
        /// Setter for Tag in the COM "let" form; MarshalAs Struct sends the object across as a
        /// VARIANT.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialName()]
        public virtual extern void let_Tag([In(), MarshalAs(UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// Options defaults to cogPersistOptionAll when omitted, and the archive is passed through
        /// as a COM interface.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([In(), MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In()] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);
        
        /// <summary>
        /// PreLoad and PostLoad are separate COM calls. PostLoad receives a flag that tells the
        /// object whether it was created during the load.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In()] bool CreatedDuringLoad);
        
        /// <summary>
        /// Public GetClassID. The explicit IPersist.GetClassID below is declared separately, so
        /// calls made through an IPersist reference bind to their own slot.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out Guid pClassID);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In(), MarshalAs(UnmanagedType.Interface)] IStream pstm);
        
        /// <summary>
        /// fClearDirty is passed as a 32-bit integer in the COM BOOL form, not as a bool.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Save([In(), MarshalAs(UnmanagedType.Interface)] IStream pstm, [In()] int fClearDirty);
        
        /// <summary>
        /// The size comes back through an out _ULARGE_INTEGER rather than as a return value.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);
        
        /// <summary>
        /// Suspension state is held by the COM object; ResumeAndFireEvent is the matching call that
        /// ends it.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
        
        /// <summary>
        /// DistanceToPoint serves ICogShape, while the hidden DistanceFrom further down serves
        /// ICogGraphicInteractive. Both take a point as two doubles and return the distance as a
        /// double.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern double DistanceToPoint([In()] double X, [In()] double Y);
        
        /// <summary>
        /// General form of MapLinear: it accepts any ICogTransform2D and returns the result typed
        /// only as ICogShape. CopyFlags defaults to cogCopyShapeAll.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogShape Map([In(), MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In()] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// XScale and YScale each default to 1 when omitted.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void FitToImage([In(), MarshalAs(UnmanagedType.Interface)] ICogImage Image, [In()] double XScale = 1, [In()] double YScale = 1);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void FitToBoundingBox([In(), MarshalAs(UnmanagedType.Interface)] CogRectangle BoundingRectangle);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRectangle EnclosingRectangle([In()] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// FHidden keeps these members out of type library browsers, but they stay callable like
        /// any other member.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRectangle GraphicRectangle([In(), MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogGraphic MapGraphic([In(), MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In(), MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Draw([In(), MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogGraphic CopyBase([In()] CogCopyShapeConstants CopyFlags);
        
        /// <summary>
        /// Explicit ICogGraphicInteractive versions of GraphicRectangle, MapGraphic, Draw and
        /// CopyBase. Calls through that interface reach these, while calls on the class or through
        /// ICogGraphic reach the public members above.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern CogRectangle ICogGraphicInteractive.GraphicRectangle([In(), MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern ICogGraphic ICogGraphicInteractive.MapGraphic([In(), MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In(), MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        extern void ICogGraphicInteractive.Draw([In(), MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern ICogGraphic ICogGraphicInteractive.CopyBase([In()] CogCopyShapeConstants CopyFlags);
        
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern double DistanceFrom([In()] double XLoc, [In()] double YLoc);
        
        /// <summary>
        /// DragAnimate takes the start and current points, a primary-graphic flag, the map info and
        /// a CogGraphicCollection named Animation. DragStop takes the same start point with the end
        /// point instead, and no collection.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void DragAnimate([In()] double StartX, [In()] double StartY, [In()] double NowX, [In()] double NowY, [In()] bool PrimaryGraphic, [In(), MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [In(), MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);
        
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void DragStop([In()] double StartX, [In()] double StartY, [In()] double EndX, [In()] double EndY, [In()] bool PrimaryGraphic, [In(), MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void ShowHandles([In()] bool On);
        
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void SetHandleTarget([In()] double X, [In()] double Y);
        
        /// <summary>
        /// Takes the hit point both in shape coordinates as doubles and in screen pixels as ints,
        /// plus the ScreenFromShape transform. UnadviseHighlighter takes no arguments and is its
        /// counterpart.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void AdviseHighlighter([In()] double ShapeX, [In()] double ShapeY, [In()] int ScreenX, [In()] int ScreenY, [In(), MarshalAs(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);
        
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void UnadviseHighlighter();
        
        /// <summary>
        /// Serves ICogGraphicParentChild: it returns the parent-from-child transform for the given
        /// map info as an ICogTransform2D.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogTransform2D GetParentFromChildTransform([In(), MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
    }
}
