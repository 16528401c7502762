/*
 * Declares the COM interface for an interactive graphic. Its properties set visibility, color,
 * line style and pixel width for the normal, selected and drag states, along with tip text, cursor
 * and a degree-of-freedom setting. Its hidden methods handle drawing, mapping, copying, distance,
 * drag feedback, handles and highlighting. Every member is an InternalCall stub, so the runtime
 * marshals each call to the underlying COM object and returns its result without running managed
 * code. The interface extends ICogGraphicInteractive.
 */
namespace Cognex.VisionPro.Interop;

using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;
using global::System.Security;

/// <summary>
/// SuppressUnmanagedCodeSecurity skips the unmanaged-code permission stack walk under .NET
/// Framework code access security. FHidden only keeps the interface out of type-library browsers.
/// </summary>
[SuppressUnmanagedCodeSecurity]
[Guid("7FD78195-8CC2-48F1-BA9E-BDFFA5998AC4")]
[ComImport]
[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
public interface ICogGraphicInteractive_Disp : ICogGraphicInteractive
{
    /// <summary>
    /// DispIds serve late-bound IDispatch calls and must equal the type library's values. Strings
    /// cross as BSTRs, and the setter's [In] means nothing is copied back.
    /// </summary>
    [DispId(16846857)]
    string SelectedSpaceName
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
        [param: In]
        [param: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        set;
    }

    [DispId(16846858)]
    bool Visible
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
        [param: In]
        [MethodImpl(MethodImplOptions.InternalCall)]
        set;
    }

    [DispId(16846859)]
    CogColorConstants Color
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
        [param: In]
        [MethodImpl(MethodImplOptions.InternalCall)]
        set;
    }

    [DispId(16846860)]
    CogGraphicLineStyleConstants LineStyle
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
        [param: In]
        [MethodImpl(MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// The width is a plain int, and no range is enforced on the managed side; the same holds for
    /// the selected and drag widths below.
    /// </summary>
    [DispId(16846861)]
    int LineWidthInScreenPixels
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
        [param: In]
        [MethodImpl(MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// FHidden hides this method and the other flagged ones from browsers but leaves them callable.
    /// MapInfo goes over as an interface pointer, and the rectangle comes back wrapped as a managed
    /// reference.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [TypeLibFunc(TypeLibFuncFlags.FHidden)]
    CogRectangle GraphicRectangle([In][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [TypeLibFunc(TypeLibFuncFlags.FHidden)]
    ICogGraphic MapGraphic([In][MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [TypeLibFunc(TypeLibFuncFlags.FHidden)]
    void Draw([In][MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);

    /// <summary>
    /// Unlike the label's Copy, CopyBase gives CopyFlags no default, so every caller must pass one.
    /// The copy is returned typed only as the general ICogGraphic.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    ICogGraphic CopyBase([In] CogCopyShapeConstants CopyFlags);

    [DispId(16846863)]
    bool Interactive
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
        [param: In]
        [MethodImpl(MethodImplOptions.InternalCall)]
        set;
    }

    [DispId(16846871)]
    string TipText
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
        [param: In]
        [param: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        set;
    }

    [DispId(16846864)]
    bool Selected
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
        [param: In]
        [MethodImpl(MethodImplOptions.InternalCall)]
        set;
    }

    [DispId(16846865)]
    CogColorConstants SelectedColor
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
        [param: In]
        [MethodImpl(MethodImplOptions.InternalCall)]
        set;
    }

    [DispId(16846866)]
    CogGraphicLineStyleConstants SelectedLineStyle
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
        [param: In]
        [MethodImpl(MethodImplOptions.InternalCall)]
        set;
    }

    [DispId(16846867)]
    int SelectedLineWidthInScreenPixels
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
        [param: In]
        [MethodImpl(MethodImplOptions.InternalCall)]
        set;
    }

    [DispId(16846868)]
    CogColorConstants DragColor
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
        [param: In]
        [MethodImpl(MethodImplOptions.InternalCall)]
        set;
    }

    [DispId(16846869)]
    CogGraphicLineStyleConstants DragLineStyle
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
        [param: In]
        [MethodImpl(MethodImplOptions.InternalCall)]
        set;
    }

    [DispId(16846870)]
    int DragLineWidthInScreenPixels
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
        [param: In]
        [MethodImpl(MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// The cursor crosses as an IPictureDisp interface pointer in both directions. ComAliasName
    /// only records the type-library alias and does not change marshaling.
    /// </summary>
    [ComAliasName("stdole.IPictureDisp")]
    [DispId(16846872)]
    stdole.IPictureDisp MouseCursor
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        [return: ComAliasName("stdole.IPictureDisp")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
        [param: In]
        [param: MarshalAs(UnmanagedType.Interface)]
        [param: ComAliasName("stdole.IPictureDisp")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        set;
    }

    [DispId(16847022)]
    CogGraphicDOFConstants GraphicDOFEnableBase
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
        [param: In]
        [MethodImpl(MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// Takes one point as two doubles and returns a single double produced by the native object.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [TypeLibFunc(TypeLibFuncFlags.FHidden)]
    double DistanceFrom([In] double XLoc, [In] double YLoc);

    /// <summary>
    /// Receives the drag's start and current points, the PrimaryGraphic flag, map info and a
    /// graphic collection. DragStop below has the same shape but an end point and no collection.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [TypeLibFunc(TypeLibFuncFlags.FHidden)]
    void DragAnimate([In] double StartX, [In] double StartY, [In] double NowX, [In] double NowY, [In] bool PrimaryGraphic, [In][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [In][MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [TypeLibFunc(TypeLibFuncFlags.FHidden)]
    void DragStop([In] double StartX, [In] double StartY, [In] double EndX, [In] double EndY, [In] bool PrimaryGraphic, [In][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [TypeLibFunc(TypeLibFuncFlags.FHidden)]
    void ShowHandles([In] bool On);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [TypeLibFunc(TypeLibFuncFlags.FHidden)]
    void SetHandleTarget([In] double X, [In] double Y);

    /// <summary>
    /// Receives the point both as double shape coordinates and as int screen coordinates, together
    /// with the ScreenFromShape transform. UnadviseHighlighter takes no arguments.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [TypeLibFunc(TypeLibFuncFlags.FHidden)]
    void AdviseHighlighter([In] double ShapeX, [In] double ShapeY, [In] int ScreenX, [In] int ScreenY, [In][MarshalAs(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [TypeLibFunc(TypeLibFuncFlags.FHidden)]
    void UnadviseHighlighter();
}
