/*
 * Declares COM dispatch interfaces that let .NET code drive existing VisionPro objects: a master
 * FIFO with its slave FIFOs, strobe delay, pulse duration and polarity, a sync model, and an
 * interactive rotate handle for affine rectangles. Each interface is ComImport with a fixed IID,
 * so the runtime wraps an existing COM object and forwards every call to it; no member has a
 * managed body. Each interface adds DispIds to the members it declares so late-bound IDispatch
 * callers reach them. Strings cross as BSTR and objects as interface pointers, and [In] parameters
 * are never copied back.
 */
namespace Cognex.VisionPro.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// The Guid is the IID that QueryInterface uses, so changing it makes the cast from the COM
    /// object fail with InvalidCastException. SuppressUnmanagedCodeSecurity skips the
    /// unmanaged-code permission stack walk that each call would otherwise trigger.
    /// </summary>
    [ComImport, TypeLibType((TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)), SuppressUnmanagedCodeSecurity, Guid("96C75172-66C3-448D-A84C-0224A423369A")]
    public interface ICogAcqSimultaneous_Disp : ICogAcqSimultaneous
    {
        /// <summary>
        /// InternalCall makes the runtime supply the body from the COM object rather than from IL.
        /// A caller that omits AutoPrepare passes true, and the returned FIFO arrives wrapped in a
        /// runtime callable wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogAcqFifo CreateSlaveAcqFifo([In] bool AutoPrepare = true);

        /// <summary>
        /// DispId is the dispatch identifier that late-bound callers use to look up the member, so
        /// it must match the type library's value and stay unique within this interface.
        /// </summary>
        [DispId(0x1001920)]
        ICogAcqFifo Master
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// With no MarshalAs, the return uses the default COM array marshaling, which converts a
        /// SAFEARRAY into a new managed array on every get. Callers should keep the result in a
        /// variable rather than read the property again inside a loop.
        /// </summary>
        [DispId(0x1001921)]
        ICogAcqFifo[] Slaves
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }

    /// <summary>
    /// Both accessors share one DispId and map to the COM property get and property put for the
    /// same value.
    /// </summary>
    [ComImport, SuppressUnmanagedCodeSecurity, TypeLibType((TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)), Guid("F7B5E51C-245C-4FEC-A457-AE275E01986A")]
    public interface ICogAcqStrobeDelay_Disp : ICogAcqStrobeDelay
    {
        [DispId(0x10010F2)]
        double StrobeDelay
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // [param: In] marks the assigned value as input only, so nothing is marshaled back
            // after the put.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
    }

    [ComImport, TypeLibType((TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)), SuppressUnmanagedCodeSecurity, Guid("F927DF3C-5411-4DF6-9CE3-585186A09BFE")]
    public interface ICogAcqStrobePulseDuration_Disp : ICogAcqStrobePulseDuration
    {
        /// <summary>
        /// The double passes by value with no managed range check. Any limit is applied by the COM
        /// object, and a failing HRESULT from the put surfaces as a COMException.
        /// </summary>
        [DispId(0x10018A1)]
        double StrobePulseDuration
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
    }

    [ComImport, Guid("BE05AF00-3A00-481F-BB13-CE6591926A92"), TypeLibType((TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)), SuppressUnmanagedCodeSecurity]
    public interface ICogAcqStrobe_Disp : ICogAcqStrobe
    {
        [DispId(0x10018A0)]
        bool StrobeEnabled
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Only a getter is declared, so assigning this property does not compile.
        /// </summary>
        [DispId(0x1001033)]
        bool StrobeEnabledSupported
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(0x10018A2)]
        bool StrobePulsePolarityHigh
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
    }

    [ComImport, Guid("04E860D4-8C59-4818-A3E2-262CF420041C"), TypeLibType((TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)), SuppressUnmanagedCodeSecurity]
    public interface ICogAcqSync_Disp : ICogAcqSync
    {
        /// <summary>
        /// The enum crosses as its underlying integer. A value cast from a number outside the
        /// enum's members passes through unchecked on the managed side.
        /// </summary>
        [DispId(0x1001860)]
        CogAcqSyncModelConstants SyncModel
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
    }

    /// <summary>
    /// Extends the interactive-handle interface and declares a full set of graphic members, each
    /// with its own DispId or hidden flag, for dispatch access to this handle.
    /// </summary>
    [ComImport, SuppressUnmanagedCodeSecurity, Guid("DA3FAFB4-D205-11D3-972E-0060089571FC"), TypeLibType((TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable))]
    public interface ICogAffRectRotateHandle_Disp : ICogGraphicInteractiveHandle
    {
        [DispId(0x1011009)]
        string SelectedSpaceName
        {
            // The marshaler copies the returned BSTR into a managed string and frees the BSTR.
            // Text set through the setter is converted to a new BSTR for the call.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(0x101100A)]
        bool Visible
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x101100B)]
        CogColorConstants Color
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x101100C)]
        CogGraphicLineStyleConstants LineStyle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x101100D)]
        int LineWidthInScreenPixels
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// FHidden hides these methods from type-library browsers, but managed code can still call
        /// them through this interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc((TypeLibFuncFlags.FHidden))]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogRectangle GraphicRectangle([In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc((TypeLibFuncFlags.FHidden))]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogGraphic MapGraphic([In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        [TypeLibFunc((TypeLibFuncFlags.FHidden)), MethodImpl(MethodImplOptions.InternalCall)]
        void Draw([In, MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);
        /// <summary>
        /// The result is typed as the general ICogGraphic, so a caller needing the concrete shape
        /// must cast it, and that cast performs another QueryInterface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogGraphic CopyBase([In] CogCopyShapeConstants CopyFlags);

        [DispId(0x101100F)]
        bool Interactive
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x1011017)]
        string TipText
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(0x1011010)]
        bool Selected
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x1011011)]
        CogColorConstants SelectedColor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x1011012)]
        CogGraphicLineStyleConstants SelectedLineStyle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x1011013)]
        int SelectedLineWidthInScreenPixels
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x1011014)]
        CogColorConstants DragColor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x1011015)]
        CogGraphicLineStyleConstants DragLineStyle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x1011016)]
        int DragLineWidthInScreenPixels
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// ComAliasName records that the type library declares this member as stdole.IPictureDisp.
        /// The cursor crosses as an interface pointer, so getter and setter share the COM picture
        /// object rather than copying it.
        /// </summary>
        [ComAliasName("stdole.IPictureDisp"), DispId(0x1011018)]
        stdole.IPictureDisp MouseCursor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IPictureDisp")]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IPictureDisp")]
            set;
        }

        [DispId(0x10110AE)]
        CogGraphicDOFConstants GraphicDOFEnableBase
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [TypeLibFunc((TypeLibFuncFlags.FHidden)), MethodImpl(MethodImplOptions.InternalCall)]
        double DistanceFrom([In] double XLoc, [In] double YLoc);
        /// <summary>
        /// The point arguments are plain doubles passed by value. Animation is passed as an
        /// interface pointer, so any changes the COM side makes to that collection are visible to
        /// the caller without copy-back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc((TypeLibFuncFlags.FHidden))]
        void DragAnimate([In] double StartX, [In] double StartY, [In] double NowX, [In] double NowY, [In] bool PrimaryGraphic, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);
        [TypeLibFunc((TypeLibFuncFlags.FHidden)), MethodImpl(MethodImplOptions.InternalCall)]
        void DragStop([In] double StartX, [In] double StartY, [In] double EndX, [In] double EndY, [In] bool PrimaryGraphic, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        [TypeLibFunc((TypeLibFuncFlags.FHidden)), MethodImpl(MethodImplOptions.InternalCall)]
        void ShowHandles([In] bool On);
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc((TypeLibFuncFlags.FHidden))]
        void SetHandleTarget([In] double X, [In] double Y);
        /// <summary>
        /// Shape coordinates are doubles while screen coordinates are ints, so a caller converting
        /// from floating-point screen positions must round before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc((TypeLibFuncFlags.FHidden))]
        void AdviseHighlighter([In] double ShapeX, [In] double ShapeY, [In] int ScreenX, [In] int ScreenY, [MarshalAs(UnmanagedType.Interface), In] ICogTransform2D ScreenFromShape);
        [TypeLibFunc((TypeLibFuncFlags.FHidden)), MethodImpl(MethodImplOptions.InternalCall)]
        void UnadviseHighlighter();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetLockAndVisible([In] bool Lock, [In] bool Visible);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResumeAndFireEvent();

        /// <summary>
        /// Exposed as an int rather than a bool, so callers should compare it as a number instead
        /// of treating it as a flag.
        /// </summary>
        [DispId(0x1003007)]
        int EventDeliverySuspended
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
