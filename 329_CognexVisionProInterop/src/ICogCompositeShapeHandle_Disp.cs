/*
 * Declares a managed view of a COM interface for a composite-shape handle graphic, so .NET code
 * can call the native object through stubs the runtime supplies for each InternalCall member. Its
 * properties set color, line style and width for the plain, selected and drag states, plus the
 * cursor and interactive settings. Its methods draw, map, measure distance, drag and suspend or
 * resume events. No InterfaceType is given, so the interface is dual: early-bound calls go through
 * vtable slots in declaration order, and late-bound calls go through the DispIds.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    
    /// <summary>
    /// The Guid is the interface ID the runtime hands to QueryInterface when a managed reference is
    /// cast to this interface; if it differs from the native ID, the cast throws
    /// InvalidCastException. FHidden keeps the interface out of type-library browsers, and
    /// FDispatchable marks it as callable through IDispatch.
    /// </summary>
    [Guid("47FA0255-EDFC-4C0D-9F48-31D597441CB2")]
    [TypeLibType(((short)(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)))]
    [SuppressUnmanagedCodeSecurity()]
    [ComImport()]
    public interface ICogCompositeShapeHandle_Disp : ICogGraphicInteractiveHandle {
        /// <summary>
        /// Late-bound callers reach this property by its DispId, so the number must equal the
        /// native type library's. Renaming the property does not change which native member is
        /// called.
        /// </summary>
        [DispId(16846857)]
        string SelectedSpaceName {
            // The returned BSTR is turned into a managed string on the way back, so callers never
            // see or free the BSTR.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // In makes the value flow one way only, from the caller to the object, so nothing is
            // marshalled back.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }


        /// <summary>
        /// Without MarshalAs, a bool in a COM interface crosses as VARIANT_BOOL: true goes over as
        /// -1 and false as 0.
        /// </summary>
        [DispId(16846858)]
        bool Visible {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }


        [DispId(16846859)]
        CogColorConstants Color {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }


        [DispId(16846860)]
        CogGraphicLineStyleConstants LineStyle {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }


        [DispId(16846861)]
        int LineWidthInScreenPixels {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }


        /// <summary>
        /// FHidden only hides this method from browsers, and managed code can still call it.
        /// MapInfo and the result cross as COM interface pointers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(((short)(TypeLibFuncFlags.FHidden)))]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogRectangle GraphicRectangle(
            [In()]
            [MarshalAs(UnmanagedType.Interface)]
            CogGraphicMapInfo MapInfo);


        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(((short)(TypeLibFuncFlags.FHidden)))]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogGraphic MapGraphic(
            [In()]
            [MarshalAs(UnmanagedType.Interface)]
            ICogTransform2D Transform,
            [In()]
            [MarshalAs(UnmanagedType.Interface)]
            CogGraphicMapInfo MapInfo);


        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(((short)(TypeLibFuncFlags.FHidden)))]
        void Draw(
            [In()]
            [MarshalAs(UnmanagedType.Interface)]
            CogRenderContext RenderContext);


        /// <summary>
        /// CopyBase has no FHidden, so browsers list it. The CopyFlags enum crosses as its
        /// underlying integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogGraphic CopyBase(
            [In()]
            CogCopyShapeConstants CopyFlags);


        /// <summary>
        /// DispIds do not follow declaration order: Interactive uses 16846863 and comes after the
        /// property at 16846861, yet the next property is at 16846871. Vtable calls depend on
        /// position and dispatch calls depend on the DispId, so moving a member breaks the first
        /// kind of caller and renumbering it breaks the second.
        /// </summary>
        [DispId(16846863)]
        bool Interactive {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }


        [DispId(16846871)]
        string TipText {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }


        [DispId(16846864)]
        bool Selected {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }


        [DispId(16846865)]
        CogColorConstants SelectedColor {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }


        [DispId(16846866)]
        CogGraphicLineStyleConstants SelectedLineStyle {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }


        [DispId(16846867)]
        int SelectedLineWidthInScreenPixels {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }


        [DispId(16846868)]
        CogColorConstants DragColor {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }


        [DispId(16846869)]
        CogGraphicLineStyleConstants DragLineStyle {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }


        [DispId(16846870)]
        int DragLineWidthInScreenPixels {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }


        /// <summary>
        /// ComAliasName records that the type library calls this type stdole.IPictureDisp. The
        /// picture crosses as an interface pointer in both directions.
        /// </summary>
        [DispId(16846872)]
        [ComAliasName("stdole.IPictureDisp")]
        stdole.IPictureDisp MouseCursor {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [return: ComAliasName("stdole.IPictureDisp")]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            [param: ComAliasName("stdole.IPictureDisp")]
            set;
        }


        [DispId(16847022)]
        CogGraphicDOFConstants GraphicDOFEnableBase {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }


        /// <summary>
        /// Both coordinates go in by value. The double comes back as the COM return value because a
        /// failing HRESULT is turned into an exception rather than returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(((short)(TypeLibFuncFlags.FHidden)))]
        double DistanceFrom(
            [In()]
            double XLoc, 
            [In()]
            double YLoc);


        /// <summary>
        /// DragAnimate and DragStop share the start point, PrimaryGraphic and MapInfo, and
        /// DragAnimate adds an Animation collection at the end. The native side reads the arguments
        /// by position, so their order must not change.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(((short)(TypeLibFuncFlags.FHidden)))]
        void DragAnimate(
            [In()]
            double StartX, 
            [In()]
            double StartY, 
            [In()]
            double NowX, 
            [In()]
            double NowY, 
            [In()]
            bool PrimaryGraphic, 
            [In()]
            [MarshalAs(UnmanagedType.Interface)]
            CogGraphicMapInfo MapInfo, 
            [In()]
            [MarshalAs(UnmanagedType.Interface)]
            CogGraphicCollection Animation);


        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(((short)(TypeLibFuncFlags.FHidden)))]
        void DragStop(
            [In()]
            double StartX, 
            [In()]
            double StartY, 
            [In()]
            double EndX, 
            [In()]
            double EndY, 
            [In()]
            bool PrimaryGraphic, 
            [In()]
            [MarshalAs(UnmanagedType.Interface)]
            CogGraphicMapInfo MapInfo);


        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(((short)(TypeLibFuncFlags.FHidden)))]
        void ShowHandles(
            [In()]
            bool On);


        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(((short)(TypeLibFuncFlags.FHidden)))]
        void SetHandleTarget(
            [In()]
            double X, 
            [In()]
            double Y);


        /// <summary>
        /// ShapeX and ShapeY are doubles but ScreenX and ScreenY are ints, so a caller with double
        /// screen positions must cast, which truncates toward zero: 12.7 becomes 12 and -0.5
        /// becomes 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(((short)(TypeLibFuncFlags.FHidden)))]
        void AdviseHighlighter(
            [In()]
            double ShapeX, 
            [In()]
            double ShapeY, 
            [In()]
            int ScreenX, 
            [In()]
            int ScreenY, 
            [In()]
            [MarshalAs(UnmanagedType.Interface)]
            ICogTransform2D ScreenFromShape);


        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(((short)(TypeLibFuncFlags.FHidden)))]
        void UnadviseHighlighter();


        /// <summary>
        /// Both flags cross in a single call as VARIANT_BOOL values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetLockAndVisible(
            [In()]
            bool Lock, 
            [In()]
            bool Visible);


        /// <summary>
        /// This method and ResumeAndFireEvent take no arguments and return nothing to managed code,
        /// so a native failure shows up only as a thrown exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SuspendEventDelivery();


        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResumeAndFireEvent();


        /// <summary>
        /// Only a getter is declared, so managed code can read this value but not set it. It is
        /// typed int, not bool.
        /// </summary>
        [DispId(16789511)]
        int EventDeliverySuspended {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
