#pragma warning disable 108 // CS0108: member hides inherited member; missing new keyword
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;

namespace MivaNix
{
  /// <summary>
  /// Managed wrapper over one native line graphic. Every member forwards to the native library
  /// through its handle, and every native failure is raised by ThrowIfError as a managed exception.
  /// </summary>
  public sealed class Line : GraphicInteractiveBase, MivaNix.IShape, IDiamondGraphicShape
  {
    /// <summary>
    /// The only state this wrapper holds. Every member treats a null value as a disposed object and
    /// throws ObjectDisposedException before any native call, so a null handle never reaches the
    /// native side.
    /// </summary>
    private InteropHandle _interopHandle;

    /// <summary>
    /// Bit-flag constants, one bit per value, so they can be OR-ed together. For example, SfX | SfY
    /// is 0xC00000, and SfRotation is the next bit up at 0x1000000.
    /// </summary>
    public const long SfX = 0x400000L;
    public const long SfY = 0x800000L;
    public const long SfRotation = 0x1000000L;
    public const long SfAdornment = 0x2000000L;

    /// <summary>
    /// Exposes the same handle that Conversion.ToHandle(this) passes to every native call.
    /// GetHashCode also relies on it to identify the native object.
    /// </summary>
    public override IInteropHandle Handle { get { return _interopHandle; } }

    /// <summary>
    /// Default constructor
    /// </summary>
    public Line()
    {
      // The native constructor reports failure through the returned InstanceData, not by throwing.
      // ThrowIfError must run before the handle is wrapped, so no wrapper is built around an
      // invalid handle.
      InstanceData result, handle;
      result = InteropSupport.MivaNix_Line_Construct_(out handle);
      result.ThrowIfError();
      _interopHandle = new InteropHandle(handle);
    }

    /// <summary>
    /// Wraps a native object that already exists. It does not call the native constructor, so no
    /// second native object is created.
    /// </summary>
    internal Line(InteropHandle handle)
    {
      _interopHandle = handle;
    }

    /// <summary>
    /// Event slot 0 is reserved for Changed. The Subscribe and Unsubscribe calls must use the same
    /// slot number, or a handler cannot be removed.
    /// </summary>
    public override event EventHandler<ChangedEventArgs> Changed
    {
      add
      {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        // The second type argument chooses the nested handler class that registers a native
        // callback for this event kind.
        EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0,
          value);
      }
      remove
      {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
      }
    }

    /// <summary>
    /// Event slot 1 is used for Dragging. It shares DraggingEventArgs with DraggingStopped and is
    /// kept apart from it only by the slot number.
    /// </summary>
    public override event EventHandler<DraggingEventArgs> Dragging
    {
      add
      {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        // Dragging and DraggingStopped use the same argument type, so the handler class and slot
        // number are the only things that route each subscription to the correct native event.
        EventManager.Subscribe<DraggingEventArgs, InteropSupport.DraggingEvent>(Handle, 1,
          value);
      }
      remove
      {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        EventManager.Unsubscribe<DraggingEventArgs>(Handle, 1, value);
      }
    }

    /// <summary>
    /// Event slot 2 is used for DraggingStopped. It must stay distinct from slots 0 and 1.
    /// </summary>
    public override event EventHandler<DraggingEventArgs> DraggingStopped
    {
      add
      {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        // Passing slot 1 or DraggingEvent here by mistake would attach the handler to the wrong
        // native event.
        EventManager.Subscribe<DraggingEventArgs, InteropSupport.DraggingStoppedEvent>(Handle, 2,
          value);
      }
      remove
      {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        EventManager.Unsubscribe<DraggingEventArgs>(Handle, 2, value);
      }
    }

    #region Properties
    /// <summary>
    /// Enumerated type indicating whether the graphic shows either none, small or large adornments.
    /// Adornments make the linesegment easier to manipulate.
    /// </summary>
    public LineAdornmentConstants Adornment
    {
      get
      {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InstanceData result;
        LineAdornmentConstants value;
        result = InteropSupport.MivaNix_Line_Get_Adornment(Conversion.ToHandle(this), out value);
        result.ThrowIfError();
        return value;
      }
      set
      {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Line_Set_Adornment(Conversion.ToHandle(this), value).ThrowIfError();
      }
    }

    /// <summary>
    /// Enumerated type indicating which of the X, Y and Rotation degrees of freedom this
    /// graphic is permitted to manipulate when the user drags it interactively.
    /// </summary>
    /// <seealso cref="GraphicDOFEnableBase"/>
    public LineDOFConstants GraphicDOFEnable
    {
      get
      {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InstanceData result;
        LineDOFConstants value;
        result = InteropSupport.MivaNix_Line_Get_GraphicDOFEnable(Conversion.ToHandle(this), out value);
        result.ThrowIfError();
        return value;
      }
      set
      {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Line_Set_GraphicDOFEnable(Conversion.ToHandle(this), value).ThrowIfError();
      }
    }

    /// <summary>
    /// Gets/sets the rotation of the line segment's midpoint about the coordinate system's origin,
    /// measured in radians.
    /// </summary>
    public double Rotation
    {
      get
      {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InstanceData result;
        double value;
        result = InteropSupport.MivaNix_Line_Get_Rotation(Conversion.ToHandle(this), out value);
        result.ThrowIfError();
        return value;
      }
      set
      {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Line_Set_Rotation(Conversion.ToHandle(this), value).ThrowIfError();
      }
    }

    /// <summary>
    /// Gets/sets the x coordinate of the line midpoint.
    /// </summary>
    public double X
    {
      get
      {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InstanceData result;
        double value;
        result = InteropSupport.MivaNix_Line_Get_X(Conversion.ToHandle(this), out value);
        result.ThrowIfError();
        return value;
      }
      set
      {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Line_Set_X(Conversion.ToHandle(this), value).ThrowIfError();
      }
    }

