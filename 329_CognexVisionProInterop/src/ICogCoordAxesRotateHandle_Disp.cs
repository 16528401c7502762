/*
 * Declares a COM-imported interface that gives managed code access to a native interactive graphic
 * handle. It exposes style properties for the normal, selected and drag states, along with
 * visibility, interactivity, tip text and cursor. Hidden methods cover bounding, mapping, drawing,
 * hit distance, drag feedback and highlighting. Every accessor and method is an InternalCall with
 * no managed body, so the runtime forwards each call to the COM object, which holds all the state.
 * The declarations impose no call order; any pairing rule belongs to the COM implementation.
 */
namespace Cognex.VisionPro.Interop
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using System.Security;
  
  /// <summary>
  /// ComImport means the runtime supplies no implementation. A COM object is cast to this type by
  /// querying for the Guid below, so that value must match the native interface identifier exactly.
  /// SuppressUnmanagedCodeSecurity drops the per-call stack walk for unmanaged code permission on
  /// .NET Framework.
  /// </summary>
  [ComImport]
  [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
  [SuppressUnmanagedCodeSecurity]
  [Guid("A2336047-D37F-11D3-972E-0060089571FC")]
  public interface ICogCoordAxesRotateHandle_Disp : ICogGraphicInteractiveHandle
  {
    
    /// <summary>
    /// With no InterfaceType attribute, the interface is treated as dual. Early-bound calls
    /// therefore go through vtable slots in declaration order, and reordering or inserting members
    /// shifts every later slot. The DispId serves late-bound IDispatch callers, and BStr marshaling
    /// converts the string to and from a COM BSTR on each get and set.
    /// </summary>
    [DispId(16846857)]
    string SelectedSpaceName {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }
    
    [DispId(16846858)]
    bool Visible {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [param: In]
      [MethodImpl(MethodImplOptions.InternalCall)]
      set;
    }
    
    /// <summary>
    /// Color, LineStyle and LineWidthInScreenPixels form the normal-state style. The Selected and
    /// Drag groups below repeat the same three types for their own states, with widths given as int
    /// pixel counts.
    /// </summary>
    [DispId(16846859)]
    CogColorConstants Color {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [param: In]
      [MethodImpl(MethodImplOptions.InternalCall)]
      set;
    }
    
    [DispId(16846860)]
    CogGraphicLineStyleConstants LineStyle {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [param: In]
      [MethodImpl(MethodImplOptions.InternalCall)]
      set;
    }
    
    [DispId(16846861)]
    int LineWidthInScreenPixels {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [param: In]
      [MethodImpl(MethodImplOptions.InternalCall)]
      set;
    }
    
    /// <summary>
    /// The members from here through CopyBase carry no DispId. FHidden keeps the hidden ones out of
    /// type library browsers. MarshalAs Interface passes each argument and result as a COM
    /// interface pointer.
    /// </summary>
    [TypeLibFunc(TypeLibFuncFlags.FHidden)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    CogRectangle GraphicRectangle([In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
    
    [TypeLibFunc(TypeLibFuncFlags.FHidden)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    ICogGraphic MapGraphic([In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
    
    [TypeLibFunc(TypeLibFuncFlags.FHidden)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Draw([In, MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    ICogGraphic CopyBase([In] CogCopyShapeConstants CopyFlags);
    
    [DispId(16846863)]
    bool Interactive {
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
    bool Selected {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [param: In]
      [MethodImpl(MethodImplOptions.InternalCall)]
      set;
    }
    
    [DispId(16846865)]
    CogColorConstants SelectedColor {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [param: In]
      [MethodImpl(MethodImplOptions.InternalCall)]
      set;
    }
    
    [DispId(16846866)]
    CogGraphicLineStyleConstants SelectedLineStyle {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [param: In]
      [MethodImpl(MethodImplOptions.InternalCall)]
      set;
    }
    
    [DispId(16846867)]
    int SelectedLineWidthInScreenPixels {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [param: In]
      [MethodImpl(MethodImplOptions.InternalCall)]
      set;
    }
    
    [DispId(16846868)]
    CogColorConstants DragColor {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [param: In]
      [MethodImpl(MethodImplOptions.InternalCall)]
      set;
    }
    
    [DispId(16846869)]
    CogGraphicLineStyleConstants DragLineStyle {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [param: In]
      [MethodImpl(MethodImplOptions.InternalCall)]
      set;
    }
    
    [DispId(16846870)]
    int DragLineWidthInScreenPixels {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [param: In]
      [MethodImpl(MethodImplOptions.InternalCall)]
      set;
    }
    
    /// <summary>
    /// ComAliasName records that the type library declared this member as stdole.IPictureDisp. The
    /// cursor object crosses the boundary as an interface pointer in both directions.
    /// </summary>
    [DispId(16846872)]
    [ComAliasName("stdole.IPictureDisp")]
    stdole.IPictureDisp MouseCursor {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      [return: ComAliasName("stdole.IPictureDisp")]
      get;
      [param: In]
      [param: MarshalAs(UnmanagedType.Interface)]
      [param: ComAliasName("stdole.IPictureDisp")]
      [MethodImpl(MethodImplOptions.InternalCall)]
      set;
    }
    
    [DispId(16847022)]
    CogGraphicDOFConstants GraphicDOFEnableBase {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [param: In]
      [MethodImpl(MethodImplOptions.InternalCall)]
      set;
    }
    
    [TypeLibFunc(TypeLibFuncFlags.FHidden)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double DistanceFrom([In] double XLoc, [In] double YLoc);
    
    /// <summary>
    /// DragAnimate takes the current point plus a CogGraphicCollection argument, while DragStop
    /// takes the end point and no collection. Both receive the same start point, PrimaryGraphic
    /// flag and map info.
    /// </summary>
    [TypeLibFunc(TypeLibFuncFlags.FHidden)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void DragAnimate([In] double StartX, [In] double StartY, [In] double NowX, [In] double NowY, [In] bool PrimaryGraphic, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);
    
    [TypeLibFunc(TypeLibFuncFlags.FHidden)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void DragStop([In] double StartX, [In] double StartY, [In] double EndX, [In] double EndY, [In] bool PrimaryGraphic, [In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
    
    [TypeLibFunc(TypeLibFuncFlags.FHidden)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ShowHandles([In] bool On);
    
    [TypeLibFunc(TypeLibFuncFlags.FHidden)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetHandleTarget([In] double X, [In] double Y);
    
    [TypeLibFunc(TypeLibFuncFlags.FHidden)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void AdviseHighlighter(
      [In] double ShapeX, 
      [In] double ShapeY, 
      [In] int ScreenX, 
      [In] int ScreenY, 
      [In, MarshalAs(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);
    
    [TypeLibFunc(TypeLibFuncFlags.FHidden)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void UnadviseHighlighter();
    
    /// <summary>
    /// SetLockAndVisible sets two flags in a single forwarded call instead of two separate property
    /// writes.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetLockAndVisible([In] bool Lock, [In] bool Visible);
    
    /// <summary>
    /// SuspendEventDelivery, ResumeAndFireEvent and EventDeliverySuspended are plain forwards. How
    /// suspension is counted or nested is decided by the COM object.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SuspendEventDelivery();
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ResumeAndFireEvent();
    
    /// <summary>
    /// Only a getter is declared, and the type is int rather than bool.
    /// </summary>
    [DispId(16789511)]
    int EventDeliverySuspended {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }
  }
}
