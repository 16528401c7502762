/*
 * Wraps a parallelogram graphic model so it can be hit-tested, painted with an optional label, and
 * edited in a display by keyboard or mouse. The model holds a location corner, width, height,
 * rotation and interior angle, with both angles in degrees. CalculatePoints turns these into four
 * corners, and those corners drive painting, the bounding box, the center used as the rotation
 * pivot and the edge hit tests. Keyboard edits arrive through Adjust as integer deltas. Mouse
 * edits go through the nested handles from GetEditHandles, which write straight into the shared
 * model; the rotate, resize and skew handles work from a snapshot taken when they are constructed.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
  internal class SolmetorDisplayableParallelogram : SolmetorEditableDisplayGraphic, ISolmetorEditableDisplayGraphic, ISolmetorDisplayableGraphic
  {
    /// <summary>
    /// The shared model. The Parallelogram and InSightGraphic properties, every edit path and every
    /// handle read and write this same instance.
    /// </summary>
    private readonly SolmetorGraphicParallelogram mGraphic;
    public SolmetorDisplayableParallelogram()
    {
      mGraphic = new SolmetorGraphicParallelogram();
    }
    public SolmetorDisplayableParallelogram(string label)
    {
      mGraphic = new SolmetorGraphicParallelogram(label);
    }
    /// <summary>
    /// Wraps the given model instance directly, so later edits made through this displayable change
    /// that instance.
    /// </summary>
    public SolmetorDisplayableParallelogram(SolmetorGraphicParallelogram graphic)
    {
      mGraphic = graphic;
    }
    /// <summary>
    /// Point B becomes the location corner, C ends the base edge and A ends the adjacent side; see
    /// InitializeFromPoints.
    /// </summary>
    public SolmetorDisplayableParallelogram(SolmetorImageLocation pointA, SolmetorImageLocation pointB, SolmetorImageLocation pointC)
      : this()
    {
      InitializeFromPoints(pointA, pointB, pointC);
    }
    public SolmetorDisplayableParallelogram(SolmetorImageLocation pointA, SolmetorImageLocation pointB, SolmetorImageLocation pointC, string label)
      : this(label)
    {
      InitializeFromPoints(pointA, pointB, pointC);
    }
    public SolmetorGraphicParallelogram Parallelogram
    {
      get { return mGraphic; }
    }

    //  Displayable.Interface methods
    /// <summary>
    /// Gets or sets the font to use when displaying <see cref="Label"/>. <br/>
    /// When this is null, the default font of the image buffer is used.
    /// </summary>
    public SolmetorFont Font { get; set; }
    /// <include file='Include/InSightParallelogram.xml' path='doc/members[@name="Label"]/*'/>
    public string Label { get { return mGraphic.Label; } }
    /// <summary>
    /// Get/set the color for the label text.
    /// </summary>
    /// <remarks>The default value is <see cref="Color.Empty"/>, which indicates that the label text will be
    /// in the same color as the parallelogram lines.</remarks>
    public Color LabelForegroundColor
    {
      get { return mGraphic.LabelForeColor; }
      set { mGraphic.LabelForeColor = value; }
    }
    /// <summary>
    /// Get/set the color for the label background.
    /// </summary>
    /// <remarks>The default value is <see cref="Color.Empty"/>, which indicates that the label background will be
    /// transparent.</remarks>
    public Color LabelBackgroundColor
    {
      get { return mGraphic.LabelBackColor; }
      set { mGraphic.LabelBackColor = value; }
    }
    /// <summary>
    /// Get/set the position of the label relative to the parallelogram.
    /// </summary>
    /// <remarks>The default value is <see cref="LabelPlacement.Default"/>, which places the label just above
    /// the top left corner of the parallelogram's bounding box.</remarks>
    public LabelPlacement LabelPosition { get; set; }

    //  Display interface methods
    public override string AdjustmentString
    {
      get
      {
        // Rotation and interior angle are rounded to whole degrees and normalized before
        // formatting, so the readout shows integers even while a mouse drag produces fractional
        // angles.
        return string.Format(Display.Resources.InSightDisplay.DisplayableParallelogramAdjustmentString,
                             FormatPoint(Parallelogram.Location),
                             FormatSize(new SizeF(Parallelogram.Width, Parallelogram.Height)),
                             FormatAngle((float)GraphicMath.NormalizeAngle(Math.Round(Parallelogram.Rotation))),
                             FormatAngle((float)GraphicMath.NormalizeAngle(Math.Round(Parallelogram.InteriorAngle))));
      }
    }
    public override SolmetorGraphic InSightGraphic
    {
      get { return mGraphic; }
    }
    public override RectangleF BoundingBox
    {
      get
      {
        // The box spans the four computed corners, so it covers the tilted shape rather than the
        // unrotated width and height.
        SolmetorImageLocation[] points = CalculatePoints();
        return CalculateBoundingBox(points);
      }
    }
    public override double Area
    {
      get { return mGraphic.Area; }
    }
    /// <summary>
    /// Maps the point into a frame where the base edge lies on the x axis and the interior has y
    /// from minus the perpendicular height to 0. It then shears x so the slanted side becomes
    /// vertical and tests a plain rectangle, widened on every side by the handle tolerance.
    /// </summary>
    public override bool Contains(SolmetorImageLocation p, ISolmetorDisplayContext context)
    {
      int tolerance = PointHandleTolerance(context);
      double rotation = mGraphic.Rotation * (Math.PI / 180.0);
      double cosRotation = Math.Cos(rotation);
      double sinRotation = Math.Sin(rotation);
      double px = p.Column;
      double py = p.Row;
      // Coordinates become relative to the location corner, which is the origin of the rotated
      // frame.
      px -= mGraphic.Location.Column;
      py -= mGraphic.Location.Row;
      // This rotation maps the base direction (cos r, -sin r), in column and row, to (1, 0). It
      // maps the side toward the opposite corner to (cos a, -sin a), so the interior lies at
      // negative y.
      double x = (px * cosRotation) - (py * sinRotation);
      double y = (px * sinRotation) + (py * cosRotation);
      // The perpendicular distance between the base and the opposite edge. For example, Height 10
      // with an interior angle of 90 gives 10, and the same Height at 30 gives 5.
      double height = mGraphic.Height * Math.Sin(mGraphic.InteriorAngle * (Math.PI / 180.0));

      if (y > tolerance || y < -height - tolerance)
        return false;

      // Shear by the cotangent of the interior angle. At y = -H·sin a the offset is -H·cos a,
      // which cancels the slanted side's x of H·cos a and puts the left edge at x = 0 for every
      // row.
      double skew = (90 - mGraphic.InteriorAngle) * (Math.PI / 180.0);
      double skewOffset = y * Math.Tan(skew);
      x = x + (float)skewOffset;

      if (x < -tolerance || x > mGraphic.Width + tolerance)
        return false;

      return true;
    }
    public override void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, Color transparentColor)
    {
      // The polygon is drawn in client coordinates. Each corner is converted from sensor
      // coordinates and rounded to whole pixels, and the corner order 0-1-2-3 traces the
      // perimeter.
      int lineWidth = GetLineWidth(context);
      Color drawColor = GetDrawColor(context);
      SolmetorImageLocation[] parallelogramPoints = CalculatePoints();
      Point[] points = Array.ConvertAll(parallelogramPoints, p => GraphicMath.RoundPoint(context.SensorToClient(p)));
      buffer.DrawPolygon(drawColor, points, lineWidth);

      // The unrounded sensor corners are passed on so the label box is computed from the same
      // geometry as the outline.
      PaintLabel(buffer, context, parallelogramPoints);
    }
    public override void PaintOrigin(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, SolmetorEditFlags editMode)
    {
      // The origin marker sits at the parallelogram's center, the midpoint of the 0–2 diagonal,
      // for every edit mode.
      Point rotationPoint = GraphicMath.RoundPoint(context.SensorToClient(RotationPoint));

      switch (editMode)
      {
      case SolmetorEditFlags.Location:
        DrawMoveOrigin(buffer, rotationPoint, GraphicMath.Round(Parallelogram.Location.Row), GraphicMath.Round(Parallelogram.Location.Column));
        break;
      case SolmetorEditFlags.Rotation:
        DrawRotateOrigin(buffer, rotationPoint, GraphicMath.Round(Parallelogram.Rotation));
        break;
      case SolmetorEditFlags.Size:
        DrawResizeOrigin(buffer, rotationPoint, 0,
                         GraphicMath.Round(Parallelogram.Width), GraphicMath.Round(Parallelogram.Height));
        break;
      case SolmetorEditFlags.Skew:
        DrawSkewOrigin(buffer, rotationPoint, 0, GraphicMath.Round(Parallelogram.InteriorAngle));
        break;
      }
    }
    /// <summary>
    /// Keyboard editing. dx and dy are integer steps, and each branch rounds the current values so
    /// repeated key presses land on whole pixels and whole degrees.
    /// </summary>
    public override void Adjust(SolmetorEditFlags editMode, int dx, int dy)
    {
      switch (editMode)
      {
      case SolmetorEditFlags.Rotation:
        {
          // The center is captured before the rotation changes, because RotationPoint is derived
          // from the current rotation.
          SolmetorImageLocation rotationPoint = RotationPoint;
          PointF rotationCenter = new PointF(rotationPoint.Column, rotationPoint.Row);
          // A positive dx turns clockwise on screen, since it is subtracted from the
          // counter-clockwise rotation angle.
          float rotation = (float)GraphicMath.NormalizeAngle(GraphicMath.Round(Parallelogram.Rotation - dx));
          // The location corner is swung around the center by the actual change in angle, so the
          // center stays fixed. Only setting Rotation would pivot the shape around its location
          // corner instead.
          PointF newLocation = GraphicMath.RotatePoint(rotationCenter, Parallelogram.Location, rotation-Parallelogram.Rotation);
          Parallelogram.Rotation = rotation;
          Parallelogram.Location = (SolmetorImageLocation)newLocation;
          break;
        }
      case SolmetorEditFlags.Location:
        Parallelogram.Location = new SolmetorImageLocation(Parallelogram.Location.Row + dy, Parallelogram.Location.Column + dx);
        break;
      case SolmetorEditFlags.Size:
        if (dx + GraphicMath.Round(Parallelogram.Width) < 2)
          dx = GraphicMath.Round(Parallelogram.Width) - 2;
        if (dy + GraphicMath.Round(Parallelogram.Height) < 2)
          dy = GraphicMath.Round(Parallelogram.Height) - 2;

        // The center is read before and after the size change, and the location is shifted by the
        // difference, so resizing grows or shrinks the shape about its center rather than from its
        // location corner.
        SolmetorImageLocation orgRotationPoint = RotationPoint;
        Parallelogram.Width = (float)(dx + GraphicMath.Round(Parallelogram.Width));
        Parallelogram.Height = (float)(dy + GraphicMath.Round(Parallelogram.Height));
        SolmetorImageLocation newRotationPoint = RotationPoint;
        Parallelogram.Location = new SolmetorImageLocation(Parallelogram.Location.Row - (newRotationPoint.Row - orgRotationPoint.Row),
                                                      Parallelogram.Location.Column - (newRotationPoint.Column - orgRotationPoint.Column));
        break;
      case SolmetorEditFlags.Skew:
        // Keep the height perpendicular to the same point on the boundary
        double height = Parallelogram.Height * Math.Sin(Parallelogram.InteriorAngle * (Math.PI / 180.0));

        // For example, Height 10 at 90 degrees has a perpendicular height of 10. With dx = 30 the
        // angle becomes 60, and Height becomes 10 / sin 60 ≈ 11.55.
        Parallelogram.InteriorAngle = (float)GraphicMath.NormalizeAngle(GraphicMath.Round(Parallelogram.InteriorAngle - dx));
        Parallelogram.Height = (float)(height / Math.Sin(Parallelogram.InteriorAngle * (Math.PI / 180.0)));
        break;
      }
    }
    public override string GetAdjustUndoText(SolmetorEditFlags editMode)
    {
      // Skew has its own undo text. Every other mode uses the base class wording.
      if(editMode == SolmetorEditFlags.Skew)
        return Display.Resources.InSightDisplay.UndoEditGraphicSkew;
      return base.GetAdjustUndoText(editMode);
    }
    /// <summary>
    /// Returns seven handles: rotate, skew, one resize handle per edge, and a move handle that hits
    /// anywhere inside the shape. Each call builds new instances, so the handles' snapshots reflect
    /// the model at the moment of the call.
    /// </summary>
    public override SolmetorEditHandle[] GetEditHandles()
    {
      return new SolmetorEditHandle[] 
                {
                  new RotateHandle(this), new SkewHandle(this), 
                  new ResizeHandle(this, ResizeHandle.EdgeHandle.Top), 
                  new ResizeHandle(this, ResizeHandle.EdgeHandle.Bottom), 
                  new ResizeHandle(this, ResizeHandle.EdgeHandle.Left), 
                  new ResizeHandle(this, ResizeHandle.EdgeHandle.Right), 
                  new MoveHandle(this) 
                };
    }
    public override bool IsInBounds()
    {
      // An empty EditBounds means no constraint, so any position counts as in bounds.
      if (!EditBounds.IsEmpty)
      {
        var boundingBox = BoundingBox;
        return EditBounds.Contains(boundingBox);
      }
      return true;
    }
    /// <summary>
    /// Scales a quarter of the shorter side by the display's ImageScale, then clamps to the range 2
    /// to 5 and truncates. For example, sides 40 by 12 at scale 1 give 3, while at scale 0.5 they
    /// give 1.5, which is raised to 2.
    /// </summary>
    internal int PointHandleTolerance(ISolmetorDisplayContext context)
    {
      double shortSide = Math.Min(Parallelogram.Width, Parallelogram.Height);
      double tolerance = shortSide * context.ImageScale / 4.0;
      tolerance = Math.Min(Math.Max(tolerance, (double)2), (double)5);
      return (int)tolerance;
    }
    private void PaintLabel(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, SolmetorImageLocation[] parallelogramPoints)
    {
      // Nothing is drawn for a null or empty label.
      if(string.IsNullOrEmpty(Label))
        return;

      SolmetorFont labelFont = Font;
      if(null == labelFont)
        labelFont = buffer.DefaultFont;

      Size labelSize = Size.Ceiling(buffer.MeasureString(Label, labelFont));

      // The label is placed relative to the client-space bounding box of the corners, not relative
      // to any single edge of the tilted shape.
      RectangleF boundingBox = CalculateBoundingBox(parallelogramPoints);
      RectangleF clientBox = context.SensorToClient(boundingBox);

      Rectangle drawBox = Rectangle.Empty;

      switch (LabelPosition)
      {
      case LabelPlacement.TopEdge:
        // Centered horizontally above the box. The top is clamped to 0 so the label is not pushed
        // above the client area.
        drawBox.X = (int)Math.Floor(clientBox.X + (clientBox.Width - labelSize.Width) / 2f);
        drawBox.Y = (int)Math.Max(0, Math.Floor(clientBox.Y - labelSize.Height));
        drawBox.Width = labelSize.Width;
        drawBox.Height = labelSize.Height;
        break;
      case LabelPlacement.BottomEdge:
        drawBox.X = (int)Math.Floor(clientBox.X + (clientBox.Width - labelSize.Width) / 2f);
        drawBox.Y = (int)Math.Ceiling(clientBox.Y + clientBox.Height);
        drawBox.Width = labelSize.Width;
        drawBox.Height = labelSize.Height;
        break;
      case LabelPlacement.LeftEdge:
        // Placed to the left of the box and centered vertically. The x position is clamped to 0
        // for the same reason as the top placement.
        drawBox.X = (int)Math.Max(0, Math.Floor(clientBox.X - labelSize.Width));
        drawBox.Y = (int)Math.Floor(clientBox.Y + (clientBox.Height - labelSize.Height) / 2f);
        drawBox.Width = labelSize.Width;
        drawBox.Height = labelSize.Height;
        break;
      case LabelPlacement.RightEdge:
        drawBox.X = (int)Math.Ceiling(clientBox.X + clientBox.Width);
        drawBox.Y = (int)Math.Floor(clientBox.Y + (clientBox.Height - labelSize.Height) / 2f);
        drawBox.Width = labelSize.Width;
        drawBox.Height = labelSize.Height;
        break;
      default:
        // The default placement centers the label horizontally on the box's left edge and raises
        // it 4 pixels above the box's top.
        drawBox.X = (int)Math.Floor(clientBox.X) - labelSize.Width/2;
        drawBox.Y = (int)Math.Floor(clientBox.Y) - labelSize.Height - 4;
        drawBox.Width = labelSize.Width;
        drawBox.Height = labelSize.Height;
        break;
      }

      // An empty foreground color means the label uses the same color as the outline.
      Color color = LabelForegroundColor.IsEmpty ? GetDrawColor(context) : LabelForegroundColor;
      buffer.DrawString(Label, labelFont, color, LabelBackgroundColor, drawBox, SolmetorTextFormat.Top);
    }
    internal static RectangleF CalculateBoundingBox(SolmetorImageLocation[] points)
    {
      // An empty array gives RectangleF.Empty. Otherwise the box is the min and max over all
      // points.
      if (points.Length < 1)
        return RectangleF.Empty;

      float left = points[0].Column;
      float right = points[0].Column;
      float top = points[0].Row;
      float bottom = points[0].Row;

      for (int i = 1; i < points.Length; i++)
      {
        left = Math.Min(left, points[i].Column);
        right = Math.Max(right, points[i].Column);
        top = Math.Min(top, points[i].Row);
        bottom = Math.Max(bottom, points[i].Row);
      }

      // One is added to both extents so the box includes the last pixel column and row. For
      // example, columns 10 through 20 give a width of 11.
      return new RectangleF(left, top, right-left+1, bottom-top+1);
    }
    /// <summary>
    /// The center of the parallelogram, found as the midpoint of the diagonal from corner 0 to
    /// corner 2. Rotation edits pivot here, and size edits keep it fixed.
    /// </summary>
    internal SolmetorImageLocation RotationPoint
    {
      get
      {
        SolmetorImageLocation[] points = CalculatePoints();
        return new SolmetorImageLocation()
                 {
                   Column = (points[0].Column + points[2].Column) / 2f,
                   Row = (points[0].Row + points[2].Row) / 2f,
                 };
      }
    }
    /// <summary>
    /// Row grows downward, so each sine term is subtracted to make the angles counter-clockwise on
    /// screen. Corner 0 lies one Height along rotation plus interior angle, corner 2 one Width
    /// along rotation, and corner 3 is corner 0 plus the same width vector. For example, at the
    /// origin with Width 50, Height 30 and angles 0 and 90, the corners are (row -30, col 0), (0,
    /// 0), (0, 50) and (-30, 50).
    /// </summary>
    internal SolmetorImageLocation[] CalculatePoints()
    {
      double x, y;
      double rotation = mGraphic.Rotation * (Math.PI / 180.0);
      double angle = mGraphic.InteriorAngle * (Math.PI / 180.0);

      SolmetorImageLocation[] points = new SolmetorImageLocation[4];

      // Start at the location corner so the base edge lies at the rotation angle
      points[1] = mGraphic.Location;

      x = points[1].Column + (mGraphic.Height * Math.Cos(angle + rotation));
      y = points[1].Row - (mGraphic.Height * Math.Sin(angle + rotation));
      points[0] = new SolmetorImageLocation(y, x);

      x = points[1].Column + (mGraphic.Width * Math.Cos(rotation));
      y = points[1].Row - (mGraphic.Width * Math.Sin(rotation));
      points[2] = new SolmetorImageLocation(y, x);

      x = points[0].Column + (mGraphic.Width * Math.Cos(rotation));
      y = points[0].Row - (mGraphic.Width * Math.Sin(rotation));
      points[3] = new SolmetorImageLocation(y, x);

      return points;
    }
    /// <summary>
    /// Reverses CalculatePoints. The length and direction of B→C give Width and Rotation, and the
    /// length and direction of B→A give Height and rotation plus the interior angle. Rows are
    /// negated so the angles run counter-clockwise. For example, with B at (100, 100), C at (100,
    /// 150) and A at (50, 100), this gives Width 50, rotation 0, Height 50 and interior angle 90.
    /// </summary>
    internal void InitializeFromPoints(
      SolmetorImageLocation pointA, SolmetorImageLocation pointB, SolmetorImageLocation pointC)
    {
      float x = pointC.Column - pointB.Column;
      float y = pointB.Row - pointC.Row;
      double rotation = Math.Atan2(y, x);
      double size0 = Math.Sqrt(x * x + y * y);

      x = pointA.Column - pointB.Column;
      y = pointB.Row - pointA.Row;
      double size1 = Math.Sqrt(x * x + y * y);

      double angle = Math.Atan2(y, x);
      // The difference is not normalized, so the interior angle can come out negative or beyond
      // 180, depending on which side of B→C point A lies.
      double angleDiff = angle - rotation;

      mGraphic.Location = pointB;
      mGraphic.Width = (float)size0;
      mGraphic.Height = (float)size1;
      mGraphic.Rotation = (float)(rotation * 180 / Math.PI);
      mGraphic.InteriorAngle = (float)(angleDiff * 180 / Math.PI);
    }

    /// <summary>
    /// The values are distinct bits, but PaintLabel matches them one at a time. A combined value
    /// falls through to the default placement.
    /// </summary>
    public enum LabelPlacement
    {
      Default = 0,
      TopEdge = 1 << 0,
      BottomEdge = 1 << 1,
      LeftEdge = 1 << 2,
      RightEdge = 1 << 3,
    }

    internal abstract class ParallelogramEditHandle : SolmetorEditHandle
    {
      protected ParallelogramEditHandle(SolmetorDisplayableParallelogram graphic)
      {
        Graphic = graphic;
      }
      protected SolmetorDisplayableParallelogram Graphic { get; private set; }
      /// <summary>
      /// Hit-tests a single handle point using the owning parallelogram's size-dependent tolerance.
      /// </summary>
      protected ISolmetorHitTestResult HitTestPoint(SolmetorImageLocation mouse, SolmetorImageLocation point, ISolmetorDisplayContext context)
      {
        return HitTestPoint(mouse, point, Graphic.PointHandleTolerance(context), context);
      }
    }
    internal class MoveHandle : ParallelogramEditHandle
    {
      /// <summary>
      /// How much of the drag has already been applied. Adjust receives the total offset from the
      /// drag's start, so only the part not yet applied is added each time. For example, totals of
      /// 5 then 8 apply 5 and then 3.
      /// </summary>
      private float mAccDeltaX = 0.0f;
      private float mAccDeltaY = 0.0f;

      public MoveHandle(SolmetorDisplayableParallelogram graphic)
        : base(graphic)
      {
      }
      [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", MessageId = "2", Justification="Object is returned for other parts of the code to dispose.")]
      public override void Adjust(SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context)
      {
        var dX = mouse.Column - originalMouse.Column;
        var dY = mouse.Row - originalMouse.Row;
        var dXAdjusted = dX - mAccDeltaX;
        var dYAdjusted = dY - mAccDeltaY;
        SolmetorImageLocation loc = Graphic.Parallelogram.Location;
        loc.Row = loc.Row + dYAdjusted;
        loc.Column = loc.Column + dXAdjusted;
        Graphic.Parallelogram.Location = loc;
        mAccDeltaX += dXAdjusted;
        mAccDeltaY += dYAdjusted;
      }
      public override void MouseAdjustStart()
      {
        base.MouseAdjustStart();
        // The accumulators are reset at the start of each drag. Otherwise the offset applied
        // during the previous drag would be subtracted from the new one.
        mAccDeltaX = 0.0f;
        mAccDeltaY = 0.0f;
        Graphic.UpdateAdjustmentString(CurrentAdjustmentString);
      }
      public override void MouseAdjustStop()
      {
        base.MouseAdjustStop();
        Graphic.UpdateAdjustmentString(null);
      }
      public override ISolmetorHitTestResult HitTest(SolmetorImageLocation mouse, ISolmetorDisplayContext context)
      {
        // The move handle covers the whole interior, with the same tolerance margin that Contains
        // uses.
        if (!Graphic.Contains(mouse, context))
          return null;

        return HitTestResult.Interior.Create(this, mouse);
      }
      public override SolmetorImageLocation GetLocation(ISolmetorDisplayContext context)
      {
        return Graphic.Parallelogram.Location;
      }
      public override string CurrentAdjustmentString
      {
        get 
        {
          return string.Format(Display.Resources.InSightDisplay.EditableGraphicLocationAdjustmentFormat,
                               FormatPoint(Graphic.Parallelogram.Location));
        }
      }
      public override SolmetorEditFlags KeyboardEditMode { get { return SolmetorEditFlags.Location; } }
      public override Cursor GetMouseCursor(ISolmetorDisplayContext context)
      {
        return Cursors.SizeAll;
      }
    }
    internal class RotateHandle : ParallelogramEditHandle
    {
      [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "mOriginalLocation")]
      private PointF mRotateCenter;
      /// <summary>
      /// Location and rotation are captured when the handle is built. Each Adjust recomputes from
      /// them rather than from the current model, so successive mouse moves during a drag do not
      /// compound.
      /// </summary>
      private readonly SolmetorImageLocation mOriginalLocation;
      private readonly float mOriginalRotation;

      public RotateHandle(SolmetorDisplayableParallelogram graphic)
        : base(graphic)
      {
        mOriginalLocation = graphic.Parallelogram.Location;
        mOriginalRotation = graphic.Parallelogram.Rotation;
      }
      public override void Adjust(SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context)
      {
        // The drag angle is the change in direction from the center to the mouse between the
        // drag's start and now.
        var angle = GraphicMath.PointToPointAngle(mRotateCenter, mouse) - GraphicMath.PointToPointAngle(mRotateCenter, originalMouse);
        Graphic.Parallelogram.Location = (SolmetorImageLocation)GraphicMath.RotatePoint(mRotateCenter, mOriginalLocation, angle);
        Graphic.Parallelogram.Rotation = (float)GraphicMath.NormalizeAngle(mOriginalRotation + angle);
      }
      public override string CurrentAdjustmentString
      {
        get
        {
          return string.Format(Display.Resources.InSightDisplay.EditableGraphicRotationAdjustmentFormat,
                               FormatAngle((float)GraphicMath.NormalizeAngle(Math.Round(Graphic.Parallelogram.Rotation))));
        }
      }

      /// <summary>
      /// The rotate handle sits at the midpoint of the base edge, between corners 1 and 2, so it
      /// follows the shape as it rotates or resizes.
      /// </summary>
      private SolmetorImageLocation Location
      {
        get
        {
          var points = Graphic.CalculatePoints();
          var location = new SolmetorImageLocation()
                    {
                      Column = (points[1].Column+points[2].Column) / 2, 
                      Row = (points[1].Row+points[2].Row) / 2,
                    };
          return location;
        }
      }
      public override ISolmetorHitTestResult HitTest(SolmetorImageLocation mouse, ISolmetorDisplayContext context)
      {
        var location = Location;
        return HitTestPoint(mouse, location, context);
      }
      public override SolmetorImageLocation GetLocation(ISolmetorDisplayContext context)
      {
        return Location;
      }
      public override void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context)
      {
        DrawRotateHandle(buffer, GraphicMath.RoundPoint(context.SensorToClient(Location)));
      }
      public override Cursor GetMouseCursor(ISolmetorDisplayContext context)
      {
        return Cursors.Hand;
      }
      public override void MouseAdjustStart()
      {
        base.MouseAdjustStart();
        // The pivot is fixed at the center when the drag begins, so the rotation is measured
        // around one point for the whole drag.
        mRotateCenter = Graphic.RotationPoint;
      }
      public override void MouseAdjustStop()
      {
        base.MouseAdjustStop();
        mRotateCenter = PointF.Empty;
      }
      public override SolmetorEditFlags KeyboardEditMode
      {
        get { return SolmetorEditFlags.Rotation; }
      }
    }
    internal class ResizeHandle : ParallelogramEditHandle
    {
      /// <summary>
      /// A copy of the model taken at construction. Adjust always applies the drag to this original
      /// size and location.
      /// </summary>
      private readonly SolmetorGraphicParallelogram mOriginal;
      private double mSinRotation;
      private double mCosRotation;
      private double mSinInteriorAngle;
      public enum EdgeHandle
      {
        Top,
        Bottom,
        Left,
        Right
      }

      public ResizeHandle(SolmetorDisplayableParallelogram graphic, EdgeHandle edge)
        : base(graphic)
      {
        Edge = edge;
        mOriginal = new SolmetorGraphicParallelogram(graphic.Parallelogram);
      }
      public EdgeHandle Edge { get; private set; }
      /// <summary>
      /// The sine and cosine of the original rotation and the sine of the interior angle are cached
      /// once per drag, because every Adjust call during the drag uses them.
      /// </summary>
      public override void MouseAdjustStart()
      {
        base.MouseAdjustStart();
        {
          var rotation = mOriginal.Rotation * Math.PI / 180.0;
          mSinRotation = Math.Sin(rotation);
          mCosRotation = Math.Cos(rotation);
        }
        {
          var angle = mOriginal.InteriorAngle * Math.PI / 180.0;
          mSinInteriorAngle = Math.Sin(angle);
        }
        Graphic.UpdateAdjustmentString(CurrentAdjustmentString);
      }
      public override void MouseAdjustStop()
      {
        base.MouseAdjustStop();
        Graphic.UpdateAdjustmentString(null);
      }
      public override void Adjust(SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context)
      {
        double dx = mouse.Column - originalMouse.Column;
        double dy = mouse.Row - originalMouse.Row;
        double width = 0;
        double height = 0;
        double sizeMultiplier = 1;
        // The Top and Left handles grow the shape when dragged away from the location corner,
        // against the positive axis, so their projected delta is negated.
        if (Edge == ResizeHandle.EdgeHandle.Top || Edge == ResizeHandle.EdgeHandle.Left)
          sizeMultiplier = -1;

        switch(Edge)
        {
        case ResizeHandle.EdgeHandle.Top: case ResizeHandle.EdgeHandle.Bottom:
          {
            // This is the mouse delta along the direction perpendicular to the base, (sin r, cos
            // r) in column and row, which points toward larger rows when the rotation is 0.
            var oppositeSide = ((dy*mCosRotation) + (dx*mSinRotation)) * sizeMultiplier;
            height = oppositeSide * mSinInteriorAngle;
            break;
          }
        case ResizeHandle.EdgeHandle.Left: case ResizeHandle.EdgeHandle.Right:
          {
            // This is the mouse delta along the base direction, (cos r, -sin r). For example, at
            // rotation 0, dragging the Right edge 10 columns gives a width change of +10.
            width = ((dx * mCosRotation) - (dy * mSinRotation)) * sizeMultiplier;
            break;
          }
        }
        // A change that would leave a side shorter than 2 is limited so that side stays exactly 2.
        if ((mOriginal.Width + width) < (double)2)
          width = (float)2 - mOriginal.Width;
        if ((mOriginal.Height + height) < (double)2)
          height = (float)2 - mOriginal.Height;

        if(Graphic.Parallelogram.Rotation == 0f)
        {
          Graphic.Parallelogram.Width = (float)(mOriginal.Width + width);
          Graphic.Parallelogram.Height = (float)(mOriginal.Height + height);
        }
        else
        {
          // protect against accumulated floating point error by always subtracting 0.001 units
          Graphic.Parallelogram.Width = mOriginal.Width + (float) width - 0.001f;
          Graphic.Parallelogram.Height = mOriginal.Height + (float) height - 0.001f;
        }

        PointF location = (PointF)mOriginal.Location;
        if (Edge == EdgeHandle.Left)
        {
          location.Y += (float)(width * mSinRotation);
          location.X -= (float)(width * mCosRotation);
        }
        if (Edge == EdgeHandle.Bottom)
        {
          // Dragging Bottom moves the location corner opposite the slanted side by the height
          // change, so the top edge stays where it was. Top and Right leave the location corner
          // unchanged because those edges do not touch it.
          double angle = (mOriginal.Rotation + mOriginal.InteriorAngle) * (Math.PI / 180.0);
          location.Y += (float)(height * Math.Sin(angle));
          location.X -= (float)(height * Math.Cos(angle));
        }

        Graphic.Parallelogram.Location = (SolmetorImageLocation)location;
      }

      public override string CurrentAdjustmentString
      {
        get
        {
          return string.Format(Display.Resources.InSightDisplay.EditableGraphicSizeAdjustmentFormat,
                               FormatSize(new SizeF(Graphic.Parallelogram.Width, Graphic.Parallelogram.Height)));
        }
      }
      public override Cursor GetMouseCursor(ISolmetorDisplayContext context)
      {
        double angle = Graphic.Parallelogram.Rotation;
        // The cursor follows the rotation for the left and right edges, and is turned 90 degrees
        // for the top and bottom edges.
        if (Edge == EdgeHandle.Top || Edge == EdgeHandle.Bottom)
          angle += 90;
        return GetAngleCursor(angle, context);
      }
      public override SolmetorEditFlags KeyboardEditMode { get { return SolmetorEditFlags.Size; } }
      public override ISolmetorHitTestResult HitTest(SolmetorImageLocation mouse, ISolmetorDisplayContext context)
      {
        var points = Graphic.CalculatePoints();
        SolmetorImageLocation pointA, pointB;
        // Each edge maps to the pair of consecutive corners that bounds it. Left is 0–1, Bottom is
        // 1–2 (the base through the location corner), Right is 2–3 and Top is 3–0.
        switch(Edge)
        {
        case EdgeHandle.Left:
          pointA = points[0];
          pointB = points[1];
          break;
        case EdgeHandle.Bottom:
          pointA = points[1];
          pointB = points[2];
          break;
        case EdgeHandle.Right:
          pointA = points[2];
          pointB = points[3];
          break;
        case EdgeHandle.Top:
          pointA = points[3];
          pointB = points[0];
          break;
        default:
          return null;
        }
        // The distance is measured in client coordinates and compared with PointHandleTolerance,
        // which may differ from the sensor-space use of the same tolerance in Contains.
        PointF ptMouse = context.SensorToClient(mouse);
        PointF ptA = context.SensorToClient(pointA);
        PointF ptB = context.SensorToClient(pointB);
        double distance = GraphicMath.PointToLineSegDist(ptMouse, ptA, ptB);
        if (distance <= Graphic.PointHandleTolerance(context))
          return HitTestResult.Edge.Create(this, mouse, distance);
        return null;
      }
    }
    internal class SkewHandle : ParallelogramEditHandle
    {
      /// <summary>
      /// A copy of the model taken at construction. Its perpendicular height is what every skew
      /// drag keeps constant.
      /// </summary>
      private readonly SolmetorGraphicParallelogram mOriginal;
      public SkewHandle(SolmetorDisplayableParallelogram graphic)
        : base(graphic)
      {
        mOriginal = new SolmetorGraphicParallelogram(graphic.Parallelogram);
      }
      public override void MouseAdjustStart()
      {
        base.MouseAdjustStart();
        Graphic.UpdateAdjustmentString(CurrentAdjustmentString);
      }
      public override void MouseAdjustStop()
      {
        base.MouseAdjustStop();
        Graphic.UpdateAdjustmentString(null);
      }
      public override void Adjust(SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context)
      {
        // The perpendicular distance between base and top, taken from the snapshot so it stays the
        // same throughout the drag.
        double height = mOriginal.Height * Math.Sin(mOriginal.InteriorAngle * (Math.PI / 180.0));

        // The direction from the location corner to the mouse, with rows negated so the angle runs
        // counter-clockwise, becomes the new slanted-side direction. Subtracting the rotation
        // turns that direction into the interior angle.
        double x = mouse.Column - Graphic.Parallelogram.Location.Column;
        double y = Graphic.Parallelogram.Location.Row - mouse.Row;
        double angle = Math.Atan2(y, x);
        double rotation = Graphic.Parallelogram.Rotation * (Math.PI / 180.0);
        double angleDiff = angle - rotation;

        Graphic.Parallelogram.InteriorAngle = (float)(angleDiff * 180 / Math.PI);
        // Height is rescaled so the top edge stays at the same perpendicular distance from the
        // base, following the same rule as the keyboard Skew branch.
        Graphic.Parallelogram.Height = (float)(height / Math.Sin(angleDiff));
      }
      public override string CurrentAdjustmentString
      {
        get
        {
          float angle = Graphic.Parallelogram.InteriorAngle;
          return string.Format(Display.Resources.InSightDisplay.DisplayableParallelogramAngleAdjustmentFormatString,
                               FormatAngle(angle));
        }
      }
      public override SolmetorImageLocation GetLocation(ISolmetorDisplayContext context)
      {
        // The skew handle sits at corner 0, the far end of the slanted side from the location
        // corner, so dragging it directly sets that side's direction.
        SolmetorImageLocation location = Graphic.CalculatePoints()[0];
        return location;
      }
      public override SolmetorEditFlags KeyboardEditMode { get { return SolmetorEditFlags.Skew; } }
      public override ISolmetorHitTestResult HitTest(SolmetorImageLocation mouse, ISolmetorDisplayContext context)
      {
        var location = Graphic.CalculatePoints()[0];
        return HitTestPoint(mouse, location, context);
      }
      public override void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context)
      {
        var location = Graphic.CalculatePoints()[0];
        // Corner 0 is drawn with the resize handle glyph, and the cross cursor distinguishes it
        // from the edge handles.
        DrawResizeHandle(buffer, GraphicMath.RoundPoint(context.SensorToClient(location)));
      }
      public override Cursor GetMouseCursor(ISolmetorDisplayContext context)
      {
        return Cursors.Cross;
      }
    }
  }
}