    /// <summary>
    /// Gets/sets the y coordinate of the line midpoint.
    /// </summary>
    public double Y
    {
      get
      {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InstanceData result;
        double value;
        result = InteropSupport.MivaNix_Line_Get_Y(Conversion.ToHandle(this), out value);
        result.ThrowIfError();
        return value;
      }
      set
      {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Line_Set_Y(Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    #endregion Properties

    #region Overrides of IGraphic
    /// <summary>
    /// Returns a collection of any children graphics (these are graphics that are contained by, and move with, this graphic)
    /// </summary>
    public override GraphicChildren Children
    {
      get
      {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InstanceData result, value;
        result = InteropSupport.MivaNix_Line_Get_Children(Conversion.ToHandle(this), out value);
        result.ThrowIfError();
        return Conversion.GetObject<GraphicChildren>(value);
      }
    }

    /// <summary>
    /// Gets/sets the graphic's color
    /// </summary>
    public override Color32 Color
    {
      get
      {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InstanceData result;
        Color32 value;
        result = InteropSupport.MivaNix_Line_Get_Color(Conversion.ToHandle(this), out value);
        result.ThrowIfError();
        return value;
      }
      set
      {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Line_Set_Color(Conversion.ToHandle(this), value).ThrowIfError();
      }
    }

    /// <summary>
    /// Gets/sets the color in which the interior of the graphic shape is filled when rendered
    /// </summary>
    public override Color32 FillColor
    {
      get
      {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InstanceData result;
        Color32 value;
        result = InteropSupport.MivaNix_Line_Get_FillColor(Conversion.ToHandle(this), out value);
        result.ThrowIfError();
        return value;
      }
      set
      {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Line_Set_FillColor(Conversion.ToHandle(this), value).ThrowIfError();
      }
    }

    /// <summary>
    /// Gets/sets the color in which the graphic will be rendered when the user drags the graphic interactively
    /// </summary>
    public override Color32 DragColor
    {
      get
      {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InstanceData result;
        Color32 value;
        result = InteropSupport.MivaNix_Line_Get_DragColor(Conversion.ToHandle(this), out value);
        result.ThrowIfError();
        return value;
      }
      set
      {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Line_Set_DragColor(Conversion.ToHandle(this), value).ThrowIfError();
      }
    }

    /// <summary>
    /// Line-drawing style to use while the graphic is being dragged interactively
    /// </summary>
    public override GraphicLineStyleConstants DragLineStyle
    {
      get
      {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InstanceData result;
        GraphicLineStyleConstants value;
        result = InteropSupport.MivaNix_Line_Get_DragLineStyle(Conversion.ToHandle(this), out value);
        result.ThrowIfError();
        return value;
      }
      set
      {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Line_Set_DragLineStyle(Conversion.ToHandle(this), value).ThrowIfError();
      }
    }

    /// <summary>
    /// Width of graphic's outline (in screen pixels) when the graphic is being dragged interactively
    /// </summary>
    public override int DragLineWidthInScreenPixels
    {
      get
      {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InstanceData result;
        int value;
        result = InteropSupport.MivaNix_Line_Get_DragLineWidthInScreenPixels(Conversion.ToHandle(this), out value);
        result.ThrowIfError();
        return value;
      }
      set
      {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Line_Set_DragLineWidthInScreenPixels(Conversion.ToHandle(this), value).ThrowIfError();
      }
    }

    /// <summary>
    /// Enumerated type indicating which of the degrees of freedom the graphic is permitted to manipulate when the user drags
    /// the graphic interactively.
    /// </summary>
    public override GraphicDOFConstants GraphicDOFEnableBase
    {
      get
      {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InstanceData result;
        GraphicDOFConstants value;
        result = InteropSupport.MivaNix_Line_Get_GraphicDOFEnableBase(Conversion.ToHandle(this), out value);
        result.ThrowIfError();
        return value;
      }
      set
      {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Line_Set_GraphicDOFEnableBase(Conversion.ToHandle(this), value).ThrowIfError();
      }
    }

    /// <summary>
    /// Gets/sets whether the CogGraphic can be interactively dragged/edited by the user.
    /// </summary>
    /// <remarks>
    /// Setting this to false is equivalent to setting Enabled = GraphicDOFConstants.None.
    /// Querying this property will return false unless GraphicDOFEnable is GraphicDOFConstants.All.
    /// </remarks>
    public override bool Interactive
    {
      get
      {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InstanceData result;
        bool value;
        result = InteropSupport.MivaNix_Line_Get_Interactive(Conversion.ToHandle(this), out value);
        result.ThrowIfError();
        return value;
      }
      set
      {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Line_Set_Interactive(Conversion.ToHandle(this), value).ThrowIfError();
      }
    }

    /// <summary>
    /// Line-drawing style (e.g., Solid or Dotted)
    /// </summary>
    public override GraphicLineStyleConstants LineStyle
    {
      get
      {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InstanceData result;
        GraphicLineStyleConstants value;
        result = InteropSupport.MivaNix_Line_Get_LineStyle(Conversion.ToHandle(this), out value);
        result.ThrowIfError();
        return value;
      }
      set
      {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Line_Set_LineStyle(Conversion.ToHandle(this), value).ThrowIfError();
      }
    }

    /// <summary>
    /// Gets/sets the width of the graphic's outline (in screen pixels)
    /// </summary>
    public override int LineWidthInScreenPixels
    {
      get
      {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InstanceData result;
        int value;
        result = InteropSupport.MivaNix_Line_Get_LineWidthInScreenPixels(Conversion.ToHandle(this), out value);
        result.ThrowIfError();
        return value;
      }
      set
      {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Line_Set_LineWidthInScreenPixels(Conversion.ToHandle(this), value).ThrowIfError();
      }
    }

    /// <summary>
    /// Gets/sets the mouse cursor shape to use while the cursor is over the graphic
    /// </summary>
    public override StandardCursorConstants MouseCursor
    {
      get
      {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InstanceData result;
        StandardCursorConstants value;
        result = InteropSupport.MivaNix_Line_Get_MouseCursor(Conversion.ToHandle(this), out value);
        result.ThrowIfError();
        return value;
      }
      set
      {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Line_Set_MouseCursor(Conversion.ToHandle(this), value).ThrowIfError();
      }
    }

    /// <summary>
    /// Gets/sets any parent of this graphic (for example, a CogCompositeShape)
    /// </summary>
    public override IGraphicParentChild Parent
    {
      get
      {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InstanceData result, value;
        result = InteropSupport.MivaNix_Line_Get_Parent(Conversion.ToHandle(this), out value);
        result.ThrowIfError();
        return Conversion.GetObject<IGraphicParentChild>(value);
      }
      set
      {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Line_Set_Parent(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
      }
    }

    /// <summary>
    /// Gets/sets whether or not the graphic is selected
    /// </summary>
    public override bool Selected
    {
      get
      {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InstanceData result;
        bool value;
        result = InteropSupport.MivaNix_Line_Get_Selected(Conversion.ToHandle(this), out value);
        result.ThrowIfError();
        return value;
      }
      set
      {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Line_Set_Selected(Conversion.ToHandle(this), value).ThrowIfError();
      }
    }

    /// <summary>
    /// Gets/sets the color in which the graphic will be rendered when the graphic is selected
    /// </summary>
    public override Color32 SelectedColor
    {
      get
      {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InstanceData result;
        Color32 value;
        result = InteropSupport.MivaNix_Line_Get_SelectedColor(Conversion.ToHandle(this), out value);
        result.ThrowIfError();
        return value;
      }
      set
      {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Line_Set_SelectedColor(Conversion.ToHandle(this), value).ThrowIfError();
      }
    }

    /// <summary>
    /// Line-drawing style to use while the graphic is selected
    /// </summary>
    public override GraphicLineStyleConstants SelectedLineStyle
    {
      get
      {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InstanceData result;
        GraphicLineStyleConstants value;
        result = InteropSupport.MivaNix_Line_Get_SelectedLineStyle(Conversion.ToHandle(this), out value);
        result.ThrowIfError();
        return value;
      }
      set
      {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Line_Set_SelectedLineStyle(Conversion.ToHandle(this), value).ThrowIfError();
      }
    }

    /// <summary>
    /// Width of graphic's outline (in screen pixels) when the graphic is selected
    /// </summary>
    public override int SelectedLineWidthInScreenPixels
    {
      get
      {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InstanceData result;
        int value;
        result = InteropSupport.MivaNix_Line_Get_SelectedLineWidthInScreenPixels(Conversion.ToHandle(this), out value);
        result.ThrowIfError();
        return value;
      }
      set
      {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Line_Set_SelectedLineWidthInScreenPixels(Conversion.ToHandle(this), value).ThrowIfError();
      }
    }

    /// <summary>
    /// Gets/sets the graphic's tip text which will be displayed if the mouse hovers over the graphic
    /// </summary>
    public override string TipText
    {
      get
      {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InstanceData result;
        IntPtr value;
        result = InteropSupport.MivaNix_Line_Get_TipText(Conversion.ToHandle(this), out value);
        result.ThrowIfError();
        return Conversion.GetString(value);
      }
      set
      {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Line_Set_TipText(Conversion.ToHandle(this), value).ThrowIfError();
      }
    }

    /// <summary>
    /// Gets/sets whether the graphic is rendered at all.
    /// </summary>
    public override bool Visible
    {
      get
      {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InstanceData result;
        bool value;
        result = InteropSupport.MivaNix_Line_Get_Visible(Conversion.ToHandle(this), out value);
        result.ThrowIfError();
        return value;
      }
      set
      {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Line_Set_Visible(Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    #endregion

    #region Overrides of CogGraphicCollectionTypeBase

    /// <summary>
    /// Indicates whether this graphic's changed event is currently being suspended.
    /// </summary>
    public override int ChangedEventSuspended
    {
      get
      {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InstanceData result;
        int value;
        result = InteropSupport.MivaNix_Line_Get_ChangedEventSuspended(Conversion.ToHandle(this), out value);
        result.ThrowIfError();
        return value;
      }
    }

    /// <summary>
    /// Gets/sets the name of the coordinate space in which the graphic is defined.
    /// </summary>
    public override string SelectedSpaceName
    {
      get
      {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InstanceData result;
        IntPtr value;
        result = InteropSupport.MivaNix_Line_Get_SelectedSpaceName(Conversion.ToHandle(this), out value);
        result.ThrowIfError();
        return Conversion.GetString(value);
      }
      set
      {
        if (_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Line_Set_SelectedSpaceName(Conversion.ToHandle(this), value).ThrowIfError();
      }
    }
    #endregion

    #region Functions
    /// <summary>
    /// Creates a Line that is a copy of this Line.
    /// </summary>
    /// <param name="copyFlags">Indicates whether to copy modifiable data or pre-defined data</param>
    /// <returns>A Line that is a copy of this Line.</returns>
    /// <since_tag>8.4</since_tag>
    public Line Copy(CopyShapeConstants copyFlags)
    {
      if (_interopHandle == null)
        throw new ObjectDisposedException("Handle");
      InstanceData result, value;
      result = InteropSupport.MivaNix_Line_Copy_0_MivaNix_CopyShapeConstantsconst_(Conversion.ToHandle(this), copyFlags, out value);
      result.ThrowIfError();
      return Conversion.GetObject<Line>(value);
    }

    /// <summary>
    /// Creates a base CogGraphic that is a copy of this object.
    /// </summary>
    /// <param name="copyFlags">Indicates whether to copy modifiable data or pre-defined data</param>
    /// <returns>A IGraphic that is a copy of this Line.</returns>
    /// <since_tag>8.5</since_tag>
    public override IGraphic CopyBase(CopyShapeConstants copyFlags)
    {
      if (_interopHandle == null)
        throw new ObjectDisposedException("Handle");
      InstanceData result, value;
      result = InteropSupport.MivaNix_Line_CopyBase_0_MivaNix_CopyShapeConstantsconst_(Conversion.ToHandle(this), copyFlags, out value);
      result.ThrowIfError();
      return Conversion.GetObject<IGraphic>(value);
    }

    /// <summary>
    /// Calculates the distance from the line segment to a given point.
    /// </summary>
    /// <param name="x">Parent's x value of the given point's location</param>
    /// <param name="y">Parent's y value of the given point's location</param>
    /// <returns>The distance from the linesegment to the given point</returns>
    /// <since_tag>8.4</since_tag>
    public double DistanceToPoint(double x, double y)
    {
      if (_interopHandle == null)
        throw new ObjectDisposedException("Handle");
      InstanceData result;
      double value;
      result = InteropSupport.MivaNix_Line_DistanceToPoint_0_double_1_doubleconst_(Conversion.ToHandle(this), x, y, out value);
      result.ThrowIfError();
      return value;
    }

    /// <summary>
    /// Computes the enclosing bounding box of the geometry.
    /// </summary>
    /// <param name="copyFlags">This parameter is ignored. It is provided only for backwards compatibility.</param>
    /// <returns>The enclosing rectangle of the line segment.  This is an axis-aligned, parent space rectangle.</returns>
    /// <since_tag>8.0.0.3</since_tag>
    public Rectangle EnclosingRectangle(CopyShapeConstants copyFlags)
    {
      if (_interopHandle == null)
        throw new ObjectDisposedException("Handle");
      InstanceData result, value;
      result = InteropSupport.MivaNix_Line_EnclosingRectangle_0_MivaNix_CopyShapeConstantsconst_(Conversion.ToHandle(this), copyFlags, out value);
      result.ThrowIfError();
      return Conversion.GetObject<Rectangle>(value);
    }

    /// <summary>
    /// Modifies a CogLine object so that it fits as well as possible within a given rectangle (in parent space).
    /// </summary>
    /// <param name="boundingRectangle">The rectangle bounding the line segment. This is in the line's parent's coordinate system.</param>
    public void FitToBoundingBox(MivaNix.Rectangle boundingRectangle)
    {
      if (_interopHandle == null)
        throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Line_FitToBoundingBox_0_const_MivaNix_Rectangle_ref_(Conversion.ToHandle(this), Conversion.ToHandle(boundingRectangle)).ThrowIfError();
    }
    
    /// <summary>
    /// Modifies a CogLine object so that it fits as well as possible within a given image.
    /// </summary>
    /// <param name="image">The image to fit the line segment into.</param>
    /// <param name="xScale">The amount by which to increase the x axis.  Mostly used to deal with pixel alignment in the image.</param>
    /// <param name="yScale">The amount by which to increase the y axis.  Mostly used to deal with pixel alignment in the image.</param>
    public void FitToImage(MivaNix.IImage image, double xScale, double yScale)
    {
      if (_interopHandle == null)
        throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Line_FitToImage_0_const_MivaNix_IImage_ref__1_double_2_double(Conversion.ToHandle(this), Conversion.ToHandle(image), xScale, yScale).ThrowIfError();
    }

    /// <summary>
    /// Gets the distance and rotation of the line segment.
    /// </summary>
    /// <param name="distance">The distance of the line segment, in the units of the coordinate space.</param>
    /// <param name="rotation">The rotation of the line segment, in radians.</param>
    /// <since_tag>8.5</since_tag>
    public void GetDistanceRotation(out double distance, out double rotation)
    {
      if (_interopHandle == null)
        throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Line_GetDistanceRotation_0_double_ref__1_double_ref_const_(Conversion.ToHandle(this), out distance, out rotation).ThrowIfError();
    }
    
    /// <summary>
    /// Gets a Transform2D representing a transformation of the line's child points (i.e., the start and end points) from the line's child space into its parent space.
    /// </summary>
    public override ITransform2D GetParentFromChildTransform()
    {
      if (_interopHandle == null)
        throw new ObjectDisposedException("Handle");
      InstanceData result, value;
      result = InteropSupport.MivaNix_Line_GetParentFromChildTransform_const_(Conversion.ToHandle(this), out value);
      result.ThrowIfError();
      return Conversion.GetObject<ITransform2D>(value);
    }

    /// <summary>
    /// Gets the position and rotation of the line segment.
    /// </summary>
    /// <param name="x">The x position of the midpoint, in the units of the coordinate space.</param>
    /// <param name="y">The y position of the midpoint, in the units of the coordinate space.</param>
    /// <param name="rotation">The rotation of the line segment, in radians.</param>
    /// <since_tag>8.5</since_tag>
    public void GetXYRotation(out double x, out double y, out double rotation)
    {
      if (_interopHandle == null)
        throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Line_GetXYRotation_0_double_ref__1_double_ref__2_double_ref_const_(Conversion.ToHandle(this), out x, out y, out rotation).ThrowIfError();
    }

    /// <summary>
    /// Returns a new line segment that is the result of transforming this line segment by a given transform.
    /// </summary>
    /// <param name="transform">The transform used to transform the line segment.</param>
    /// <param name="copyFlags">This parameter is ignored. It is provided only for backwards compatibility.</param>
    /// <returns>A line segment. This is a new line segment that is the result of transforming this line segment by transform.</returns>
    /// <since_tag>8.4</since_tag>
    public MivaNix.IShape Map(MivaNix.ITransform2D transform, CopyShapeConstants copyFlags)
    {
      if (_interopHandle == null)
        throw new ObjectDisposedException("Handle");
      InstanceData result, value;
      result = InteropSupport.MivaNix_Line_Map_0_const_MivaNix_ITransform2D_ref__1_MivaNix_CopyShapeConstantsconst_(Conversion.ToHandle(this), Conversion.ToHandle(transform), copyFlags, out value);
      result.ThrowIfError();
      return Conversion.GetObject<MivaNix.IShape>(value);
    }

    /// <summary>
    /// Returns a new line segment that is the result of transforming this line segment by a given transform.
    /// </summary>
    /// <param name="transform">The transform used to transform the line segment.</param>
    /// <param name="copyFlags">This parameter is ignored. It is provided only for backwards compatibility.</param>
    /// <returns>A line segment. This is a new line segment that is the result of transforming this line segment by transform.</returns>
    /// <since_tag>8.4</since_tag>
    public Line MapLinear(Transform2DLinear transform, CopyShapeConstants copyFlags)
    {
      if (_interopHandle == null)
        throw new ObjectDisposedException("Handle");
      InstanceData result, value;
      result = InteropSupport.MivaNix_Line_MapLinear_0_const_MivaNix_Transform2DLinear_ref__1_MivaNix_CopyShapeConstantsconst_(Conversion.ToHandle(this), Conversion.ToHandle(transform), copyFlags, out value);
      result.ThrowIfError();
      return Conversion.GetObject<Line>(value);
    }

    /// <summary>
    /// Sets the distance and rotation of the line segment.
    /// </summary>
    /// <param name="distance">The distance of the line segment, in the units of the coordinate space.</param>
    /// <param name="rotation">The rotation of the line segment, in radians.</param>
    /// <since_tag>8.5</since_tag>
    public void SetDistanceRotation(double distance, double rotation)
    {
      if (_interopHandle == null)
        throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Line_SetDistanceRotation_0_double_1_double(Conversion.ToHandle(this), distance, rotation).ThrowIfError();
    }

    /// <summary>
    /// Sets a CogLine so that it matches the input CogLineSegment.
    /// </summary>
    /// <param name="lineSegment">The line segment used to set this CogLine.</param>
    public void SetFromLineSegment(MivaNix.LineSegment lineSegment)
    {
      if (_interopHandle == null)
        throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Line_SetFromLineSegment_0_const_MivaNix_LineSegment_ref_(Conversion.ToHandle(this), Conversion.ToHandle(lineSegment)).ThrowIfError();
    }

    /// <summary>
    /// Sets the Line so that it spans a given pair of points.
    /// </summary>
    /// <param name="x0">The x value of start point, in the units of the coordinate space.</param>
    /// <param name="y0">The y value of start point,  in the units of the coordinate space.</param>
    /// <param name="x1">The x value of end point,  in the units of the coordinate space.</param>
    /// <param name="y1">The y value of end point,  in the units of the coordinate space.</param>
    public void SetFromStartXYEndXY(double x0, double y0, double x1, double y1)
    {
      if (_interopHandle == null)
        throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Line_SetFromStartXYEndXY_0_double_1_double_2_double_3_double(Conversion.ToHandle(this), x0, y0, x1, y1).ThrowIfError();
    }

    /// <summary>
    /// Sets the position and rotation of the line segment.
    /// </summary>
    /// <param name="x">The x position of the midpoint, in the units of the coordinate space.</param>
    /// <param name="y">The y position of the midpoint, in the units of the coordinate space.</param>
    /// <param name="rotation">The rotation of the line segment, in radians.</param>
    /// <since_tag>8.5</since_tag>
    public void SetXYRotation(double x, double y, double rotation)
    {
      if (_interopHandle == null)
        throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Line_SetXYRotation_0_double_1_double_2_double(Conversion.ToHandle(this), x, y, rotation).ThrowIfError();
    }
    #endregion Functions

    #region Overrides of CogGraphicCollectionTypeBase
    /// <summary>
    /// Restarts the shape's changed-event notification.  If the notification counter reaches 0,
    /// a Changed event is raised to alert any listeners that the shape's parameters may have changed.
    /// </summary>
    public override void ResumeAndRaiseChangedEvent()
    {
      if (_interopHandle == null)
        throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Line_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
    }
    
    /// <summary>
    /// Suspends the shape's changed-event notification until ResumeAndRaiseChangedEvent is called.
    /// </summary>
    public override void SuspendChangedEvent()
    {
      if (_interopHandle == null)
        throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Line_SuspendChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
    }
    #endregion

    #region System.Object overrides

    /// <summary>
    /// Returns an information structure for the class.
    /// </summary>
    public override Meta.TypeMeta GetTypeMeta()
    {
      if (_interopHandle == null)
        throw new ObjectDisposedException("Handle");
      InstanceData result, type;
      result = InteropSupport.MivaNix_Line_GetTypeMeta_const_(Conversion.ToHandle(this), out type);
      result.ThrowIfError();
      return Conversion.GetObject<Meta.TypeMeta>(type);
    }

    /// <summary>
    /// Returns a string that describes the Vision Tool.
    /// </summary>
    /// <returns>A string that describes the CogLine.</returns>
    /// <remarks>The string always ends in a newline, <c>'\n'</c>.</remarks>
    public override string ToString()
    {
      if (_interopHandle == null)
        throw new ObjectDisposedException("Handle");
      InstanceData result;
      IntPtr value;
      result = InteropSupport.MivaNix_Line_ToString_(Conversion.ToHandle(this), out value);
      result.ThrowIfError();
      return Conversion.GetString(value);
    }

    /// <summary>
    /// Returns the hash code for this Line.
    /// </summary>
    /// <returns>A hash code.</returns>
    public override int GetHashCode()
    {
      if (this.Handle == null)
        throw new ObjectDisposedException("Handle");
      return this.Handle.Address.GetHashCode();
    }

    /// <summary>
    /// Compares two Line objects for equality.
    /// </summary>
    /// <param name="obj">The object to compare to.</param>
    /// <returns>
    /// True if the objects are equal.
    /// False if the objects are not equal or if the method fails.
    /// </returns>
    public override bool Equals(object obj)
    {
      if (!(obj is Line other)) return false;
      return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
    }

    /// <summary>Determines if two references are equal.</summary>
    /// <param name="a">The first reference.</param>
    /// <param name="b">The reference to compare to the first one.</param>
    /// <returns>True if both of the references are null or they are both equal according to their own <c>Equals</c> function. False otherwise.</returns>
    public static bool operator ==(Line a, Line b)
    {
      // The cast to object avoids calling operator == recursively, which would overflow the stack.
      if ((object)a == null)
      {
        return (object)b == null;
      }
      return a.Equals((object)b);
    }

    /// <summary>Determines if two references are unequal.</summary>
    /// <param name="a">The first reference.</param>
    /// <param name="b">The reference to compare to the first one.</param>
    /// <returns>False if both references are null or they are both equal according to their own <c>Equals</c> function. True otherwise.</returns>
    public static bool operator !=(Line a, Line b)
    {
      return !(a == b);
    }

    /// <summary>
    /// Native entry points for this class. Each returns InstanceData, which the callers check with
    /// ThrowIfError.
    /// </summary>
    private class InteropSupport
    {
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Construct_")]
      public static extern InstanceData MivaNix_Line_Construct_([Out] out InstanceData _out);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Get_Adornment")]
      public static extern InstanceData MivaNix_Line_Get_Adornment(IntPtr instance, [Out] out LineAdornmentConstants __Result);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Get_GraphicDOFEnable")]
      public static extern InstanceData MivaNix_Line_Get_GraphicDOFEnable(IntPtr instance, [Out] out LineDOFConstants __Result);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Get_Rotation")]
      public static extern InstanceData MivaNix_Line_Get_Rotation(IntPtr instance, [Out] out double __Result);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Get_X")]
      public static extern InstanceData MivaNix_Line_Get_X(IntPtr instance, [Out] out double __Result);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Get_Y")]
      public static extern InstanceData MivaNix_Line_Get_Y(IntPtr instance, [Out] out double __Result);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Get_Children")]
      public static extern InstanceData MivaNix_Line_Get_Children(IntPtr instance, [Out] out InstanceData _out);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Get_Color")]
      public static extern InstanceData MivaNix_Line_Get_Color(IntPtr instance, [Out] out Color32 __Result);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Get_FillColor")]
      public static extern InstanceData MivaNix_Line_Get_FillColor(IntPtr instance, [Out] out Color32 __Result);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Get_DragColor")]
      public static extern InstanceData MivaNix_Line_Get_DragColor(IntPtr instance, [Out] out Color32 __Result);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Get_DragLineStyle")]
      public static extern InstanceData MivaNix_Line_Get_DragLineStyle(IntPtr instance, [Out] out GraphicLineStyleConstants __Result);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Get_DragLineWidthInScreenPixels")]
      public static extern InstanceData MivaNix_Line_Get_DragLineWidthInScreenPixels(IntPtr instance, [Out] out int __Result);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Get_GraphicDOFEnableBase")]
      public static extern InstanceData MivaNix_Line_Get_GraphicDOFEnableBase(IntPtr instance, [Out] out GraphicDOFConstants __Result);
      /// <summary>
      /// Bool values cross the boundary as a single byte (I1). Default marshalling would use 4
      /// bytes and read the wrong value.
      /// </summary>
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Get_Interactive")]
      public static extern InstanceData MivaNix_Line_Get_Interactive(IntPtr instance, [Out, MarshalAs(UnmanagedType.I1)] out bool __Result);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Get_LineStyle")]
      public static extern InstanceData MivaNix_Line_Get_LineStyle(IntPtr instance, [Out] out GraphicLineStyleConstants __Result);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Get_LineWidthInScreenPixels")]
      public static extern InstanceData MivaNix_Line_Get_LineWidthInScreenPixels(IntPtr instance, [Out] out int __Result);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Get_MouseCursor")]
      public static extern InstanceData MivaNix_Line_Get_MouseCursor(IntPtr instance, [Out] out StandardCursorConstants __Result);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Get_Parent")]
      public static extern InstanceData MivaNix_Line_Get_Parent(IntPtr instance, [Out] out InstanceData _out);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Get_Selected")]
      public static extern InstanceData MivaNix_Line_Get_Selected(IntPtr instance, [Out, MarshalAs(UnmanagedType.I1)] out bool __Result);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Get_SelectedColor")]
      public static extern InstanceData MivaNix_Line_Get_SelectedColor(IntPtr instance, [Out] out Color32 __Result);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Get_SelectedLineStyle")]
      public static extern InstanceData MivaNix_Line_Get_SelectedLineStyle(IntPtr instance, [Out] out GraphicLineStyleConstants __Result);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Get_SelectedLineWidthInScreenPixels")]
      public static extern InstanceData MivaNix_Line_Get_SelectedLineWidthInScreenPixels(IntPtr instance, [Out] out int __Result);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Get_TipText")]
      public static extern InstanceData MivaNix_Line_Get_TipText(IntPtr instance, [Out] out IntPtr __Result);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Get_Visible")]
      public static extern InstanceData MivaNix_Line_Get_Visible(IntPtr instance, [Out, MarshalAs(UnmanagedType.I1)] out bool __Result);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Get_ChangedEventSuspended")]
      public static extern InstanceData MivaNix_Line_Get_ChangedEventSuspended(IntPtr instance, [Out] out int __Result);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Get_SelectedSpaceName")]
      public static extern InstanceData MivaNix_Line_Get_SelectedSpaceName(IntPtr instance, [Out] out IntPtr __Result);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Set_Adornment")]
      public static extern InstanceData MivaNix_Line_Set_Adornment(IntPtr instance, LineAdornmentConstants newVal);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Set_GraphicDOFEnable")]
      public static extern InstanceData MivaNix_Line_Set_GraphicDOFEnable(IntPtr instance, LineDOFConstants newVal);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Set_Rotation")]
      public static extern InstanceData MivaNix_Line_Set_Rotation(IntPtr instance, double newVal);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Set_X")]
      public static extern InstanceData MivaNix_Line_Set_X(IntPtr instance, double newVal);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Set_Y")]
      public static extern InstanceData MivaNix_Line_Set_Y(IntPtr instance, double newVal);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Set_Color")]
      public static extern InstanceData MivaNix_Line_Set_Color(IntPtr instance, Color32 value);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Set_FillColor")]
      public static extern InstanceData MivaNix_Line_Set_FillColor(IntPtr instance, Color32 value);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Set_DragColor")]
      public static extern InstanceData MivaNix_Line_Set_DragColor(IntPtr instance, Color32 value);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Set_DragLineStyle")]
      public static extern InstanceData MivaNix_Line_Set_DragLineStyle(IntPtr instance, GraphicLineStyleConstants value);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Set_DragLineWidthInScreenPixels")]
      public static extern InstanceData MivaNix_Line_Set_DragLineWidthInScreenPixels(IntPtr instance, int value);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Set_GraphicDOFEnableBase")]
      public static extern InstanceData MivaNix_Line_Set_GraphicDOFEnableBase(IntPtr instance, GraphicDOFConstants value);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Set_Interactive")]
      public static extern InstanceData MivaNix_Line_Set_Interactive(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Set_LineStyle")]
      public static extern InstanceData MivaNix_Line_Set_LineStyle(IntPtr instance, GraphicLineStyleConstants value);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Set_LineWidthInScreenPixels")]
      public static extern InstanceData MivaNix_Line_Set_LineWidthInScreenPixels(IntPtr instance, int value);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Set_MouseCursor")]
      public static extern InstanceData MivaNix_Line_Set_MouseCursor(IntPtr instance, StandardCursorConstants value);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Set_Parent")]
      public static extern InstanceData MivaNix_Line_Set_Parent(IntPtr instance, IntPtr value);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Set_Selected")]
      public static extern InstanceData MivaNix_Line_Set_Selected(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Set_SelectedColor")]
      public static extern InstanceData MivaNix_Line_Set_SelectedColor(IntPtr instance, Color32 value);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Set_SelectedLineStyle")]
      public static extern InstanceData MivaNix_Line_Set_SelectedLineStyle(IntPtr instance, GraphicLineStyleConstants value);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Set_SelectedLineWidthInScreenPixels")]
      public static extern InstanceData MivaNix_Line_Set_SelectedLineWidthInScreenPixels(IntPtr instance, int value);
      /// <summary>
      /// UTF-16 marshalling must match what the native side expects for strings, or the text
      /// arrives garbled.
      /// </summary>
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Set_TipText")]
      public static extern InstanceData MivaNix_Line_Set_TipText(IntPtr instance, [MarshalAs(UnmanagedType.LPWStr)] string value);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Set_Visible")]
      public static extern InstanceData MivaNix_Line_Set_Visible(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Set_SelectedSpaceName")]
      public static extern InstanceData MivaNix_Line_Set_SelectedSpaceName(IntPtr instance, [MarshalAs(UnmanagedType.LPWStr)] string value);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Copy_0_MivaNix_CopyShapeConstantsconst_")]
      public static extern InstanceData MivaNix_Line_Copy_0_MivaNix_CopyShapeConstantsconst_(IntPtr instance, CopyShapeConstants copyFlags, [Out] out InstanceData _out);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_CopyBase_0_MivaNix_CopyShapeConstantsconst_")]
      public static extern InstanceData MivaNix_Line_CopyBase_0_MivaNix_CopyShapeConstantsconst_(IntPtr instance, CopyShapeConstants copyFlags, [Out] out InstanceData _out);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_DistanceToPoint_0_double_1_doubleconst_")]
      public static extern InstanceData MivaNix_Line_DistanceToPoint_0_double_1_doubleconst_(IntPtr instance, double x, double y, [Out] out double __Result);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_EnclosingRectangle_0_MivaNix_CopyShapeConstantsconst_")]
      public static extern InstanceData MivaNix_Line_EnclosingRectangle_0_MivaNix_CopyShapeConstantsconst_(IntPtr instance, CopyShapeConstants copyFlags, [Out] out InstanceData _out);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_FitToBoundingBox_0_const_MivaNix_Rectangle_ref_")]
      public static extern InstanceData MivaNix_Line_FitToBoundingBox_0_const_MivaNix_Rectangle_ref_(IntPtr instance, IntPtr boundingRectangle);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_FitToImage_0_const_MivaNix_IImage_ref__1_double_2_double")]
      public static extern InstanceData MivaNix_Line_FitToImage_0_const_MivaNix_IImage_ref__1_double_2_double(IntPtr instance, IntPtr image, double xScale, double yScale);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_GetDistanceRotation_0_double_ref__1_double_ref_const_")]
      public static extern InstanceData MivaNix_Line_GetDistanceRotation_0_double_ref__1_double_ref_const_(IntPtr instance, [Out] out double distance, [Out] out double rotation);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_GetParentFromChildTransform_const_")]
      public static extern InstanceData MivaNix_Line_GetParentFromChildTransform_const_(IntPtr instance, [Out] out InstanceData _out);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_GetXYRotation_0_double_ref__1_double_ref__2_double_ref_const_")]
      public static extern InstanceData MivaNix_Line_GetXYRotation_0_double_ref__1_double_ref__2_double_ref_const_(IntPtr instance, [Out] out double x, [Out] out double y, [Out] out double rotation);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Map_0_const_MivaNix_ITransform2D_ref__1_MivaNix_CopyShapeConstantsconst_")]
      public static extern InstanceData MivaNix_Line_Map_0_const_MivaNix_ITransform2D_ref__1_MivaNix_CopyShapeConstantsconst_(IntPtr instance, IntPtr transform, CopyShapeConstants copyFlags, [Out] out InstanceData _out);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_MapLinear_0_const_MivaNix_Transform2DLinear_ref__1_MivaNix_CopyShapeConstantsconst_")]
      public static extern InstanceData MivaNix_Line_MapLinear_0_const_MivaNix_Transform2DLinear_ref__1_MivaNix_CopyShapeConstantsconst_(IntPtr instance, IntPtr transform, CopyShapeConstants copyFlags, [Out] out InstanceData _out);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_SetDistanceRotation_0_double_1_double")]
      public static extern InstanceData MivaNix_Line_SetDistanceRotation_0_double_1_double(IntPtr instance, double distance, double rotation);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_SetFromLineSegment_0_const_MivaNix_LineSegment_ref_")]
      public static extern InstanceData MivaNix_Line_SetFromLineSegment_0_const_MivaNix_LineSegment_ref_(IntPtr instance, IntPtr lineSegment);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_SetFromStartXYEndXY_0_double_1_double_2_double_3_double")]
      public static extern InstanceData MivaNix_Line_SetFromStartXYEndXY_0_double_1_double_2_double_3_double(IntPtr instance, double x0, double y0, double x1, double y1);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_SetXYRotation_0_double_1_double_2_double")]
      public static extern InstanceData MivaNix_Line_SetXYRotation_0_double_1_double_2_double(IntPtr instance, double x, double y, double rotation);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_ResumeAndRaiseChangedEvent_")]
      public static extern InstanceData MivaNix_Line_ResumeAndRaiseChangedEvent_(IntPtr instance);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_SuspendChangedEvent_")]
      public static extern InstanceData MivaNix_Line_SuspendChangedEvent_(IntPtr instance);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_GetTypeMeta_const_")]
      public static extern InstanceData MivaNix_Line_GetTypeMeta_const_(IntPtr instance, [Out] out InstanceData type);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_ToString_")]
      public static extern InstanceData MivaNix_Line_ToString_(IntPtr instance, [Out] out IntPtr __Result);
      /// <summary>
      /// Accessors for the native values of the Sf flags. The public constants above copy these
      /// values and must stay in step with them.
      /// </summary>
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Member_Get_SfX")]
      public static extern InstanceData MivaNix_Line_Member_Get_SfX([Out] out long __Result);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Member_Get_SfY")]
      public static extern InstanceData MivaNix_Line_Member_Get_SfY([Out] out long __Result);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Member_Get_SfRotation")]
      public static extern InstanceData MivaNix_Line_Member_Get_SfRotation([Out] out long __Result);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_Member_Get_SfAdornment")]
      public static extern InstanceData MivaNix_Line_Member_Get_SfAdornment([Out] out long __Result);
      /// <summary>
      /// The callback delegate is handed to native code. It must stay reachable for as long as the
      /// subscription lasts, or the garbage collector can collect it while native code still calls
      /// it.
      /// </summary>
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_ChangedEvent_Subscribe")]
      public static extern InstanceData MivaNix_Line_ChangedEvent_Subscribe(nint instance, long subscriberId,
      LineChangedEventCallback callback, IntPtr releaseGCHandle);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_ChangedEvent_Unsubscribe")]
      public static extern InstanceData MivaNix_Line_ChangedEvent_Unsubscribe(nint instance, long subscriberId);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_DraggingEvent_Subscribe")]
      public static extern InstanceData MivaNix_Line_DraggingEvent_Subscribe(nint instance, long subscriberId,
      LineDraggingEventCallback callback, IntPtr releaseGCHandle);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_DraggingEvent_Unsubscribe")]
      public static extern InstanceData MivaNix_Line_DraggingEvent_Unsubscribe(nint instance, long subscriberId);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_DraggingStoppedEvent_Subscribe")]
      public static extern InstanceData MivaNix_Line_DraggingStoppedEvent_Subscribe(nint instance, long subscriberId,
      LineDraggingStoppedEventCallback callback, IntPtr releaseGCHandle);
      [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Line_DraggingStoppedEvent_Unsubscribe")]
      public static extern InstanceData MivaNix_Line_DraggingStoppedEvent_Unsubscribe(nint instance, long subscriberId);

      /// <summary>
      /// arg0 is an instance handle that is wrapped as the event arguments on the managed side.
      /// </summary>
      public delegate void LineChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);

      public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
      {
        /// <summary>
        /// Holding the delegate in a field keeps it alive for as long as this handler object
        /// exists, which the native callback pointer depends on.
        /// </summary>
        private LineChangedEventCallback callback;

        public ChangedEvent() : base()
        {
          // Turns the native sender and arguments back into managed objects before raising the
          // event to managed subscribers.
          callback = ((sender, arg0) => { base.Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0)); });
        }

        /// <summary>
        /// releaseGCHandleFP is passed through to the native side together with the callback, so
        /// the native side can release the handle when the subscription ends.
        /// </summary>
        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          InteropSupport.MivaNix_Line_ChangedEvent_Subscribe(eventSource, subscriberId,
          callback, releaseGCHandleFP).ThrowIfError();
        }

        /// <summary>
        /// subscriberId must be the same one used in Subscribe, so the native side removes the
        /// correct callback.
        /// </summary>
        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          InteropSupport.MivaNix_Line_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }
      public delegate void LineDraggingEventCallback(InstanceData sender, [Out] InstanceData arg0);

      public class DraggingEvent : InteropEventHandler<DraggingEventArgs>
      {
        /// <summary>
        /// Kept alive in a field for the same reason as in ChangedEvent.
        /// </summary>
        private LineDraggingEventCallback callback;

        public DraggingEvent() : base()
        {
          callback = ((sender, arg0) => { base.Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<DraggingEventArgs>(arg0)); });
        }

        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          InteropSupport.MivaNix_Line_DraggingEvent_Subscribe(eventSource, subscriberId,
          callback, releaseGCHandleFP).ThrowIfError();
        }

        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          InteropSupport.MivaNix_Line_DraggingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }
      public delegate void LineDraggingStoppedEventCallback(InstanceData sender, [Out] InstanceData arg0);

      public class DraggingStoppedEvent : InteropEventHandler<DraggingEventArgs>
      {
        /// <summary>
        /// Kept alive in a field for the same reason as in ChangedEvent.
        /// </summary>
        private LineDraggingStoppedEventCallback callback;

        public DraggingStoppedEvent() : base()
        {
          callback = ((sender, arg0) => { base.Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<DraggingEventArgs>(arg0)); });
        }

        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          // This calls the DraggingStopped native entry point. It must not be swapped with
          // DraggingEvent's, since both use DraggingEventArgs.
          InteropSupport.MivaNix_Line_DraggingStoppedEvent_Subscribe(eventSource, subscriberId,
          callback, releaseGCHandleFP).ThrowIfError();
        }

        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          InteropSupport.MivaNix_Line_DraggingStoppedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }
    }
    #endregion System.Object overrides
  }
}
#pragma warning restore 108
