/*
 * Declares a managed COM interface for a composite-shape subhandle. Its members, their order and
 * their DispIds match ICogCompositeShapeHandle_Disp, and only the interface Guid differs. Every
 * member is an InternalCall stub that the runtime forwards to the native object: strings cross as
 * BSTR, objects as interface pointers and bools as VARIANT_BOOL. Because the interface is dual by
 * default, the member order fixes the vtable slots and the DispIds serve late binding, so both
 * must match the native type library.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    
    /// <summary>
    /// A cast from a runtime-callable wrapper to this interface queries the object for this Guid
    /// and throws InvalidCastException if the object does not support it. The Guid is the only
    /// thing that tells this interface apart from the handle interface with the same members.
    /// </summary>
    [Guid("B2CB7AE5-1801-490C-8521-02534584A9DF")]
    [TypeLibType(((short)(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)))]
    [SuppressUnmanagedCodeSecurity()]
    [ComImport()]
    public interface ICogCompositeShapeSubhandle_Disp : ICogGraphicInteractiveHandle {
        /// <summary>
        /// This DispId is the one the handle interface uses for the same property. IDispatch
        /// callers reach the member by this number, not by its name.
        /// </summary>
        [DispId(16846857)]
        string SelectedSpaceName {
            // The native BSTR is converted into a managed string as the call returns.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The string travels into the object only, and the In attribute stops any marshalling
            // back.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }


        /// <summary>
        /// Default COM marshalling sends bool as a 16-bit VARIANT_BOOL, so true arrives as -1 and
        /// false as 0.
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
        /// The method is hidden from type-library browsers but stays callable. Its argument and
        /// result cross as interface pointers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(((short)(TypeLibFuncFlags.FHidden)))]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogRectangle GraphicRectangle(
            [In()]
            [MarshalAs(UnmanagedType.Interface)]
            CogGraphicMapInfo MapInfo);


        /// <summary>
        /// Transform and MapInfo are passed in declaration order as two interface pointers.
        /// Swapping the parameters would send each pointer to the wrong native parameter.
        /// </summary>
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
        /// The flags enum is marshalled as its underlying integer, with no MarshalAs needed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogGraphic CopyBase(
            [In()]
            CogCopyShapeConstants CopyFlags);


        /// <summary>
        /// The DispId is not the next number after the previous property's, and there is a gap at
        /// 16846862. Dispatch calls use only the number, so it must stay exactly as the type
        /// library gives it.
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
        /// The picture goes both ways as an interface pointer, and ComAliasName keeps the
        /// stdole.IPictureDisp type-library name.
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


        /// <summary>
        /// This DispId lies far from the neighbouring ones, which shows the DispIds cannot be
        /// inferred from position and must be copied as given.
        /// </summary>
        [DispId(16847022)]
        CogGraphicDOFConstants GraphicDOFEnableBase {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }


        /// <summary>
        /// The two doubles go in by value and the distance comes back as the COM return value. A
        /// failing HRESULT is raised as an exception instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(((short)(TypeLibFuncFlags.FHidden)))]
        double DistanceFrom(
            [In()]
            double XLoc, 
            [In()]
            double YLoc);


        /// <summary>
        /// Seven arguments in a fixed order: start point, current point, PrimaryGraphic, MapInfo
        /// and the Animation collection. The native method reads them by position.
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


        /// <summary>
        /// DragStop takes the same leading arguments as DragAnimate, with EndX and EndY in place of
        /// NowX and NowY, and has no Animation collection.
        /// </summary>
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
        /// ScreenX and ScreenY are ints, so double screen positions must be cast first, which
        /// truncates toward zero: 340.9 becomes 340.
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


        /// <summary>
        /// Takes no arguments, so nothing is marshalled and the call reaches the object directly
        /// through its vtable slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(((short)(TypeLibFuncFlags.FHidden)))]
        void UnadviseHighlighter();


        /// <summary>
        /// Lock and Visible are sent together as two VARIANT_BOOL arguments, in that order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetLockAndVisible(
            [In()]
            bool Lock, 
            [In()]
            bool Visible);


        [MethodImpl(MethodImplOptions.InternalCall)]
        void SuspendEventDelivery();


        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResumeAndFireEvent();


        /// <summary>
        /// This read-only property has a getter only, and its value is an int rather than a bool.
        /// </summary>
        [DispId(16789511)]
        int EventDeliverySuspended {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
