/*
 * Declares a COM-imported, dispatch-capable interface through which managed code reads and sets an
 * ellipse's geometry, its display and selection styling and its interaction state, and calls
 * shape, graphic and object operations on an unmanaged object. No member has a managed body. Every
 * accessor and method is marked InternalCall, so the runtime forwards each call to the COM object
 * and marshals the arguments as the attributes direct. Strings cross as BSTRs, object references
 * as COM interface pointers and Tag as a VARIANT. Many methods declare optional parameters with
 * defaults, so C# callers may omit the trailing arguments.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using stdole;
    
    
    /// <summary>
    /// This is the interface ID used when the runtime queries the COM object; it must match the
    /// unmanaged interface exactly, or casting a COM object to this type throws
    /// InvalidCastException.
    /// </summary>
    [Guid("4D206969-AE8A-11D3-BF3C-006008BE1019")]
    [SuppressUnmanagedCodeSecurity()]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    public interface ICogEllipse_Disp : ICogEllipse {

        /// <summary>
        /// DispId values are the dispatch identifiers used for late-bound calls; each must equal
        /// the one in the type library, and no two members may share one.
        /// </summary>
        [DispId(0x101100F)]
        bool Interactive {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            // In marks the value as flowing only to the COM object; nothing is copied back after
            // the call.
            [param:In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(0x1011017)]
        string TipText {
            // The marshaler converts the returned BSTR to a managed string and releases the
            // unmanaged buffer.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;

            // The marshaler allocates a BSTR copy of the managed string for the duration of the
            // call.
            [param:In()]
            [param:MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(0x1011009)]
        string SelectedSpaceName {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;

            [param:In()]
            [param:MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(0x101100A)]
        bool Visible {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [param:In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(0x101100B)]
        CogColorConstants Color {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [param:In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(0x101100C)]
        CogGraphicLineStyleConstants LineStyle {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [param:In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(0x101100D)]
        int LineWidthInScreenPixels {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [param:In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(0x101101B)]
        CogEllipseDOFConstants GraphicDOFEnable {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [param:In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// MakeShapeModel carries no DispId, so late-bound callers rely on the type library for its
        /// identifier. Calling MakeShapeModel() with no arguments sends Weight 1.0,
        /// cogShapeModelPolarityUndefined and CopyShape true.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogShapeModel MakeShapeModel([Optional] [DefaultParameterValue(1d)] [In()] double Weight, [Optional] [DefaultParameterValue(CogShapeModelPolarityConstants.cogShapeModelPolarityUndefined)] [In()] CogShapeModelPolarityConstants Polarity, [Optional] [DefaultParameterValue(true)] [In()] bool CopyShape);
        
        /// <summary>
        /// CenterX, CenterY, RadiusX, RadiusY and Rotation can each be set on its own;
        /// SetCenterXYRadiusXYRotation further down sets all five in one call.
        /// </summary>
        [DispId(0x101907F)]
        double CenterX {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [param:In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(0x1019088)]
        double CenterY {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [param:In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(0x1019089)]
        double RadiusX {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [param:In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(0x101908A)]
        double RadiusY {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [param:In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(0x10190A0)]
        double Rotation {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [param:In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Area has only a getter, so assigning to it does not compile; the same holds for
        /// Perimeter.
        /// </summary>
        [DispId(0x101915B)]
        double Area {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(0x101915C)]
        double Perimeter {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The X and Y direction adornments are separate properties of the same enum type, so each
        /// axis can be set independently.
        /// </summary>
        [DispId(0x1019169)]
        CogEllipseDirectionAdornmentConstants XDirectionAdornment {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [param:In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(0x1019174)]
        CogEllipseDirectionAdornmentConstants YDirectionAdornment {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [param:In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// DeSkew defaults to false when the argument is omitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogRectangleAffine GetBoundingRectangleAffine([Optional] [DefaultParameterValue(false)] [In()] bool DeSkew);
        
        /// <summary>
        /// The new rectangle is passed as a COM interface pointer and is only read by the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetFromBoundingRectangleAffine([In()] [MarshalAs(UnmanagedType.Interface)] CogRectangleAffine NewBoundingRect);
        
        /// <summary>
        /// All five parameters are out-only. Although they are marked Optional, C# still requires
        /// an out variable for each of them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetCenterXYRadiusXYRotation([Optional] [Out()] out double CenterX, [Optional] [Out()] out double CenterY, [Optional] [Out()] out double RadiusX, [Optional] [Out()] out double RadiusY, [Optional] [Out()] out double Rotation);
        
        /// <summary>
        /// Only Rotation has a default. For example, SetCenterXYRadiusXYRotation(10, 20, 5, 3)
        /// sends Rotation 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetCenterXYRadiusXYRotation([In()] double CenterX, [In()] double CenterY, [In()] double RadiusX, [In()] double RadiusY, [Optional] [DefaultParameterValue(0d)] [In()] double Rotation);
        
        /// <summary>
        /// The returned transform is a COM interface; SetFromUnitCircleTransform below accepts the
        /// same type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogTransform2DLinear GetUnitCircleTransform();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetFromUnitCircleTransform([In()] [MarshalAs(UnmanagedType.Interface)] CogTransform2DLinear EllipseFromUnitCircle);
        
        /// <summary>
        /// CopyFlags defaults to cogCopyShapeAll here, as it also does for Copy, Map and
        /// EnclosingRectangle.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogEllipse MapLinear([In()] [MarshalAs(UnmanagedType.Interface)] CogTransform2DLinear Transform, [Optional] [DefaultParameterValue(CogCopyShapeConstants.cogCopyShapeAll)] [In()] CogCopyShapeConstants CopyFlags);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogEllipse Copy([Optional] [DefaultParameterValue(CogCopyShapeConstants.cogCopyShapeAll)] [In()] CogCopyShapeConstants CopyFlags);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLocalComputerName();
        
        /// <summary>
        /// Clone returns the base ICogObject interface, so callers must cast the result to reach
        /// ellipse members. Copy, above, returns CogEllipse directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogObject Clone();
        
        /// <summary>
        /// The result is marshaled as a raw IUnknown and surfaces as object; callers cast it to
        /// whatever interface they need.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object CreateObject([In()] [MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        
        /// <summary>
        /// Tag has no DispId and marshals as a VARIANT, so any value convertible to a VARIANT can
        /// be stored in it.
        /// </summary>
        object Tag {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;

            [param:In()]
            [param:MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// let_Tag is a separate put accessor for Tag with its own vtable slot; it must stay
        /// directly after the Tag property to keep the slot order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void let_Tag([In()] [MarshalAs(UnmanagedType.Struct)] object pVal);
        
        [DispId(0x100B011)]
        bool HasChanged {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [param:In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// SuspendEventDelivery and ResumeAndFireEvent take and return nothing, so whatever they
        /// change lives inside the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SuspendEventDelivery();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResumeAndFireEvent();
        
        /// <summary>
        /// EventDeliverySuspended has only a getter and is typed int rather than bool.
        /// </summary>
        [DispId(0x1003007)]
        int EventDeliverySuspended {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// DistanceToPoint and DistanceFrom, further down, have the same shape, two doubles in and
        /// a double out, but occupy different slots and must not be merged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        double DistanceToPoint([In()] double X, [In()] double Y);
        
        /// <summary>
        /// Map takes the general ICogTransform2D and returns ICogShape, whereas MapLinear takes
        /// only a linear transform and returns CogEllipse.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogShape Map([In()] [MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [Optional] [DefaultParameterValue(CogCopyShapeConstants.cogCopyShapeAll)] [In()] CogCopyShapeConstants CopyFlags);
        
        /// <summary>
        /// Both scales default to 1.0, so FitToImage(image) equals FitToImage(image, 1, 1).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FitToImage([In()] [MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional] [DefaultParameterValue(1d)] [In()] double XScale, [Optional] [DefaultParameterValue(1d)] [In()] double YScale);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FitToBoundingBox([In()] [MarshalAs(UnmanagedType.Interface)] CogRectangle BoundingRectangle);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogRectangle EnclosingRectangle([Optional] [DefaultParameterValue(CogCopyShapeConstants.cogCopyShapeAll)] [In()] CogCopyShapeConstants CopyFlags);
        
        /// <summary>
        /// With no arguments the inside value is 255 and the outside value is 0; both parameters
        /// are bytes, so only 0 to 255 can be passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogRLEBuffer CreateRLE([Optional] [DefaultParameterValue((byte)255)] [In()] byte InsidePelValue, [Optional] [DefaultParameterValue((byte)0)] [In()] byte OutsidePelValue);
        
        /// <summary>
        /// GraphicRectangle depends on the map info passed in, so the same ellipse can yield
        /// different rectangles for different map infos.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogRectangle GraphicRectangle([In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogGraphic MapGraphic([In()] [MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Draw([In()] [MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);
        
        /// <summary>
        /// Unlike Copy, CopyBase has no default for CopyFlags, so callers must always supply it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogGraphic CopyBase([In()] CogCopyShapeConstants CopyFlags);
        
        [DispId(0x1011010)]
        bool Selected {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [param:In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(0x1011011)]
        CogColorConstants SelectedColor {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [param:In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(0x1011012)]
        CogGraphicLineStyleConstants SelectedLineStyle {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [param:In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(0x1011013)]
        int SelectedLineWidthInScreenPixels {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [param:In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(0x1011014)]
        CogColorConstants DragColor {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [param:In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(0x1011015)]
        CogGraphicLineStyleConstants DragLineStyle {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [param:In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(0x1011016)]
        int DragLineWidthInScreenPixels {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [param:In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// ComAliasName records that the type library names this type stdole.IPictureDisp; the
        /// value crosses as an interface pointer.
        /// </summary>
        [DispId(0x1011018)]
        [ComAliasName("stdole.IPictureDisp")]
        IPictureDisp MouseCursor {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [return: ComAliasName("stdole.IPictureDisp")]
            get;

            [param:In()]
            [param:MarshalAs(UnmanagedType.Interface)]
            [param:ComAliasName("stdole.IPictureDisp")]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// GraphicDOFEnableBase uses the general graphic enum, while GraphicDOFEnable above uses
        /// the ellipse-specific one; they are distinct properties with different DispIds.
        /// </summary>
        [DispId(0x10110AE)]
        CogGraphicDOFConstants GraphicDOFEnableBase {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [param:In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        double DistanceFrom([In()] double XLoc, [In()] double YLoc);
        
        /// <summary>
        /// DragAnimate takes the start and current points and an animation collection; DragStop,
        /// below, takes the start and end points and no collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DragAnimate([In()] double StartX, [In()] double StartY, [In()] double NowX, [In()] double NowY, [In()] bool PrimaryGraphic, [In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DragStop([In()] double StartX, [In()] double StartY, [In()] double EndX, [In()] double EndY, [In()] bool PrimaryGraphic, [In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ShowHandles([In()] bool On);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetHandleTarget([In()] double X, [In()] double Y);
        
        /// <summary>
        /// AdviseHighlighter passes the point twice, as shape coordinates in doubles and as screen
        /// coordinates in ints, together with the transform between them; UnadviseHighlighter takes
        /// no arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AdviseHighlighter([In()] double ShapeX, [In()] double ShapeY, [In()] int ScreenX, [In()] int ScreenY, [In()] [MarshalAs(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UnadviseHighlighter();
        
        /// <summary>
        /// Parent has both accessors, while Children below has only a getter, so children cannot be
        /// replaced through this interface.
        /// </summary>
        [DispId(0x1011019)]
        ICogGraphicParentChild Parent {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;

            [param:In()]
            [param:MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(0x101101A)]
        CogGraphicChildren Children {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// The returned transform depends on the map info passed in and comes back as an interface
        /// pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogTransform2D GetParentFromChildTransform([In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
    }
}
