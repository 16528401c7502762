/*
 * Declares a COM import interface through which managed code reads and writes a display control's
 * settings and calls its operations. The settings include pan, zoom, scroll bars, grids, colors
 * and mouse mode. The operations cover fitting, live display, color maps, bitmaps, coordinate
 * transforms and event suspension. No logic runs in managed code: every accessor and method is
 * marked InternalCall, so the runtime forwards each call to the COM object behind the reference.
 * Callers get the interface by casting a COM object, which makes the runtime query that object for
 * the GUID given on the interface.
 */
namespace Cognex.VisionPro.Interop
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using System.Security;
  using stdole;
  
  
  #pragma warning disable 1591

  /// <summary>
  /// No InterfaceType attribute is given, so the runtime treats this as a dual interface. The order
  /// of the members below therefore defines the vtable slots the COM object is called through.
  /// Inserting, removing or reordering members shifts every later slot and breaks calls, and each
  /// DispId must keep matching the component's own dispatch identifiers.
  /// SuppressUnmanagedCodeSecurity stops the runtime from checking for unmanaged code permission on
  /// each call.
  /// </summary>
  [ComImport()]
  [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
  [SuppressUnmanagedCodeSecurity()]
  [Guid("F3FF6CB6-6EF1-11D4-9751-0060089571FC")]
  public interface ICogDisplay_Disp : ICogDisplay
  {
    
    /// <summary>
    /// OLE_COLOR values travel as an unsigned 32-bit integer, and the alias only records the type
    /// library name without changing marshaling. A managed Color must be converted, for example
    /// with ColorTranslator.ToOle, and then cast to uint before it is assigned.
    /// </summary>
    [ComAliasName("stdole.OLE_COLOR")]
    [DispId(-501)]
    uint BackColor
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: ComAliasName("stdole.OLE_COLOR")]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In()]
      [param: ComAliasName("stdole.OLE_COLOR")]
      set;
    }
    
    /// <summary>
    /// The image is marshaled as an interface pointer in both directions, so the getter returns a
    /// wrapper around whatever pointer the control currently holds.
    /// </summary>
    [DispId(16859140)]
    Cognex.VisionPro.Interop.ICogImage Image
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.Interface)]
      set;
    }
    
    [DispId(16859141)]
    bool HorizontalScrollBar
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In()]
      set;
    }
    
    [DispId(16859142)]
    bool VerticalScrollBar
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In()]
      set;
    }
    
    [DispId(16859143)]
    bool PopupMenu
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In()]
      set;
    }
    
    /// <summary>
    /// PanX and PanY are plain doubles with no range enforced on the managed side. The read-only
    /// PanXMin, PanXMax, PanYMin and PanYMax further down report the limits the control itself
    /// exposes.
    /// </summary>
    [DispId(16859154)]
    double PanX
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In()]
      set;
    }
    
    [DispId(16859155)]
    double PanY
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In()]
      set;
    }
    
    [DispId(16859156)]
    double Zoom
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In()]
      set;
    }
    
    [DispId(16859168)]
    Cognex.VisionPro.Interop.CogDisplayScalingMethodConstants ScalingMethod
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In()]
      set;
    }
    
    [DispId(16859150)]
    bool DrawingEnabled
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In()]
      set;
    }
    
    [DispId(16859165)]
    Cognex.VisionPro.Interop.CogDisplayMouseModeConstants MouseMode
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In()]
      set;
    }
    
    /// <summary>
    /// IndexerName makes C# see this as an indexer while COM sees a parameterized property named
    /// MouseCursor. Managed code therefore writes display[cursorConstant] = picture to assign a
    /// picture for each cursor constant.
    /// </summary>
    [IndexerName("MouseCursor")]
    [DispId(16859198)]
    [ComAliasName("stdole.IPictureDisp")]
    stdole.IPictureDisp this[Cognex.VisionPro.Interop.CogDisplayMouseCursorConstants Cursor]
    {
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
    /// Only a getter is declared, so this state can be read here, and assigning it does not
    /// compile.
    /// </summary>
    [DispId(16859178)]
    bool LiveDisplayRunning
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }
    
    /// <summary>
    /// Optional with DefaultParameterValue(false) lets C# callers write Fit() and have false sent
    /// for GraphicsToo.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Fit([In()] [Optional()] [DefaultParameterValue(false)] bool GraphicsToo);
    
    /// <summary>
    /// AcqFifo is typed as object and marshaled as IDispatch, so the compiler checks nothing about
    /// it. Whatever is passed must be exposable to COM through IDispatch, or the marshaler fails
    /// the call at run time.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void StartLiveDisplay([In()] [MarshalAs(UnmanagedType.IDispatch)] object AcqFifo, [In()] [Optional()] [DefaultParameterValue(false)] bool Own);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void StopLiveDisplay();
    
    /// <summary>
    /// The anchor comes back through three out parameters. The Optional and default attributes only
    /// describe the type library entry, because C# still requires an out argument for each one.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetScreenPanAnchor([Optional()] [DefaultParameterValue(((double)(0)))] out double X, [Optional()] [DefaultParameterValue(((double)(0)))] out double Y, [Optional()] [DefaultParameterValue(Cognex.VisionPro.Interop.CogDisplayPanAnchorConstants.cogDisplayPanAnchorAbsolute)] out Cognex.VisionPro.Interop.CogDisplayPanAnchorConstants Method);
    
    /// <summary>
    /// All three values are supplied together in one call, mirroring the three out values of the
    /// getter above.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetScreenPanAnchor([In()] double X, [In()] double Y, [In()] Cognex.VisionPro.Interop.CogDisplayPanAnchorConstants Method);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetImagePanAnchor([Optional()] [DefaultParameterValue(((double)(0)))] out double X, [Optional()] [DefaultParameterValue(((double)(0)))] out double Y, [Optional()] [DefaultParameterValue(Cognex.VisionPro.Interop.CogDisplayPanAnchorConstants.cogDisplayPanAnchorAbsolute)] out Cognex.VisionPro.Interop.CogDisplayPanAnchorConstants Method);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetImagePanAnchor([In()] double X, [In()] double Y, [In()] Cognex.VisionPro.Interop.CogDisplayPanAnchorConstants Method);
    
    [DispId(16859187)]
    double PanXMin
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }
    
    [DispId(16859189)]
    double PanXMax
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }
    
    [DispId(16859190)]
    double PanYMin
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }
    
    [DispId(16859191)]
    double PanYMax
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }
    
    /// <summary>
    /// Strings cross as BSTRs, so the marshaler allocates and frees a native copy on each call.
    /// </summary>
    [DispId(16859174)]
    string RenderEngine
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [TypeLibFunc(((short)(64)))]
      [param: In()]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }
    
    /// <summary>
    /// The result is marshaled as IDispatch into a plain object, so its members can only be reached
    /// through dynamic or reflection calls.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [TypeLibFunc(((short)(64)))]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object QueryRenderCaps([In()] [MarshalAs(UnmanagedType.BStr)] string RenderCapability);
    
    /// <summary>
    /// Both space names are passed as BSTRs, and the argument order is destination space first,
    /// then source space.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    Cognex.VisionPro.Interop.ICogTransform2D GetTransform([In()] [MarshalAs(UnmanagedType.BStr)] string ToSpace, [In()] [MarshalAs(UnmanagedType.BStr)] string FromSpace);
    
    /// <summary>
    /// This property is read-only, but the getter returns a reference to a COM object, so callers
    /// can still change that object's own state through it.
    /// </summary>
    [DispId(16859258)]
    Cognex.VisionPro.Interop.CogCoordinateSpaceTree UserDisplayTree
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }
    
    [DispId(16859259)]
    Cognex.VisionPro.Interop.CogCoordinateSpaceTree UserPixelTree
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }
    
    [DispId(16859183)]
    bool GridEnabled
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In()]
      set;
    }
    
    [ComAliasName("stdole.OLE_COLOR")]
    [DispId(16859181)]
    uint GridColor
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: ComAliasName("stdole.OLE_COLOR")]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In()]
      [param: ComAliasName("stdole.OLE_COLOR")]
      set;
    }
    
    [DispId(16859184)]
    bool SubPixelGridEnabled
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In()]
      set;
    }
    
    [ComAliasName("stdole.OLE_COLOR")]
    [DispId(16859182)]
    uint SubPixelGridColor
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: ComAliasName("stdole.OLE_COLOR")]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In()]
      [param: ComAliasName("stdole.OLE_COLOR")]
      set;
    }
    
    [DispId(16859193)]
    Cognex.VisionPro.Interop.CogStaticGraphicsContainer StaticGraphics
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }
    
    [DispId(16859192)]
    Cognex.VisionPro.Interop.CogInteractiveGraphicsContainer InteractiveGraphics
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }
    
    [DispId(16859171)]
    int TouchDistance
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In()]
      set;
    }
    
    [DispId(16859196)]
    bool InteractiveGraphicTipsEnabled
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In()]
      set;
    }
    
    [DispId(16859172)]
    bool MultiSelectionEnabled
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In()]
      set;
    }
    
    [DispId(16859195)]
    Cognex.VisionPro.Interop.CogGraphicCollection LostAndFound
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }
    
    [DispId(16859214)]
    Cognex.VisionPro.Interop.CogGraphicInteractiveCollection Selection
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }
    
    [DispId(16859241)]
    Cognex.VisionPro.Interop.ICogGraphicInteractive AttentionGraphic
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }
    
    [DispId(16859267)]
    bool Enabled
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In()]
      set;
    }
    
    [DispId(16859268)]
    bool AutoFit
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In()]
      set;
    }
    
    [DispId(16859281)]
    bool AutoFitWithGraphics
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In()]
      set;
    }
    
    [DispId(16859282)]
    bool MaintainZoom
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In()]
      set;
    }
    
    /// <summary>
    /// SpecialName marks these as the accessors of a COM property that takes an argument. C# cannot
    /// declare such a named property, so callers call set_Image8GreyColorMap and
    /// get_Image8GreyColorMap directly as methods. GreyValue is a byte, so only entries 0 to 255
    /// can be addressed.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    void set_Image8GreyColorMap([In()] byte GreyValue, [In()] Cognex.VisionPro.Interop.CogColorConstants pColor);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    Cognex.VisionPro.Interop.CogColorConstants get_Image8GreyColorMap([In()] byte GreyValue);
    
    /// <summary>
    /// The array is passed by reference as a SAFEARRAY of VT_INT elements. The marshaler copies it
    /// to native memory and copies it back after the call, so the caller's variable may then refer
    /// to a new array.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    void set_Image16GreyColorMap([In()] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_INT)] ref int[] pVal);
    
    /// <summary>
    /// The returned SAFEARRAY is copied into a new managed array. Changing that array has no effect
    /// on the control unless it is passed back through the setter.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_INT)]
    int[] get_Image16GreyColorMap();
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ClearImage16GreyColorMap();
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    void set_Image16RangeColorMap([In()] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_INT)] ref int[] pVal);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_INT)]
    int[] get_Image16RangeColorMap();
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ClearImage16RangeColorMap();
    
    [DispId(16859285)]
    bool VisiblePixelMaskEnable
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In()]
      set;
    }
    
    [DispId(16859286)]
    [ComAliasName("stdole.OLE_COLOR")]
    uint VisiblePixelMaskColor
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: ComAliasName("stdole.OLE_COLOR")]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In()]
      [param: ComAliasName("stdole.OLE_COLOR")]
      set;
    }
    
    /// <summary>
    /// This map uses the same by-reference SAFEARRAY marshaling as the 16-bit maps above.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    void set_Image8GreyWholeColorMap([In()] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_INT)] ref int[] pVal);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_INT)]
    int[] get_Image8GreyWholeColorMap();
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ClearImage8GreyColorMap();
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [TypeLibFunc(((short)(64)))]
    [return: MarshalAs(UnmanagedType.Interface)]
    Cognex.VisionPro.Interop.CogGraphicMapInfo CreateMapInfo();
    
    /// <summary>
    /// Leaving ContentRect out makes C# pass null, and leaving BitmapSize out sends 0. What the
    /// control does with those values is decided on the COM side.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [return: ComAliasName("stdole.IPictureDisp")]
    stdole.IPictureDisp CreateContentBitmap([In()] Cognex.VisionPro.Interop.CogDisplayContentBitmapConstants Content, [In()] [Optional()] [MarshalAs(UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogRectangle ContentRect, [In()] [Optional()] [DefaultParameterValue(((int)(0)))] int BitmapSize);
    
    /// <summary>
    /// SuspendEventDelivery and ResumeAndFireEvent are separate calls. A caller that suspends must
    /// make sure the resume still runs, for example in a finally block, if code in between throws.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SuspendEventDelivery();
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ResumeAndFireEvent();
    
    /// <summary>
    /// The value is read-only and typed int, so compare it with zero rather than treating it as a
    /// bool.
    /// </summary>
    [DispId(16789511)]
    int EventDeliverySuspended
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetLocalComputerName();
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    Cognex.VisionPro.Interop.ICogObject Clone();
    
    /// <summary>
    /// The name goes as a BSTR, and the result comes back as a raw IUnknown wrapped in an object.
    /// It must be cast to the expected interface, which performs a QueryInterface and throws
    /// InvalidCastException if the object does not implement it.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IUnknown)]
    object CreateObject([In()] [MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
    
    /// <summary>
    /// Tag has no DispId and is marshaled as a VARIANT, so any value that converts to a VARIANT can
    /// be stored, such as a number, a string or a COM object.
    /// </summary>
    object Tag
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Struct)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.Struct)]
      set;
    }
    
    /// <summary>
    /// The let_ prefix with SpecialName is how type library import exposes a by-value property put
    /// alongside the by-reference put that backs the Tag setter. C# callers invoke let_Tag directly
    /// when a value assignment is needed.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    void let_Tag([In()] [MarshalAs(UnmanagedType.Struct)] object pVal);
  }
}
