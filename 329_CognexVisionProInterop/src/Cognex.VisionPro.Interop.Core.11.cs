/*
 * Declares managed views of two COM classes for line-segment graphics, plus the enums that
 * configure line and line-segment objects. Each class is marked ComImport with a Guid and holds no
 * fields, and every member is an extern declaration with no body, so calls go to the underlying
 * COM object, which keeps all state and raises all events. CogLineSegmentClass covers geometry,
 * copying, mapping, persistence and interactive drawing, while CogLineSegSizeHandleClass exposes
 * only interactive-graphic members and event-delivery control. Events come back through the source
 * interfaces named in ComSourceInterfaces, and the enums supply the integer values passed to or
 * read from these objects.
 */
namespace Cognex.VisionPro.Interop {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Security;
    using System;
    
    
    /// <summary>
    /// FHidden marks the class as hidden in its type library and it is not flagged FCanCreate.
    /// ComSourceInterfaces takes a list of event interface names separated by \0 and ended by a
    /// doubled \0; here it lists only ICogChangeEvent. ClassInterfaceType.None means no class
    /// interface is generated, so callers reach members through the implemented interfaces.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0\0")]
    [Guid("1543431E-D776-11D3-9732-0060089571FC")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    [SuppressUnmanagedCodeSecurity()]
    public class CogLineSegSizeHandleClass : ICogGraphicInteractiveHandle, CogLineSegSizeHandle, ICogChangeEvent_Event, ICogChangeEventConfiguration {
        
        /// <summary>
        /// DispId gives the dispatch identifier used when the member is called late-bound through
        /// IDispatch. FHidden only hides the member from type-library browsing and does not change
        /// how it is called.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(16846853)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRectangle GraphicRectangle([In()][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(16846883)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogGraphic MapGraphic([In()][MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In()][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(16846855)]
        public virtual extern void Draw([In()][MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);
        
        /// <summary>
        /// Unlike its neighbours, CopyBase carries no FHidden flag, so it stays visible in the type
        /// library.
        /// </summary>
        [DispId(16846946)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogGraphic CopyBase([In()] CogCopyShapeConstants CopyFlags);
        
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(16846929)]
        public virtual extern double DistanceFrom([In()] double XLoc, [In()] double YLoc);
        
        /// <summary>
        /// DragAnimate takes the current pointer position (NowX, NowY) and a collection to draw
        /// into, while DragStop below takes the final position and no collection.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(16846930)]
        public virtual extern void DragAnimate([In()] double StartX, [In()] double StartY, [In()] double NowX, [In()] double NowY, [In()] bool PrimaryGraphic, [In()][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [In()][MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);
        
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(16846931)]
        public virtual extern void DragStop([In()] double StartX, [In()] double StartY, [In()] double EndX, [In()] double EndY, [In()] bool PrimaryGraphic, [In()][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(16846932)]
        public virtual extern void ShowHandles([In()] bool On);
        
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(16847023)]
        public virtual extern void SetHandleTarget([In()] double X, [In()] double Y);
        
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(16846889)]
        public virtual extern void AdviseHighlighter([In()] double ShapeX, [In()] double ShapeY, [In()] int ScreenX, [In()] int ScreenY, [In()][MarshalAs(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);
        
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(16846890)]
        public virtual extern void UnadviseHighlighter();
        
        /// <summary>
        /// Both flags are passed in a single call rather than through two separate setters.
        /// </summary>
        [DispId(16879839)]
        public virtual extern void SetLockAndVisible([In()] bool Lock, [In()] bool Visible);
        
        /// <summary>
        /// No DispId or marshalling attributes are given here, so the call is routed to the COM
        /// object through the interface member this method implements.
        /// </summary>
        public virtual extern void SuspendEventDelivery();
        
        public virtual extern void ResumeAndFireEvent();
    }
    
    /// <summary>
    /// The values behave as bits: BothPoints (3) equals StartPoint (1) | EndPoint (2). Position is
    /// the int with only the high bit set (-2147483648). All (-1) sets every bit, so it contains
    /// StartPoint, EndPoint and Position.
    /// </summary>
    public enum CogLineSegmentDOFConstants {
        
        cogLineSegmentDOFNone = 0,
        
        cogLineSegmentDOFStartPoint = 1,
        
        cogLineSegmentDOFEndPoint = 2,
        
        cogLineSegmentDOFBothPoints = 3,
        
        cogLineSegmentDOFPosition = -2147483648,
        
        cogLineSegmentDOFAll = -1,
    }
    
    /// <summary>
    /// The values run 0 to 4 without gaps, so they name single choices and are not used as bit
    /// flags like the DOF constants above.
    /// </summary>
    public enum CogLineSegmentAdornmentConstants {
        
        cogLineSegmentAdornmentNone = 0,
        
        cogLineSegmentAdornmentArrow = 1,
        
        cogLineSegmentAdornmentSolidArrow = 2,
        
        cogLineSegmentAdornmentSolidSquare = 3,
        
        cogLineSegmentAdornmentSolidCircle = 4,
    }
    
    /// <summary>
    /// These are plain identifiers, not bit flags. The first eight values are identical to the
    /// first eight in CogLineStateIDs, so code that uses only those members gets the same numbers
    /// from either enum.
    /// </summary>
    public enum CogLineSegmentStateIDs {
        
        cogLineSegment_Interactive = 16846863,
        
        cogLineSegment_TipText = 16846871,
        
        cogLineSegment_SelectedSpaceName = 16846857,
        
        cogLineSegment_Visible = 16846858,
        
        cogLineSegment_Color = 16846859,
        
        cogLineSegment_LineStyle = 16846860,
        
        cogLineSegment_LineWidthInScreenPixels = 16846861,
        
        cogLineSegment_GraphicDOFEnable = 16846875,
        
        cogLineSegment_StartX = 16879730,
        
        cogLineSegment_StartY = 16879738,
        
        cogLineSegment_EndX = 16879739,
        
        cogLineSegment_EndY = 16879740,
        
        cogLineSegment_Rotation = 16879741,
        
        cogLineSegment_Length = 16879742,
        
        cogLineSegment_StartPointAdornment = 16879949,
        
        cogLineSegment_EndPointAdornment = 16879950,
        
        cogLineSegment_MidpointX = 16880034,
        
        cogLineSegment_MidpointY = 16880035,
    }
    
    /// <summary>
    /// The members shared with CogLineSegmentStateIDs keep the same values. X, Y, Rotation and
    /// Adornment use values that appear only in this enum.
    /// </summary>
    public enum CogLineStateIDs {
        
        cogLine_Interactive = 16846863,
        
        cogLine_TipText = 16846871,
        
        cogLine_SelectedSpaceName = 16846857,
        
        cogLine_Visible = 16846858,
        
        cogLine_Color = 16846859,
        
        cogLine_LineStyle = 16846860,
        
        cogLine_LineWidthInScreenPixels = 16846861,
        
        cogLine_GraphicDOFEnable = 16846875,
        
        cogLine_X = 16879999,
        
        cogLine_Y = 16880000,
        
        cogLine_Rotation = 16880001,
        
        cogLine_Adornment = 16880032,
    }
    
    /// <summary>
    /// This class lists two event interfaces, ICogChangeEvent and ICogGraphicInteractiveEvents. The
    /// string is split across two literals only for line length and is concatenated at compile
    /// time. FCanCreate marks the class creatable, so new CogLineSegmentClass() asks COM to create
    /// the object with this Guid.
    /// </summary>
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0Cognex.VisionPro.Interop.ICogGrap" +
        "hicInteractiveEvents\0\0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("74BD7DC2-D762-11D3-9732-0060089571FC")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    [SuppressUnmanagedCodeSecurity()]
    public class CogLineSegmentClass : ICogLineSegment, CogLineSegment, ICogChangeEvent_Event, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration, ICogShape, ICogGraphic, ICogGraphicInteractive, ICogGraphicParentChild, ICogGraphicInteractiveEvents_Event {
        
        /// <summary>
        /// If callers omit arguments, C# inserts the defaults at the call site: weight 1, undefined
        /// polarity and CopyShape true.
        /// </summary>
        [DispId(16879794)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogShapeModel MakeShapeModel([In()] double Weight = 1, [In()] CogShapeModelPolarityConstants Polarity = CogShapeModelPolarityConstants.cogShapeModelPolarityUndefined, [In()] bool CopyShape = true);
        
        /// <summary>
        /// SetStartEnd takes both endpoints, while SetStartLengthRotation below takes a start point
        /// with a length and rotation. The matching Get methods read the same values back in each
        /// form.
        /// </summary>
        [DispId(16879731)]
        public virtual extern void SetStartEnd([In()] double StartX, [In()] double StartY, [In()] double EndX, [In()] double EndY);
        
        /// <summary>
        /// Results come back only through the four out parameters; the method has no return value.
        /// </summary>
        [DispId(16879732)]
        public virtual extern void GetStartEnd([Out()][Optional()] out double StartX, [Out()][Optional()] out double StartY, [Out()][Optional()] out double EndX, [Out()][Optional()] out double EndY);
        
        [DispId(16879733)]
        public virtual extern void SetStartLengthRotation([In()] double StartX, [In()] double StartY, [In()] double Length, [In()] double Rotation);
        
        [DispId(16879734)]
        public virtual extern void GetStartLengthRotation([Out()][Optional()] out double StartX, [Out()][Optional()] out double StartY, [Out()][Optional()] out double Length, [Out()][Optional()] out double Rotation);
        
        /// <summary>
        /// CopyFlags defaults to cogCopyShapeAll here and in Copy, MapLinear, Map and
        /// EnclosingRectangle, so calls that leave it out all pass the same constant.
        /// </summary>
        [DispId(16880036)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogLine CreateLine([In()] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        
        [DispId(16879798)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogLineSegment MapLinear([In()][MarshalAs(UnmanagedType.Interface)] CogTransform2DLinear Transform, [In()] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);

        [DispId(16879834)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogLineSegment Copy([In()] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        
        /// <summary>
        /// The string is marshalled as a BSTR, and the result comes back as a raw IUnknown typed
        /// object that the caller must cast.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([In()][MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        
        /// <summary>
        /// SpecialName together with the let_ prefix gives a property-put accessor named Tag.
        /// MarshalAs(UnmanagedType.Struct) on an object parameter marshals it as a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName()]
        public virtual extern void let_Tag([In()][MarshalAs(UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// Options defaults to cogPersistOptionAll when omitted.
        /// </summary>
        public virtual extern void Persist([In()][MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In()] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);
        
        public virtual extern void PreLoad();
        
        public virtual extern void PostLoad([In()] bool CreatedDuringLoad);

        /// <summary>
        /// GetClassID, IsDirty, Load, Save and GetSizeMax are the members of IPersistStream and
        /// report their results through COM out parameters or the HRESULT.
        /// </summary>
        public virtual extern void GetClassID(out System.Guid pClassID);
        
        public virtual extern void IsDirty();
        
        public virtual extern void Load([In()][MarshalAs(UnmanagedType.Interface)] IStream pstm);
        
        public virtual extern void Save([In()][MarshalAs(UnmanagedType.Interface)] IStream pstm, [In()] int fClearDirty);
        
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        
        /// <summary>
        /// This is the explicit implementation for IPersist. Calls through an IPersist reference
        /// land here, while direct calls on the class use the public GetClassID above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out System.Guid pClassID);
        
        /// <summary>
        /// Like the matching members on the handle class, these two have no DispId and forward
        /// through ICogChangeEventConfiguration.
        /// </summary>
        public virtual extern void SuspendEventDelivery();
        
        public virtual extern void ResumeAndFireEvent();
        
        public virtual extern double DistanceToPoint([In()] double X, [In()] double Y);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogShape Map([In()][MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In()] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// Both scale factors default to 1 when omitted.
        /// </summary>
        public virtual extern void FitToImage([In()][MarshalAs(UnmanagedType.Interface)] ICogImage Image, [In()] double XScale = 1, [In()] double YScale = 1);
        
        public virtual extern void FitToBoundingBox([In()][MarshalAs(UnmanagedType.Interface)] CogRectangle BoundingRectangle);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRectangle EnclosingRectangle([In()] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// GraphicRectangle, MapGraphic, Draw and CopyBase are declared twice: once public and once
        /// as explicit ICogGraphicInteractive implementations below. Which declaration runs depends
        /// on the static type of the reference used for the call.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRectangle GraphicRectangle([In()][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogGraphic MapGraphic([In()][MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In()][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void Draw([In()][MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogGraphic CopyBase([In()] CogCopyShapeConstants CopyFlags);

        /// <summary>
        /// These run only when the object is called through an ICogGraphicInteractive reference,
        /// and they carry the same marshalling as the public versions.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        extern CogRectangle ICogGraphicInteractive.GraphicRectangle([In()][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        extern ICogGraphic ICogGraphicInteractive.MapGraphic([In()][MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In()][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        extern void ICogGraphicInteractive.Draw([In()][MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        extern ICogGraphic ICogGraphicInteractive.CopyBase([In()] CogCopyShapeConstants CopyFlags);
        
        /// <summary>
        /// DistanceFrom takes XLoc/YLoc and is hidden, while DistanceToPoint above takes X/Y and is
        /// visible. Both are separate extern members that forward to the COM object.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern double DistanceFrom([In()] double XLoc, [In()] double YLoc);
        
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DragAnimate([In()] double StartX, [In()] double StartY, [In()] double NowX, [In()] double NowY, [In()] bool PrimaryGraphic, [In()][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [In()][MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);
        
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DragStop([In()] double StartX, [In()] double StartY, [In()] double EndX, [In()] double EndY, [In()] bool PrimaryGraphic, [In()][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void ShowHandles([In()] bool On);
        
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void SetHandleTarget([In()] double X, [In()] double Y);
        
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void AdviseHighlighter([In()] double ShapeX, [In()] double ShapeY, [In()] int ScreenX, [In()] int ScreenY, [In()][MarshalAs(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);
        
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void UnadviseHighlighter();
        
        /// <summary>
        /// The MapInfo argument is passed through as a COM interface pointer, and the returned
        /// transform is also a COM interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogTransform2D GetParentFromChildTransform([In()][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
    }
}
