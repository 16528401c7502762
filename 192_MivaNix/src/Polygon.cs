// Managed wrapper over the native Polygon of the vision library: every member forwards to
// MivaNix.Core.ffi.dll through its handle, as the neighbour wrappers do (see MivaNix.Circle).
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt.Interop;

namespace MivaNix
{
  /// <summary>
  /// Managed wrapper over one native Polygon.
  /// </summary>
  public sealed class Polygon : GraphicInteractiveBase, IRegion, IShape, IGraphicHighlight, Cognex.Rbbt.IObject
  {
    private InteropHandle _interopHandle;

    public override Cognex.Rbbt.Interop.IInteropHandle Handle { get { return _interopHandle; } }

    public Polygon()
    {
      // The status is checked before the handle is wrapped, so no wrapper holds an invalid handle.
      InstanceData _result = InteropSupport.MivaNix_Polygon_Construct_(out InstanceData result);
      _result.ThrowIfError();
      _interopHandle = new InteropHandle(result);
    }
    /// <summary>
    /// Wraps a native object that already exists; no new native object is constructed.
    /// </summary>
    internal Polygon(InteropHandle handle)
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
    public event EventHandler<BulkChangedEventArgs> BulkChanged
    {
      add
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        // Each event kind on a handle has its own subscriber id; add and remove pass the same one.
        EventManager.Subscribe<BulkChangedEventArgs, InteropSupport.BulkChangedEvent>(Handle, 3L, value);
      }
      remove
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        EventManager.Unsubscribe(Handle, 3L, value);
      }
    }
    public event EventHandler<VertexAddedEventArgs> VertexAdded
    {
      add
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        // Each event kind on a handle has its own subscriber id; add and remove pass the same one.
        EventManager.Subscribe<VertexAddedEventArgs, InteropSupport.VertexAddedEvent>(Handle, 4L, value);
      }
      remove
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        EventManager.Unsubscribe(Handle, 4L, value);
      }
    }
    public event EventHandler<VertexChangedEventArgs> VertexChanged
    {
      add
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        // Each event kind on a handle has its own subscriber id; add and remove pass the same one.
        EventManager.Subscribe<VertexChangedEventArgs, InteropSupport.VertexChangedEvent>(Handle, 5L, value);
      }
      remove
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        EventManager.Unsubscribe(Handle, 5L, value);
      }
    }
    public event EventHandler<VertexRemovedEventArgs> VertexRemoved
    {
      add
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        // Each event kind on a handle has its own subscriber id; add and remove pass the same one.
        EventManager.Subscribe<VertexRemovedEventArgs, InteropSupport.VertexRemovedEvent>(Handle, 6L, value);
      }
      remove
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        EventManager.Unsubscribe(Handle, 6L, value);
      }
    }
    public override GraphicChildren Children
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_Polygon_Get_Children(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out InstanceData result);
        _result.ThrowIfError();
        return global::Cognex.Rbbt.Interop.Conversion.GetObject<GraphicChildren>(result);
      }
    }
    public override Color32 Color
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_Polygon_Get_Color(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out Color32 result);
        _result.ThrowIfError();
        return result;
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Polygon_Set_Color(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public override Color32 FillColor
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_Polygon_Get_FillColor(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out Color32 result);
        _result.ThrowIfError();
        return result;
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Polygon_Set_FillColor(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public override Color32 DragColor
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_Polygon_Get_DragColor(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out Color32 result);
        _result.ThrowIfError();
        return result;
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Polygon_Set_DragColor(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public override GraphicLineStyleConstants DragLineStyle
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_Polygon_Get_DragLineStyle(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out GraphicLineStyleConstants result);
        _result.ThrowIfError();
        return result;
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Polygon_Set_DragLineStyle(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public override int DragLineWidthInScreenPixels
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_Polygon_Get_DragLineWidthInScreenPixels(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out int result);
        _result.ThrowIfError();
        return result;
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Polygon_Set_DragLineWidthInScreenPixels(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public override GraphicDOFConstants GraphicDOFEnableBase
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_Polygon_Get_GraphicDOFEnableBase(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out GraphicDOFConstants result);
        _result.ThrowIfError();
        return result;
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Polygon_Set_GraphicDOFEnableBase(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public override bool Interactive
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_Polygon_Get_Interactive(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out bool result);
        _result.ThrowIfError();
        return result;
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Polygon_Set_Interactive(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public override GraphicLineStyleConstants LineStyle
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_Polygon_Get_LineStyle(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out GraphicLineStyleConstants result);
        _result.ThrowIfError();
        return result;
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Polygon_Set_LineStyle(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public override int LineWidthInScreenPixels
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_Polygon_Get_LineWidthInScreenPixels(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out int result);
        _result.ThrowIfError();
        return result;
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Polygon_Set_LineWidthInScreenPixels(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public override StandardCursorConstants MouseCursor
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_Polygon_Get_MouseCursor(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out StandardCursorConstants result);
        _result.ThrowIfError();
        return result;
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Polygon_Set_MouseCursor(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public override IGraphicParentChild Parent
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_Polygon_Get_Parent(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out InstanceData result);
        _result.ThrowIfError();
        return global::Cognex.Rbbt.Interop.Conversion.GetObject<IGraphicParentChild>(result);
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Polygon_Set_Parent(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), global::Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
      }
    }
    public override bool Selected
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_Polygon_Get_Selected(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out bool result);
        _result.ThrowIfError();
        return result;
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Polygon_Set_Selected(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public override Color32 SelectedColor
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_Polygon_Get_SelectedColor(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out Color32 result);
        _result.ThrowIfError();
        return result;
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Polygon_Set_SelectedColor(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public override GraphicLineStyleConstants SelectedLineStyle
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_Polygon_Get_SelectedLineStyle(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out GraphicLineStyleConstants result);
        _result.ThrowIfError();
        return result;
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Polygon_Set_SelectedLineStyle(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public override int SelectedLineWidthInScreenPixels
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_Polygon_Get_SelectedLineWidthInScreenPixels(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out int result);
        _result.ThrowIfError();
        return result;
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Polygon_Set_SelectedLineWidthInScreenPixels(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public override string TipText
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_Polygon_Get_TipText(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out IntPtr result);
        _result.ThrowIfError();
        return global::Cognex.Rbbt.Interop.Conversion.GetString(result);
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Polygon_Set_TipText(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public override bool Visible
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_Polygon_Get_Visible(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out bool result);
        _result.ThrowIfError();
        return result;
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Polygon_Set_Visible(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public override string SelectedSpaceName
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_Polygon_Get_SelectedSpaceName(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out IntPtr result);
        _result.ThrowIfError();
        return global::Cognex.Rbbt.Interop.Conversion.GetString(result);
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Polygon_Set_SelectedSpaceName(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public override IGraphic CopyBase(CopyShapeConstants copyFlags)
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InstanceData _result = InteropSupport.MivaNix_Polygon_CopyBase_0_MivaNix_CopyShapeConstants(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), copyFlags, out InstanceData result);
      _result.ThrowIfError();
      return global::Cognex.Rbbt.Interop.Conversion.GetObject<IGraphic>(result);
    }
    public override ITransform2D GetParentFromChildTransform()
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InstanceData _result = InteropSupport.MivaNix_Polygon_GetParentFromChildTransform_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out InstanceData result);
      _result.ThrowIfError();
      return global::Cognex.Rbbt.Interop.Conversion.GetObject<ITransform2D>(result);
    }
    public override int ChangedEventSuspended
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_Polygon_Get_ChangedEventSuspended(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out int result);
        _result.ThrowIfError();
        return result;
      }
    }
    public override void ResumeAndRaiseChangedEvent()
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Polygon_ResumeAndRaiseChangedEvent_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
    }
    public override void SuspendChangedEvent()
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Polygon_SuspendChangedEvent_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
    }
    public void HighlightRequest()
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Polygon_HighlightRequest_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
    }
    public void HighlightRelinquish()
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Polygon_HighlightRelinquish_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
    }
    public int NumVertices
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_Polygon_Get_NumVertices(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out int result);
        _result.ThrowIfError();
        return result;
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Polygon_Set_NumVertices(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public int HighlightIndex
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_Polygon_Get_HighlightIndex(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out int result);
        _result.ThrowIfError();
        return result;
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Polygon_Set_HighlightIndex(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public PolygonDOFConstants GraphicDOFEnable
    {
      get
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InstanceData _result = InteropSupport.MivaNix_Polygon_Get_GraphicDOFEnable(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out PolygonDOFConstants result);
        _result.ThrowIfError();
        return result;
      }
      set
      {
        if (Handle == null) throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Polygon_Set_GraphicDOFEnable(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    public void AddVertex(double x, double y, int index)
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Polygon_AddVertex_0_double_1_double_2_int32_t(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), x, y, index).ThrowIfError();
    }
    public void RemoveVertex(int index)
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Polygon_RemoveVertex_0_int32_t(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), index).ThrowIfError();
    }
    public void GetVertex(int index, out double x, out double y)
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Polygon_GetVertex_0_int32_t_1_double_ref__2_double_ref_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, out x, out y).ThrowIfError();
    }
    public double GetVertexX(int index)
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InstanceData _result = InteropSupport.MivaNix_Polygon_GetVertexX_0_int32_t(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, out double result);
      _result.ThrowIfError();
      return result;
    }
    public double GetVertexY(int index)
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InstanceData _result = InteropSupport.MivaNix_Polygon_GetVertexY_0_int32_t(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, out double result);
      _result.ThrowIfError();
      return result;
    }
    public void SetVertex(int index, double x, double y)
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Polygon_SetVertex_0_int32_t_1_double_2_double(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, x, y).ThrowIfError();
    }
    public void SetVertexX(int index, double x)
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Polygon_SetVertexX_0_int32_t_1_double(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, x).ThrowIfError();
    }
    public void SetVertexY(int index, double y)
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Polygon_SetVertexY_0_int32_t_1_double(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, y).ThrowIfError();
    }
    public int NearestVertex(double x, double y)
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InstanceData _result = InteropSupport.MivaNix_Polygon_NearestVertex_0_double_1_double(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), x, y, out int result);
      _result.ThrowIfError();
      return result;
    }
    public Vect2Collection GetVertices()
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InstanceData _result = InteropSupport.MivaNix_Polygon_GetVertices_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out InstanceData result);
      _result.ThrowIfError();
      return global::Cognex.Rbbt.Interop.Conversion.GetObject<Vect2Collection>(result);
    }
    public double DistanceToPoint(double x, double y)
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InstanceData _result = InteropSupport.MivaNix_Polygon_DistanceToPoint_0_double_1_double(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), x, y, out double result);
      _result.ThrowIfError();
      return result;
    }
    public Rectangle EnclosingRectangle(CopyShapeConstants copyFlags)
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InstanceData _result = InteropSupport.MivaNix_Polygon_EnclosingRectangle_0_MivaNix_CopyShapeConstants(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), copyFlags, out InstanceData result);
      _result.ThrowIfError();
      return global::Cognex.Rbbt.Interop.Conversion.GetObject<Rectangle>(result);
    }
    public void FitToBoundingBox(Rectangle boundingRectangle)
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Polygon_FitToBoundingBox_0_const_MivaNix_Rectangle_ref_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), global::Cognex.Rbbt.Interop.Conversion.ToHandle(boundingRectangle)).ThrowIfError();
    }
    public void FitToImage(IImage image, double xScale, double yScale)
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Polygon_FitToImage_0_const_MivaNix_IImage_ref__1_double_2_double(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), global::Cognex.Rbbt.Interop.Conversion.ToHandle(image), xScale, yScale).ThrowIfError();
    }
    public IShape Map(ITransform2D transform, CopyShapeConstants copyFlags)
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InstanceData _result = InteropSupport.MivaNix_Polygon_Map_0_const_MivaNix_ITransform2D_ref__1_MivaNix_CopyShapeConstants(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), global::Cognex.Rbbt.Interop.Conversion.ToHandle(transform), copyFlags, out InstanceData result);
      _result.ThrowIfError();
      return global::Cognex.Rbbt.Interop.Conversion.GetObject<IShape>(result);
    }
    public override global::MivaNix.Meta.TypeMeta GetTypeMeta()
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      InstanceData _result = InteropSupport.MivaNix_Polygon_GetTypeMeta_const_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out InstanceData result);
      _result.ThrowIfError();
      return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.Meta.TypeMeta>(result);
    }
    public override string ToString()
    {
      if (Handle == null) throw new ObjectDisposedException("Handle");
      // The text comes from the native object, so it reflects the native state at the time of the call.
      InstanceData _result = InteropSupport.MivaNix_Polygon_ToString_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out IntPtr result);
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
      if (!(obj is Polygon other)) return false;
      else return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
    }
    public static bool operator ==(Polygon a, Polygon b)
    {
      if ((object)a == null) return (object)b == null;
      else return a.Equals(b);
    }
    public static bool operator !=(Polygon a, Polygon b)
    {
      return !(a == b);
    }
    class InteropSupport
    {
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_Construct_(out InstanceData _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_Get_Children(IntPtr instance, out InstanceData _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_Get_Color(IntPtr instance, out Color32 _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_Set_Color(IntPtr instance, Color32 value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_Get_FillColor(IntPtr instance, out Color32 _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_Set_FillColor(IntPtr instance, Color32 value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_Get_DragColor(IntPtr instance, out Color32 _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_Set_DragColor(IntPtr instance, Color32 value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_Get_DragLineStyle(IntPtr instance, out GraphicLineStyleConstants _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_Set_DragLineStyle(IntPtr instance, GraphicLineStyleConstants value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_Get_DragLineWidthInScreenPixels(IntPtr instance, out int _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_Set_DragLineWidthInScreenPixels(IntPtr instance, int value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_Get_GraphicDOFEnableBase(IntPtr instance, out GraphicDOFConstants _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_Set_GraphicDOFEnableBase(IntPtr instance, GraphicDOFConstants value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_Get_Interactive(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_Set_Interactive(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_Get_LineStyle(IntPtr instance, out GraphicLineStyleConstants _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_Set_LineStyle(IntPtr instance, GraphicLineStyleConstants value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_Get_LineWidthInScreenPixels(IntPtr instance, out int _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_Set_LineWidthInScreenPixels(IntPtr instance, int value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_Get_MouseCursor(IntPtr instance, out StandardCursorConstants _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_Set_MouseCursor(IntPtr instance, StandardCursorConstants value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_Get_Parent(IntPtr instance, out InstanceData _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_Set_Parent(IntPtr instance, IntPtr value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_Get_Selected(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_Set_Selected(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_Get_SelectedColor(IntPtr instance, out Color32 _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_Set_SelectedColor(IntPtr instance, Color32 value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_Get_SelectedLineStyle(IntPtr instance, out GraphicLineStyleConstants _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_Set_SelectedLineStyle(IntPtr instance, GraphicLineStyleConstants value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_Get_SelectedLineWidthInScreenPixels(IntPtr instance, out int _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_Set_SelectedLineWidthInScreenPixels(IntPtr instance, int value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_Get_TipText(IntPtr instance, out IntPtr _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_Set_TipText(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_Get_Visible(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_Set_Visible(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_Get_SelectedSpaceName(IntPtr instance, out IntPtr _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_Set_SelectedSpaceName(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_CopyBase_0_MivaNix_CopyShapeConstants(IntPtr instance, CopyShapeConstants copyFlags, out InstanceData _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_GetParentFromChildTransform_(IntPtr instance, out InstanceData _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_Get_ChangedEventSuspended(IntPtr instance, out int _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_ResumeAndRaiseChangedEvent_(IntPtr instance);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_SuspendChangedEvent_(IntPtr instance);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_HighlightRequest_(IntPtr instance);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_HighlightRelinquish_(IntPtr instance);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_Get_NumVertices(IntPtr instance, out int _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_Set_NumVertices(IntPtr instance, int value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_Get_HighlightIndex(IntPtr instance, out int _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_Set_HighlightIndex(IntPtr instance, int value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_Get_GraphicDOFEnable(IntPtr instance, out PolygonDOFConstants _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_Set_GraphicDOFEnable(IntPtr instance, PolygonDOFConstants value);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_AddVertex_0_double_1_double_2_int32_t(IntPtr instance, double x, double y, int index);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_RemoveVertex_0_int32_t(IntPtr instance, int index);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_GetVertex_0_int32_t_1_double_ref__2_double_ref_(IntPtr instance, int index, out double x, out double y);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_GetVertexX_0_int32_t(IntPtr instance, int index, out double _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_GetVertexY_0_int32_t(IntPtr instance, int index, out double _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_SetVertex_0_int32_t_1_double_2_double(IntPtr instance, int index, double x, double y);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_SetVertexX_0_int32_t_1_double(IntPtr instance, int index, double x);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_SetVertexY_0_int32_t_1_double(IntPtr instance, int index, double y);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_NearestVertex_0_double_1_double(IntPtr instance, double x, double y, out int _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_GetVertices_(IntPtr instance, out InstanceData _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_DistanceToPoint_0_double_1_double(IntPtr instance, double x, double y, out double _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_EnclosingRectangle_0_MivaNix_CopyShapeConstants(IntPtr instance, CopyShapeConstants copyFlags, out InstanceData _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_FitToBoundingBox_0_const_MivaNix_Rectangle_ref_(IntPtr instance, IntPtr boundingRectangle);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_FitToImage_0_const_MivaNix_IImage_ref__1_double_2_double(IntPtr instance, IntPtr image, double xScale, double yScale);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_Map_0_const_MivaNix_ITransform2D_ref__1_MivaNix_CopyShapeConstants(IntPtr instance, IntPtr transform, CopyShapeConstants copyFlags, out InstanceData _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_ToString_(IntPtr instance, out IntPtr _OutResult_);
      public delegate void PolygonChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, PolygonChangedEventCallback callback, IntPtr releaseGCHandle);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);
      public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
      {
        private PolygonChangedEventCallback callback;
        public ChangedEvent()
        {
          // Kept in a field: the native side holds only a function pointer to this delegate.
          callback = (sender, arg0) => Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
        }
        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          InteropSupport.MivaNix_Polygon_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          InteropSupport.MivaNix_Polygon_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }
      public delegate void PolygonDraggingEventCallback(InstanceData sender, [Out] InstanceData arg0);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_DraggingEvent_Subscribe(IntPtr instance, long subscriberId, PolygonDraggingEventCallback callback, IntPtr releaseGCHandle);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_DraggingEvent_Unsubscribe(IntPtr instance, long subscriberId);
      public class DraggingEvent : InteropEventHandler<DraggingEventArgs>
      {
        private PolygonDraggingEventCallback callback;
        public DraggingEvent()
        {
          // Kept in a field: the native side holds only a function pointer to this delegate.
          callback = (sender, arg0) => Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<DraggingEventArgs>(arg0));
        }
        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          InteropSupport.MivaNix_Polygon_DraggingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          InteropSupport.MivaNix_Polygon_DraggingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }
      public delegate void PolygonDraggingStoppedEventCallback(InstanceData sender, [Out] InstanceData arg0);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_DraggingStoppedEvent_Subscribe(IntPtr instance, long subscriberId, PolygonDraggingStoppedEventCallback callback, IntPtr releaseGCHandle);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_DraggingStoppedEvent_Unsubscribe(IntPtr instance, long subscriberId);
      public class DraggingStoppedEvent : InteropEventHandler<DraggingEventArgs>
      {
        private PolygonDraggingStoppedEventCallback callback;
        public DraggingStoppedEvent()
        {
          // Kept in a field: the native side holds only a function pointer to this delegate.
          callback = (sender, arg0) => Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<DraggingEventArgs>(arg0));
        }
        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          InteropSupport.MivaNix_Polygon_DraggingStoppedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          InteropSupport.MivaNix_Polygon_DraggingStoppedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }
      public delegate void PolygonBulkChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_BulkChangedEvent_Subscribe(IntPtr instance, long subscriberId, PolygonBulkChangedEventCallback callback, IntPtr releaseGCHandle);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_BulkChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);
      public class BulkChangedEvent : InteropEventHandler<BulkChangedEventArgs>
      {
        private PolygonBulkChangedEventCallback callback;
        public BulkChangedEvent()
        {
          // Kept in a field: the native side holds only a function pointer to this delegate.
          callback = (sender, arg0) => Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<BulkChangedEventArgs>(arg0));
        }
        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          InteropSupport.MivaNix_Polygon_BulkChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          InteropSupport.MivaNix_Polygon_BulkChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }
      public delegate void PolygonVertexAddedEventCallback(InstanceData sender, [Out] InstanceData arg0);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_VertexAddedEvent_Subscribe(IntPtr instance, long subscriberId, PolygonVertexAddedEventCallback callback, IntPtr releaseGCHandle);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_VertexAddedEvent_Unsubscribe(IntPtr instance, long subscriberId);
      public class VertexAddedEvent : InteropEventHandler<VertexAddedEventArgs>
      {
        private PolygonVertexAddedEventCallback callback;
        public VertexAddedEvent()
        {
          // Kept in a field: the native side holds only a function pointer to this delegate.
          callback = (sender, arg0) => Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<VertexAddedEventArgs>(arg0));
        }
        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          InteropSupport.MivaNix_Polygon_VertexAddedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          InteropSupport.MivaNix_Polygon_VertexAddedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }
      public delegate void PolygonVertexChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_VertexChangedEvent_Subscribe(IntPtr instance, long subscriberId, PolygonVertexChangedEventCallback callback, IntPtr releaseGCHandle);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_VertexChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);
      public class VertexChangedEvent : InteropEventHandler<VertexChangedEventArgs>
      {
        private PolygonVertexChangedEventCallback callback;
        public VertexChangedEvent()
        {
          // Kept in a field: the native side holds only a function pointer to this delegate.
          callback = (sender, arg0) => Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<VertexChangedEventArgs>(arg0));
        }
        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          InteropSupport.MivaNix_Polygon_VertexChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          InteropSupport.MivaNix_Polygon_VertexChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }
      public delegate void PolygonVertexRemovedEventCallback(InstanceData sender, [Out] InstanceData arg0);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_VertexRemovedEvent_Subscribe(IntPtr instance, long subscriberId, PolygonVertexRemovedEventCallback callback, IntPtr releaseGCHandle);
      [DllImport("MivaNix.Core.ffi.dll", CallingConvention = CallingConvention.Cdecl)]
      public extern static InstanceData MivaNix_Polygon_VertexRemovedEvent_Unsubscribe(IntPtr instance, long subscriberId);
      public class VertexRemovedEvent : InteropEventHandler<VertexRemovedEventArgs>
      {
        private PolygonVertexRemovedEventCallback callback;
        public VertexRemovedEvent()
        {
          // Kept in a field: the native side holds only a function pointer to this delegate.
          callback = (sender, arg0) => Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<VertexRemovedEventArgs>(arg0));
        }
        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          InteropSupport.MivaNix_Polygon_VertexRemovedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          InteropSupport.MivaNix_Polygon_VertexRemovedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }
    }
  }
}
