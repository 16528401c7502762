// Managed wrapper over the native RectangleAffine of the vision library: every member forwards to
// MivaNix.Core.ffi.dll through its handle, as the neighbour wrappers do (see MivaNix.Circle).
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt.Interop;

namespace MivaNix
{
  /// <summary>
  /// Managed wrapper over one native RectangleAffine.
  /// </summary>
  public sealed class RectangleAffine : GraphicInteractiveBase, IRegion, IShape, Cognex.Rbbt.IObject
  {
    private InteropHandle _interopHandle;

    public override Cognex.Rbbt.Interop.IInteropHandle Handle { get { return _interopHandle; } }

    public RectangleAffine()
    {
      // The status is checked before the handle is wrapped, so no wrapper holds an invalid handle.
      InstanceData _result = InteropSupport.MivaNix_RectangleAffine_Construct_(out InstanceData result);
      _result.ThrowIfError();
      _interopHandle = new InteropHandle(result);
    }
    /// <summary>
    /// Wraps a native object that already exists; no new native object is constructed.
    /// </summary>
    internal RectangleAffine(InteropHandle handle)
    {
      _interopHandle = handle;
    }
    public override event EventHandler<ChangedEventArgs> Changed
    {
      add
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        // Each event kind on a handle has its own subscriber id; add and remove pass the same one.
        EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0L, value);
      }
      remove
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        EventManager.Unsubscribe(Handle, 0L, value);
      }
    }
    public override event EventHandler<DraggingEventArgs> Dragging
    {
      add
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        // Each event kind on a handle has its own subscriber id; add and remove pass the same one.
        EventManager.Subscribe<DraggingEventArgs, InteropSupport.DraggingEvent>(Handle, 1L, value);
      }
      remove
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        EventManager.Unsubscribe(Handle, 1L, value);
      }
    }
    public override event EventHandler<DraggingEventArgs> DraggingStopped
    {
      add
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        // Each event kind on a handle has its own subscriber id; add and remove pass the same one.
        EventManager.Subscribe<DraggingEventArgs, InteropSupport.DraggingStoppedEvent>(Handle, 2L, value);
      }
      remove
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        EventManager.Unsubscribe(Handle, 2L, value);
      }
    }
    public override GraphicChildren Children
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_RectangleAffine_Get_Children(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out InstanceData result);
        _result.ThrowIfError();
        return global::Cognex.Rbbt.Interop.Conversion.GetObject<GraphicChildren>(result);
      }
    }
    public override Color32 Color
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_RectangleAffine_Get_Color(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out Color32 result);
        _result.ThrowIfError();
        return result;
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_RectangleAffine_Set_Color(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public override Color32 FillColor
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_RectangleAffine_Get_FillColor(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out Color32 result);
        _result.ThrowIfError();
        return result;
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_RectangleAffine_Set_FillColor(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public override Color32 DragColor
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_RectangleAffine_Get_DragColor(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out Color32 result);
        _result.ThrowIfError();
        return result;
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_RectangleAffine_Set_DragColor(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public override GraphicLineStyleConstants DragLineStyle
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_RectangleAffine_Get_DragLineStyle(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out GraphicLineStyleConstants result);
        _result.ThrowIfError();
        return result;
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_RectangleAffine_Set_DragLineStyle(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public override int DragLineWidthInScreenPixels
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_RectangleAffine_Get_DragLineWidthInScreenPixels(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out int result);
        _result.ThrowIfError();
        return result;
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_RectangleAffine_Set_DragLineWidthInScreenPixels(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public override GraphicDOFConstants GraphicDOFEnableBase
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_RectangleAffine_Get_GraphicDOFEnableBase(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out GraphicDOFConstants result);
        _result.ThrowIfError();
        return result;
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_RectangleAffine_Set_GraphicDOFEnableBase(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public override bool Interactive
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_RectangleAffine_Get_Interactive(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out bool result);
        _result.ThrowIfError();
        return result;
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_RectangleAffine_Set_Interactive(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public override GraphicLineStyleConstants LineStyle
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_RectangleAffine_Get_LineStyle(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out GraphicLineStyleConstants result);
        _result.ThrowIfError();
        return result;
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_RectangleAffine_Set_LineStyle(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public override int LineWidthInScreenPixels
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_RectangleAffine_Get_LineWidthInScreenPixels(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out int result);
        _result.ThrowIfError();
        return result;
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_RectangleAffine_Set_LineWidthInScreenPixels(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public override StandardCursorConstants MouseCursor
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_RectangleAffine_Get_MouseCursor(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out StandardCursorConstants result);
        _result.ThrowIfError();
        return result;
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_RectangleAffine_Set_MouseCursor(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public override IGraphicParentChild Parent
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_RectangleAffine_Get_Parent(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out InstanceData result);
        _result.ThrowIfError();
        return global::Cognex.Rbbt.Interop.Conversion.GetObject<IGraphicParentChild>(result);
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_RectangleAffine_Set_Parent(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), global::Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
      }
    }
    public override bool Selected
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_RectangleAffine_Get_Selected(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out bool result);
        _result.ThrowIfError();
        return result;
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_RectangleAffine_Set_Selected(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public override Color32 SelectedColor
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_RectangleAffine_Get_SelectedColor(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out Color32 result);
        _result.ThrowIfError();
        return result;
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_RectangleAffine_Set_SelectedColor(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public override GraphicLineStyleConstants SelectedLineStyle
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_RectangleAffine_Get_SelectedLineStyle(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out GraphicLineStyleConstants result);
        _result.ThrowIfError();
        return result;
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_RectangleAffine_Set_SelectedLineStyle(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public override int SelectedLineWidthInScreenPixels
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_RectangleAffine_Get_SelectedLineWidthInScreenPixels(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out int result);
        _result.ThrowIfError();
        return result;
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_RectangleAffine_Set_SelectedLineWidthInScreenPixels(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public override string TipText
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_RectangleAffine_Get_TipText(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out IntPtr result);
        _result.ThrowIfError();
        return global::Cognex.Rbbt.Interop.Conversion.GetString(result);
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_RectangleAffine_Set_TipText(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public override bool Visible
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_RectangleAffine_Get_Visible(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out bool result);
        _result.ThrowIfError();
        return result;
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_RectangleAffine_Set_Visible(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public override string SelectedSpaceName
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_RectangleAffine_Get_SelectedSpaceName(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out IntPtr result);
        _result.ThrowIfError();
        return global::Cognex.Rbbt.Interop.Conversion.GetString(result);
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_RectangleAffine_Set_SelectedSpaceName(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public override IGraphic CopyBase(CopyShapeConstants copyFlags)
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InstanceData _result = InteropSupport.MivaNix_RectangleAffine_CopyBase_0_MivaNix_CopyShapeConstants(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), copyFlags, out InstanceData result);
      _result.ThrowIfError();
      return global::Cognex.Rbbt.Interop.Conversion.GetObject<IGraphic>(result);
    }
    public override ITransform2D GetParentFromChildTransform()
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InstanceData _result = InteropSupport.MivaNix_RectangleAffine_GetParentFromChildTransform_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out InstanceData result);
      _result.ThrowIfError();
      return global::Cognex.Rbbt.Interop.Conversion.GetObject<ITransform2D>(result);
    }
    public override int ChangedEventSuspended
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_RectangleAffine_Get_ChangedEventSuspended(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out int result);
        _result.ThrowIfError();
        return result;
      }
    }
    public override void ResumeAndRaiseChangedEvent()
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_RectangleAffine_ResumeAndRaiseChangedEvent_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
    }
    public override void SuspendChangedEvent()
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_RectangleAffine_SuspendChangedEvent_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
    }
    public double DistanceToPoint(double x, double y)
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InstanceData _result = InteropSupport.MivaNix_RectangleAffine_DistanceToPoint_0_double_1_double(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), x, y, out double result);
      _result.ThrowIfError();
      return result;
    }
    public Rectangle EnclosingRectangle(CopyShapeConstants copyFlags)
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InstanceData _result = InteropSupport.MivaNix_RectangleAffine_EnclosingRectangle_0_MivaNix_CopyShapeConstants(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), copyFlags, out InstanceData result);
      _result.ThrowIfError();
      return global::Cognex.Rbbt.Interop.Conversion.GetObject<Rectangle>(result);
    }
    public void FitToBoundingBox(Rectangle boundingRectangle)
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_RectangleAffine_FitToBoundingBox_0_const_MivaNix_Rectangle_ref_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), global::Cognex.Rbbt.Interop.Conversion.ToHandle(boundingRectangle)).ThrowIfError();
    }
    public void FitToImage(IImage image, double xScale, double yScale)
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_RectangleAffine_FitToImage_0_const_MivaNix_IImage_ref__1_double_2_double(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), global::Cognex.Rbbt.Interop.Conversion.ToHandle(image), xScale, yScale).ThrowIfError();
    }
    public IShape Map(ITransform2D transform, CopyShapeConstants copyFlags)
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InstanceData _result = InteropSupport.MivaNix_RectangleAffine_Map_0_const_MivaNix_ITransform2D_ref__1_MivaNix_CopyShapeConstants(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), global::Cognex.Rbbt.Interop.Conversion.ToHandle(transform), copyFlags, out InstanceData result);
      _result.ThrowIfError();
      return global::Cognex.Rbbt.Interop.Conversion.GetObject<IShape>(result);
    }
    public double CenterX
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_RectangleAffine_Get_CenterX(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out double result);
        _result.ThrowIfError();
        return result;
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_RectangleAffine_Set_CenterX(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public double CenterY
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_RectangleAffine_Get_CenterY(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out double result);
        _result.ThrowIfError();
        return result;
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_RectangleAffine_Set_CenterY(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public double CornerOriginX
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_RectangleAffine_Get_CornerOriginX(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out double result);
        _result.ThrowIfError();
        return result;
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_RectangleAffine_Set_CornerOriginX(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public double CornerOriginY
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_RectangleAffine_Get_CornerOriginY(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out double result);
        _result.ThrowIfError();
        return result;
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_RectangleAffine_Set_CornerOriginY(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public double CornerXX
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_RectangleAffine_Get_CornerXX(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out double result);
        _result.ThrowIfError();
        return result;
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_RectangleAffine_Set_CornerXX(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public double CornerXY
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_RectangleAffine_Get_CornerXY(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out double result);
        _result.ThrowIfError();
        return result;
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_RectangleAffine_Set_CornerXY(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public double CornerYX
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_RectangleAffine_Get_CornerYX(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out double result);
        _result.ThrowIfError();
        return result;
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_RectangleAffine_Set_CornerYX(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public double CornerYY
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_RectangleAffine_Get_CornerYY(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out double result);
        _result.ThrowIfError();
        return result;
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_RectangleAffine_Set_CornerYY(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public double Rotation
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_RectangleAffine_Get_Rotation(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out double result);
        _result.ThrowIfError();
        return result;
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_RectangleAffine_Set_Rotation(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public double SideXLength
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_RectangleAffine_Get_SideXLength(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out double result);
        _result.ThrowIfError();
        return result;
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_RectangleAffine_Set_SideXLength(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public double SideYLength
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_RectangleAffine_Get_SideYLength(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out double result);
        _result.ThrowIfError();
        return result;
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_RectangleAffine_Set_SideYLength(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public double Skew
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_RectangleAffine_Get_Skew(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out double result);
        _result.ThrowIfError();
        return result;
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_RectangleAffine_Set_Skew(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public RectangleAffineDOFConstants GraphicDOFEnable
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_RectangleAffine_Get_GraphicDOFEnable(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out RectangleAffineDOFConstants result);
        _result.ThrowIfError();
        return result;
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_RectangleAffine_Set_GraphicDOFEnable(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public void GetOriginLengthsRotationSkew(out double originX, out double originY, out double sideXLength, out double sideYLength, out double rotation, out double skew)
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_RectangleAffine_GetOriginLengthsRotationSkew_0_double_ref__1_double_ref__2_double_ref__3_double_ref__4_double_ref__5_double_ref_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out originX, out originY, out sideXLength, out sideYLength, out rotation, out skew).ThrowIfError();
    }
    public void SetOriginLengthsRotationSkew(double originX, double originY, double sideXLength, double sideYLength, double rotation, double skew)
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_RectangleAffine_SetOriginLengthsRotationSkew_0_double_1_double_2_double_3_double_4_double_5_double(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), originX, originY, sideXLength, sideYLength, rotation, skew).ThrowIfError();
    }
    public void SetCenterLengthsRotationSkew(double centerX, double centerY, double sideXLength, double sideYLength, double rotation, double skew)
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_RectangleAffine_SetCenterLengthsRotationSkew_0_double_1_double_2_double_3_double_4_double_5_double(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), centerX, centerY, sideXLength, sideYLength, rotation, skew).ThrowIfError();
    }
    public void SetOriginCornerXCornerY(double originX, double originY, double cornerXX, double cornerXY, double cornerYX, double cornerYY)
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_RectangleAffine_SetOriginCornerXCornerY_0_double_1_double_2_double_3_double_4_double_5_double(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), originX, originY, cornerXX, cornerXY, cornerYX, cornerYY).ThrowIfError();
    }
    public void GetXYWidthHeight(out double x, out double y, out double width, out double height)
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_RectangleAffine_GetXYWidthHeight_0_double_ref__1_double_ref__2_double_ref__3_double_ref_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out x, out y, out width, out height).ThrowIfError();
    }
    public void SetXYWidthHeight(double x, double y, double width, double height)
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_RectangleAffine_SetXYWidthHeight_0_double_1_double_2_double_3_double(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), x, y, width, height).ThrowIfError();
    }
    public RectangleAffine Copy(CopyShapeConstants copyFlags)
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InstanceData _result = InteropSupport.MivaNix_RectangleAffine_Copy_0_MivaNix_CopyShapeConstants(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), copyFlags, out InstanceData result);
      _result.ThrowIfError();
      return global::Cognex.Rbbt.Interop.Conversion.GetObject<RectangleAffine>(result);
    }
    public RectangleAffine MapLinear(Transform2DLinear transform, CopyShapeConstants copyFlags)
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InstanceData _result = InteropSupport.MivaNix_RectangleAffine_MapLinear_0_const_MivaNix_Transform2DLinear_ref__1_MivaNix_CopyShapeConstants(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), global::Cognex.Rbbt.Interop.Conversion.ToHandle(transform), copyFlags, out InstanceData result);
      _result.ThrowIfError();
      return global::Cognex.Rbbt.Interop.Conversion.GetObject<RectangleAffine>(result);
    }
    public void SetFromRectangle(Rectangle rectangle)
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_RectangleAffine_SetFromRectangle_0_const_MivaNix_Rectangle_ref_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), global::Cognex.Rbbt.Interop.Conversion.ToHandle(rectangle)).ThrowIfError();
    }
    public override global::MivaNix.Meta.TypeMeta GetTypeMeta()
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InstanceData _result = InteropSupport.MivaNix_RectangleAffine_GetTypeMeta_const_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out InstanceData result);
      _result.ThrowIfError();
      return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.Meta.TypeMeta>(result);
    }
    public override string ToString()
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      // The text comes from the native object, so it reflects the native state at the time of the call.
      InstanceData _result = InteropSupport.MivaNix_RectangleAffine_ToString_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out IntPtr result);
      _result.ThrowIfError();
      return global::Cognex.Rbbt.Interop.Conversion.GetString(result);
    }
    public override int GetHashCode()
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      // Wrappers over the same native object hash alike: the hash is the native address.
      return Handle.Address.GetHashCode();
    }
    public override bool Equals(object obj)
    {
      if (!(obj is RectangleAffine other)) return false;
      else return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
    }
    public static bool operator ==(RectangleAffine a, RectangleAffine b)
    {
      if ((object)a == null) return (object)b == null;
      else return a.Equals(b);
    }
    public static bool operator !=(RectangleAffine a, RectangleAffine b)
    {
      return !(a == b);
    }
    class InteropSupport
    {
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Construct_(out InstanceData _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Get_Children(IntPtr instance, out InstanceData _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Get_Color(IntPtr instance, out Color32 _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Set_Color(IntPtr instance, Color32 value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Get_FillColor(IntPtr instance, out Color32 _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Set_FillColor(IntPtr instance, Color32 value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Get_DragColor(IntPtr instance, out Color32 _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Set_DragColor(IntPtr instance, Color32 value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Get_DragLineStyle(IntPtr instance, out GraphicLineStyleConstants _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Set_DragLineStyle(IntPtr instance, GraphicLineStyleConstants value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Get_DragLineWidthInScreenPixels(IntPtr instance, out int _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Set_DragLineWidthInScreenPixels(IntPtr instance, int value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Get_GraphicDOFEnableBase(IntPtr instance, out GraphicDOFConstants _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Set_GraphicDOFEnableBase(IntPtr instance, GraphicDOFConstants value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Get_Interactive(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Set_Interactive(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Get_LineStyle(IntPtr instance, out GraphicLineStyleConstants _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Set_LineStyle(IntPtr instance, GraphicLineStyleConstants value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Get_LineWidthInScreenPixels(IntPtr instance, out int _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Set_LineWidthInScreenPixels(IntPtr instance, int value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Get_MouseCursor(IntPtr instance, out StandardCursorConstants _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Set_MouseCursor(IntPtr instance, StandardCursorConstants value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Get_Parent(IntPtr instance, out InstanceData _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Set_Parent(IntPtr instance, IntPtr value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Get_Selected(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Set_Selected(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Get_SelectedColor(IntPtr instance, out Color32 _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Set_SelectedColor(IntPtr instance, Color32 value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Get_SelectedLineStyle(IntPtr instance, out GraphicLineStyleConstants _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Set_SelectedLineStyle(IntPtr instance, GraphicLineStyleConstants value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Get_SelectedLineWidthInScreenPixels(IntPtr instance, out int _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Set_SelectedLineWidthInScreenPixels(IntPtr instance, int value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Get_TipText(IntPtr instance, out IntPtr _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Set_TipText(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Get_Visible(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Set_Visible(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Get_SelectedSpaceName(IntPtr instance, out IntPtr _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Set_SelectedSpaceName(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_CopyBase_0_MivaNix_CopyShapeConstants(IntPtr instance, CopyShapeConstants copyFlags, out InstanceData _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_GetParentFromChildTransform_(IntPtr instance, out InstanceData _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Get_ChangedEventSuspended(IntPtr instance, out int _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_ResumeAndRaiseChangedEvent_(IntPtr instance);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_SuspendChangedEvent_(IntPtr instance);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_DistanceToPoint_0_double_1_double(IntPtr instance, double x, double y, out double _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_EnclosingRectangle_0_MivaNix_CopyShapeConstants(IntPtr instance, CopyShapeConstants copyFlags, out InstanceData _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_FitToBoundingBox_0_const_MivaNix_Rectangle_ref_(IntPtr instance, IntPtr boundingRectangle);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_FitToImage_0_const_MivaNix_IImage_ref__1_double_2_double(IntPtr instance, IntPtr image, double xScale, double yScale);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Map_0_const_MivaNix_ITransform2D_ref__1_MivaNix_CopyShapeConstants(IntPtr instance, IntPtr transform, CopyShapeConstants copyFlags, out InstanceData _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Get_CenterX(IntPtr instance, out double _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Set_CenterX(IntPtr instance, double value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Get_CenterY(IntPtr instance, out double _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Set_CenterY(IntPtr instance, double value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Get_CornerOriginX(IntPtr instance, out double _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Set_CornerOriginX(IntPtr instance, double value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Get_CornerOriginY(IntPtr instance, out double _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Set_CornerOriginY(IntPtr instance, double value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Get_CornerXX(IntPtr instance, out double _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Set_CornerXX(IntPtr instance, double value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Get_CornerXY(IntPtr instance, out double _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Set_CornerXY(IntPtr instance, double value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Get_CornerYX(IntPtr instance, out double _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Set_CornerYX(IntPtr instance, double value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Get_CornerYY(IntPtr instance, out double _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Set_CornerYY(IntPtr instance, double value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Get_Rotation(IntPtr instance, out double _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Set_Rotation(IntPtr instance, double value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Get_SideXLength(IntPtr instance, out double _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Set_SideXLength(IntPtr instance, double value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Get_SideYLength(IntPtr instance, out double _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Set_SideYLength(IntPtr instance, double value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Get_Skew(IntPtr instance, out double _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Set_Skew(IntPtr instance, double value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Get_GraphicDOFEnable(IntPtr instance, out RectangleAffineDOFConstants _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Set_GraphicDOFEnable(IntPtr instance, RectangleAffineDOFConstants value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_GetOriginLengthsRotationSkew_0_double_ref__1_double_ref__2_double_ref__3_double_ref__4_double_ref__5_double_ref_(IntPtr instance, out double originX, out double originY, out double sideXLength, out double sideYLength, out double rotation, out double skew);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_SetOriginLengthsRotationSkew_0_double_1_double_2_double_3_double_4_double_5_double(IntPtr instance, double originX, double originY, double sideXLength, double sideYLength, double rotation, double skew);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_SetCenterLengthsRotationSkew_0_double_1_double_2_double_3_double_4_double_5_double(IntPtr instance, double centerX, double centerY, double sideXLength, double sideYLength, double rotation, double skew);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_SetOriginCornerXCornerY_0_double_1_double_2_double_3_double_4_double_5_double(IntPtr instance, double originX, double originY, double cornerXX, double cornerXY, double cornerYX, double cornerYY);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_GetXYWidthHeight_0_double_ref__1_double_ref__2_double_ref__3_double_ref_(IntPtr instance, out double x, out double y, out double width, out double height);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_SetXYWidthHeight_0_double_1_double_2_double_3_double(IntPtr instance, double x, double y, double width, double height);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_Copy_0_MivaNix_CopyShapeConstants(IntPtr instance, CopyShapeConstants copyFlags, out InstanceData _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_MapLinear_0_const_MivaNix_Transform2DLinear_ref__1_MivaNix_CopyShapeConstants(IntPtr instance, IntPtr transform, CopyShapeConstants copyFlags, out InstanceData _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_SetFromRectangle_0_const_MivaNix_Rectangle_ref_(IntPtr instance, IntPtr rectangle);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_ToString_(IntPtr instance, out IntPtr _OutResult_);
      public delegate void RectangleAffineChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, RectangleAffineChangedEventCallback callback, IntPtr releaseGCHandle);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);
      public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
      {
        private RectangleAffineChangedEventCallback callback;
        public ChangedEvent()
        {
          // Kept in a field: the native side holds only a function pointer to this delegate.
          callback = (sender, arg0) => Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
        }
        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          InteropSupport.MivaNix_RectangleAffine_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          InteropSupport.MivaNix_RectangleAffine_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }
      public delegate void RectangleAffineDraggingEventCallback(InstanceData sender, [Out] InstanceData arg0);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_DraggingEvent_Subscribe(IntPtr instance, long subscriberId, RectangleAffineDraggingEventCallback callback, IntPtr releaseGCHandle);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_DraggingEvent_Unsubscribe(IntPtr instance, long subscriberId);
      public class DraggingEvent : InteropEventHandler<DraggingEventArgs>
      {
        private RectangleAffineDraggingEventCallback callback;
        public DraggingEvent()
        {
          // Kept in a field: the native side holds only a function pointer to this delegate.
          callback = (sender, arg0) => Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<DraggingEventArgs>(arg0));
        }
        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          InteropSupport.MivaNix_RectangleAffine_DraggingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          InteropSupport.MivaNix_RectangleAffine_DraggingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }
      public delegate void RectangleAffineDraggingStoppedEventCallback(InstanceData sender, [Out] InstanceData arg0);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_DraggingStoppedEvent_Subscribe(IntPtr instance, long subscriberId, RectangleAffineDraggingStoppedEventCallback callback, IntPtr releaseGCHandle);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_RectangleAffine_DraggingStoppedEvent_Unsubscribe(IntPtr instance, long subscriberId);
      public class DraggingStoppedEvent : InteropEventHandler<DraggingEventArgs>
      {
        private RectangleAffineDraggingStoppedEventCallback callback;
        public DraggingStoppedEvent()
        {
          // Kept in a field: the native side holds only a function pointer to this delegate.
          callback = (sender, arg0) => Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<DraggingEventArgs>(arg0));
        }
        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          InteropSupport.MivaNix_RectangleAffine_DraggingStoppedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          InteropSupport.MivaNix_RectangleAffine_DraggingStoppedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }
    }
  }
}
