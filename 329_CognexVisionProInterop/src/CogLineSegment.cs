/*
 * Declares two COM interfaces that the runtime binds to an unmanaged graphics object: a hidden,
 * dispatchable interactive-handle interface with display, selection, drag, highlight and event
 * members, and a dual interface for line segment geometry. Each member is InternalCall with no
 * body, so every call goes through the COM object's interface pointer and no state is held on the
 * managed side. The runtime assigns vtable slots by declaration order, so members must not be
 * reordered, inserted or removed.
 */
using System;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;


namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// ComImport with the Guid below makes the runtime request this interface by that IID; if the
    /// GUID differs from the unmanaged type, casting an object to this interface fails with
    /// InvalidCastException.
    /// </summary>
    [ComImport]
    [SuppressUnmanagedCodeSecurity]
    [Guid("EABCBCE1-D776-11D3-9732-0060089571FC")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    public interface ICogLineSegSizeHandle_Disp : ICogGraphicInteractiveHandle
    {
        /// <summary>
        /// Late-bound IDispatch callers reach each member by its DispId, so these values must match
        /// the unmanaged type library exactly.
        /// </summary>
        [DispId(16846857)]
        string SelectedSpaceName
        {
            // BStr marshaling turns the managed string into a COM BSTR on set and back into a
            // managed string on get.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Bool values on a COM interface marshal by default as VARIANT_BOOL, where true is -1
        /// rather than 1.
        /// </summary>
        [DispId(16846858)]
        bool Visible
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(16846859)]
        CogColorConstants Color
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(16846860)]
        CogGraphicLineStyleConstants LineStyle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(16846861)]
        int LineWidthInScreenPixels
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// This method and the three after it carry no DispId and are hidden from type browsers;
        /// they are still bound by their vtable position, and MapInfo is passed as an interface
        /// pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogRectangle GraphicRectangle([In] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogGraphic MapGraphic([In] [MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void Draw([In] [MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);

        /// <summary>
        /// Unlike its neighbours, CopyBase is not marked hidden, and it returns the copy typed only
        /// as ICogGraphic, so callers must cast to reach line-segment members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogGraphic CopyBase([In] CogCopyShapeConstants CopyFlags);

        [DispId(16846863)]
        bool Interactive
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// TipText has a higher DispId than the Selected members that follow it, which shows that
        /// DispIds are independent of declaration order; the order here fixes vtable slots, the
        /// DispId fixes late-bound lookup.
        /// </summary>
        [DispId(16846871)]
        string TipText
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(16846864)]
        bool Selected
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(16846865)]
        CogColorConstants SelectedColor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(16846866)]
        CogGraphicLineStyleConstants SelectedLineStyle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(16846867)]
        int SelectedLineWidthInScreenPixels
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(16846868)]
        CogColorConstants DragColor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(16846869)]
        CogGraphicLineStyleConstants DragLineStyle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(16846870)]
        int DragLineWidthInScreenPixels
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// ComAliasName records that the type library declared this property as
        /// stdole.IPictureDisp, and the interface pointer is passed through unchanged.
        /// </summary>
        [ComAliasName("stdole.IPictureDisp")]
        [DispId(16846872)]
        stdole.IPictureDisp MouseCursor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [return: ComAliasName("stdole.IPictureDisp")]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            [param: ComAliasName("stdole.IPictureDisp")]
            set;
        }

        [DispId(16847022)]
        CogGraphicDOFConstants GraphicDOFEnableBase
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        double DistanceFrom([In] double XLoc, [In] double YLoc);

        /// <summary>
        /// Receives the drag's start and current positions in doubles, a primary-graphic flag, map
        /// info and a graphic collection; every interface argument is marshaled as a COM pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void DragAnimate([In] double StartX, [In] double StartY, [In] double NowX, [In] double NowY, [In] bool PrimaryGraphic, [In] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [In] [MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);

        /// <summary>
        /// Takes the same arguments as DragAnimate except that the current position becomes the end
        /// position and there is no collection parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void DragStop([In] double StartX, [In] double StartY, [In] double EndX, [In] double EndY, [In] bool PrimaryGraphic, [In] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void ShowHandles([In] bool On);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void SetHandleTarget([In] double X, [In] double Y);

        /// <summary>
        /// Mixes coordinate kinds: the shape position is passed as doubles, the screen position as
        /// ints, and ScreenFromShape is the transform between them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void AdviseHighlighter([In] double ShapeX, [In] double ShapeY, [In] int ScreenX, [In] int ScreenY, [In] [MarshalAs(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void UnadviseHighlighter();

        /// <summary>
        /// Sets both flags in one call instead of two separate property writes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetLockAndVisible([In] bool Lock, [In] bool Visible);

        /// <summary>
        /// Declared as a pair with ResumeAndFireEvent; neither has a DispId or a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SuspendEventDelivery();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResumeAndFireEvent();

        /// <summary>
        /// Read-only, because only a getter is declared, and returned as an int rather than a bool.
        /// </summary>
        [DispId(16789511)]
        int EventDeliverySuspended
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }

    /// <summary>
    /// FDual marks this interface as callable both through its vtable and through IDispatch, so the
    /// declaration order and the DispIds both have to match the unmanaged type.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [SuppressUnmanagedCodeSecurity]
    [Guid("952E4402-EA0B-45D3-94FD-E8B2AB5629CC")]
    public interface ICogLineSegment
    {
        /// <summary>
        /// The default values are compiled into each calling site, so changing them here affects
        /// callers only after they are recompiled; with no arguments the call passes weight 1, an
        /// undefined polarity and CopyShape true.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16879794)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogShapeModel MakeShapeModel([In] double Weight = 1d, [In] CogShapeModelPolarityConstants Polarity = CogShapeModelPolarityConstants.cogShapeModelPolarityUndefined, [In] bool CopyShape = true);

        /// <summary>
        /// Sets the segment from two endpoints; SetStartLengthRotation below describes the same
        /// segment through a start point, a length and a rotation.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16879731)]
        void SetStartEnd([In] double StartX, [In] double StartY, [In] double EndX, [In] double EndY);

        /// <summary>
        /// The Optional attribute records the parameters as optional in COM metadata, but each is
        /// still an out double that the unmanaged method fills in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16879732)]
        void GetStartEnd([Optional] out double StartX, [Optional] out double StartY, [Optional] out double EndX, [Optional] out double EndY);

        /// <summary>
        /// Rotation is passed straight through as a double; this declaration applies no unit
        /// conversion.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16879733)]
        void SetStartLengthRotation([In] double StartX, [In] double StartY, [In] double Length, [In] double Rotation);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16879734)]
        void GetStartLengthRotation([Optional] out double StartX, [Optional] out double StartY, [Optional] out double Length, [Optional] out double Rotation);

        /// <summary>
        /// Returns a new CogLine interface pointer; CopyFlags defaults to cogCopyShapeAll when the
        /// caller leaves it out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16880036)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogLine CreateLine([In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);

        /// <summary>
        /// Takes a linear transform as an interface pointer and returns a CogLineSegment, leaving
        /// the receiving segment's declared signature unchanged by the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16879798)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogLineSegment MapLinear([In] [MarshalAs(UnmanagedType.Interface)] CogTransform2DLinear Transform, [In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);

        /// <summary>
        /// Returns a CogLineSegment built with the given copy flags, which default to
        /// cogCopyShapeAll.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16879834)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogLineSegment Copy([In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
    }
}
