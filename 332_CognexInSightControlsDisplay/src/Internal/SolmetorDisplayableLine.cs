/*
 * Displays a line graphic in the view and lets the user edit it. Paint maps both endpoints to
 * client coordinates, optionally shortens the shaft and draws arrowheads, and places an optional
 * label. The edit flag Point stands for the start point and Pattern for the end point, both in
 * keyboard adjustment and in the handles. The nested handle classes take a snapshot of the
 * original endpoints in MouseAdjustStart and clear it in MouseAdjustStop, and their Adjust adds
 * the mouse delta to that snapshot, so a drag must begin with MouseAdjustStart.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Cognex.InSight;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Display.Resources;


namespace Cognex.InSight.Controls.Display.Internal {
	public class SolmetorDisplayableLine : SolmetorEditableDisplayGraphic {
		private readonly SolmetorGraphicLine mLine;
		/// <summary>
		/// Optional font for the label; when null, Paint uses the buffer's default font.
		/// </summary>
		private SolmetorFont mFont;

		public SolmetorDisplayableLine (SolmetorGraphicLine line) : this (line, (SolmetorFont)null)
		{
		}

		/// <summary>
		/// Only point and pattern editing are enabled, which GetEditHandles maps to the start
		/// point, the end point, or both.
		/// </summary>
		public SolmetorDisplayableLine (SolmetorGraphicLine line, SolmetorFont font) : base ((SolmetorGraphic)line, SolmetorEditFlags.Point | SolmetorEditFlags.Pattern)
		{
			this.mLine = line;
			this.Font = font;
		}

		public SolmetorFont Font {
			get {
				return this.mFont;
			}
			set {
				this.mFont = value;
			}
		}

		public override SolmetorGraphic InSightGraphic {
			get {
				return (SolmetorGraphic)this.mLine;
			}
		}

		public SolmetorGraphicLine Line {
			get {
				return this.mLine;
			}
		}

		public override void Paint (ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, Color transparentColor)
		{
			Color color = this.GetDrawColor (context);
			int lineWidth = this.GetLineWidth (context);
			double angle = 0.0;
			bool flag = lineWidth > 2;
			int num1 = 0;
			int num2 = 0;
			Point point1 = GraphicMath.RoundPoint (context.SensorToClient (this.mLine.StartPoint));
			Point point2 = GraphicMath.RoundPoint (context.SensorToClient (this.mLine.EndPoint));
			// Arrowhead offset: 6 pixels for lines wider than 2, else 4, split into X and Y by the
			// line angle. At angle 0 this gives num1 = 6 or 4 and num2 = 0.
			if (this.mLine.StartPointAdornment == SolmetorGraphicLineAdornment.Arrowhead || this.mLine.EndPointAdornment == SolmetorGraphicLineAdornment.Arrowhead) {
				angle = GraphicMath.PointToPointAngle (point1, point2);
				num1 = (int)Math.Round ((double)(flag ? 6 : 4) * Math.Cos (Math.PI * (-angle) / 180.0));
				num2 = (int)Math.Round ((double)(flag ? 6 : 4) * Math.Sin (Math.PI * (-angle) / 180.0));
			}
			// Each end with an arrowhead is moved inward by the offset, and the arrow is drawn at
			// that same moved point.
			Point point = this.mLine.StartPointAdornment == SolmetorGraphicLineAdornment.Arrowhead ? new Point (point1.X + num1, point1.Y + num2) : point1;
			Point pt = this.mLine.EndPointAdornment == SolmetorGraphicLineAdornment.Arrowhead ? new Point (point2.X - num1, point2.Y - num2) : point2;
			// Width 1 uses the buffer's own line routine; wider lines use an anti-aliased GDI+ pen
			// on a Graphics that is released back to the buffer afterwards.
			if (lineWidth == 1)
				buffer.DrawLine (color, point.X, point.Y, pt.X, pt.Y, lineWidth);
			else {
				using (Graphics graphics = buffer.GetGraphics ()) {
					graphics.SmoothingMode = SmoothingMode.AntiAlias;
					using (Pen pen = new Pen (color, (float)lineWidth))
						graphics.DrawLine (pen, point, pt);
				}
				buffer.ReleaseGraphics ();
			}
			if (this.mLine.StartPointAdornment == SolmetorGraphicLineAdornment.Arrowhead)
				buffer.DrawArrow (color, point1.X + num1, point1.Y + num2, -angle + 180.0, lineWidth > 2);
			if (this.mLine.EndPointAdornment == SolmetorGraphicLineAdornment.Arrowhead)
				buffer.DrawArrow (color, point2.X - num1, point2.Y - num2, -angle, lineWidth > 2);
			// A null or empty label ends painting here.
			if (this.mLine.Label == null || this.mLine.Label.Length <= 0)
				return;
			SolmetorFont font = this.Font == null ? buffer.DefaultFont : this.Font;
			SizeF sizeF = buffer.MeasureString (this.mLine.Label, font);
			// The label sits at the endpoint with the smaller client Y, up and to the left of it
			// by its measured size: at point 100, 50 with a 30 by 12 label it is drawn at 70, 38.
			Point point3 = point1.Y > point2.Y ? point2 : point1;
			buffer.DrawString (this.mLine.Label, font, color, (int)((double)point3.X - (double)sizeF.Width), (int)((double)point3.Y - (double)sizeF.Height));
		}

		/// <summary>
		/// Draws the origin marker only at the endpoint that the edit mode selects, labelled with
		/// that point's rounded row and column; any other mode draws nothing.
		/// </summary>
		public override void PaintOrigin (ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, SolmetorEditFlags editMode)
		{
			Point point1 = GraphicMath.RoundPoint (context.SensorToClient (this.mLine.StartPoint));
			Point point2 = GraphicMath.RoundPoint (context.SensorToClient (this.mLine.EndPoint));
			switch (editMode) {
				case SolmetorEditFlags.Point:
					this.DrawMoveOrigin (buffer, point1, GraphicMath.Round (this.mLine.StartPoint.Row), GraphicMath.Round (this.mLine.StartPoint.Column));
					break;
				case SolmetorEditFlags.Pattern:
					this.DrawMoveOrigin (buffer, point2, GraphicMath.Round (this.mLine.EndPoint.Row), GraphicMath.Round (this.mLine.EndPoint.Column));
					break;
			}
		}

		/// <summary>
		/// Keyboard nudge: dx is added to Column and dy to Row of the selected endpoint; other
		/// modes leave the line unchanged.
		/// </summary>
		public override void Adjust (SolmetorEditFlags editMode, int dx, int dy)
		{
			switch (editMode) {
				case SolmetorEditFlags.Point:
					this.mLine.StartPoint = new SolmetorImageLocation (this.mLine.StartPoint.Row + (double)dy, this.mLine.StartPoint.Column + (double)dx);
					break;
				case SolmetorEditFlags.Pattern:
					this.mLine.EndPoint = new SolmetorImageLocation (this.mLine.EndPoint.Row + (double)dy, this.mLine.EndPoint.Column + (double)dx);
					break;
			}
		}

		public override bool Contains (SolmetorImageLocation p, ISolmetorDisplayContext context)
		{
			// The tolerance of 3 is in image-location units, not client pixels, and context is not
			// used.
			return GraphicMath.PointToLineSegDist ((PointF)p, (PointF)this.mLine.StartPoint, (PointF)this.mLine.EndPoint) <= 3.0;
		}

		/// <summary>
		/// Reports the line's length as its area.
		/// </summary>
		public override double Area {
			get {
				return GraphicMath.PointToPointDist ((PointF)this.mLine.StartPoint, (PointF)this.mLine.EndPoint);
			}
		}

		public override RectangleF BoundingBox {
			get {
				// Union of two zero-size rectangles at the endpoints, X from Column and Y from
				// Row: start row 10, column 5 and end row 2, column 20 give X 5, Y 2, width 15,
				// height 8.
				RectangleF a = new RectangleF ((float)this.mLine.StartPoint.Column, (float)this.mLine.StartPoint.Row, 0.0f, 0.0f);
				RectangleF b = new RectangleF ((float)this.mLine.EndPoint.Column, (float)this.mLine.EndPoint.Row, 0.0f, 0.0f);
				return RectangleF.Union (a, b);
			}
		}

		public override string AdjustmentString {
			get {
				return string.Format (InSightDisplay.DisplayableLineAdjustmentFormat, (object)SolmetorEditableDisplayGraphic.FormatPoint (this.mLine.StartPoint), (object)SolmetorEditableDisplayGraphic.FormatPoint (this.mLine.EndPoint));
			}
		}

		/// <summary>
		/// Handles are returned in order: start point, end point, then the move handle, which needs
		/// both flags.
		/// </summary>
		public override SolmetorEditHandle[] GetEditHandles ()
		{
			ArrayList arrayList = new ArrayList ();
			if (this.CanEdit (SolmetorEditFlags.Point))
				arrayList.Add ((object)new SolmetorDisplayableLine.PointEditHandle (this, true));
			if (this.CanEdit (SolmetorEditFlags.Pattern))
				arrayList.Add ((object)new SolmetorDisplayableLine.PointEditHandle (this, false));
			if (this.CanEdit (SolmetorEditFlags.Point) && this.CanEdit (SolmetorEditFlags.Pattern))
				arrayList.Add ((object)new SolmetorDisplayableLine.MoveEditHandle (this));
			return (SolmetorEditHandle[])arrayList.ToArray (typeof (SolmetorEditHandle));
		}

		/// <summary>
		/// True only when both endpoints lie inside EditBounds.
		/// </summary>
		public override bool IsInBounds ()
		{
			if (this.EditBounds.Contains ((PointF)this.mLine.StartPoint))
				return this.EditBounds.Contains ((PointF)this.mLine.EndPoint);
			return false;
		}

		/// <summary>
		/// Tests against the region's bounding box, not its shape, and is true when either endpoint
		/// lies inside it.
		/// </summary>
		public override bool IsContainedInRegion (SolmetorDisplayableRegion region)
		{
			if (!region.BoundingBox.Contains ((PointF)this.Line.StartPoint))
				return region.BoundingBox.Contains ((PointF)this.Line.EndPoint);
			return true;
		}

		/// <summary>
		/// Base for the line's handles: holds the owning displayable and its line graphic, plus the
		/// endpoint snapshot taken for a drag.
		/// </summary>
		private abstract class LineEditHandle : SolmetorEditHandle {
			protected SolmetorImageLocation mOriginalStartPoint;
			protected SolmetorImageLocation mOriginalEndPoint;
			protected readonly SolmetorDisplayableLine mLine;
			protected readonly SolmetorGraphicLine mLineGraphic;

			public LineEditHandle (SolmetorDisplayableLine line)
			{
				this.mLine = line;
				this.mLineGraphic = line.Line;
			}

			public override void MouseAdjustStart ()
			{
				base.MouseAdjustStart ();
				this.mOriginalStartPoint = this.mLineGraphic.StartPoint;
				this.mOriginalEndPoint = this.mLineGraphic.EndPoint;
			}

			public override void MouseAdjustStop ()
			{
				base.MouseAdjustStop ();
				// The snapshot is reset to NaN when the drag ends.
				this.mOriginalStartPoint = SolmetorImageLocation.NaN;
				this.mOriginalEndPoint = SolmetorImageLocation.NaN;
			}

			protected float Length {
				get {
					return GraphicMath.PointToPointDist ((PointF)this.mLineGraphic.StartPoint, (PointF)this.mLineGraphic.EndPoint);
				}
			}

			/// <summary>
			/// Lines shorter than 20 image units get a tolerance of 2, others 5: a length of 15
			/// gives 2.
			/// </summary>
			protected int HandleTolerance {
				get {
					return !(this.Length < 20f) ? 5 : 2;
				}
			}
		}

		/// <summary>
		/// Handle for one endpoint; mStartPoint selects the start point when true, else the end
		/// point.
		/// </summary>
		private class PointEditHandle : LineEditHandle {
			private readonly bool mStartPoint;

			public PointEditHandle (SolmetorDisplayableLine line, bool startPoint)
			: base (line)
			{
				this.mStartPoint = startPoint;
			}

			public override ISolmetorHitTestResult HitTest (SolmetorImageLocation mouse, ISolmetorDisplayContext context)
			{
				return HitTestPoint (mouse, this.Point, this.HandleTolerance, context);
			}

			public override SolmetorImageLocation GetLocation (ISolmetorDisplayContext context)
			{
				return this.Point;
			}

			public override System.Windows.Forms.Cursor GetMouseCursor (ISolmetorDisplayContext context)
			{
				return Cursors.SizeAll;
			}

			public override void Paint (ISolmetorImageBuffer buffer, ISolmetorDisplayContext context)
			{
				this.DrawResizeHandle (buffer, GraphicMath.RoundPoint (context.SensorToClient (this.Point)));
			}

			/// <summary>
			/// New point = snapshot point + mouse delta: original row 10, column 10 with the mouse
			/// moving from 50, 50 to 53, 48 gives row 13, column 8.
			/// </summary>
			public override void Adjust (SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context)
			{
				this.Point = new SolmetorImageLocation (
					this.OriginalPoint.Row + mouse.Row - originalMouse.Row,
					this.OriginalPoint.Column + mouse.Column - originalMouse.Column);
			}

			public override string CurrentAdjustmentString {
				get {
					return SolmetorEditableDisplayGraphic.FormatPoint (this.Point);
				}
			}

			protected SolmetorImageLocation Point {
				get {
					return !this.mStartPoint ? this.mLineGraphic.EndPoint : this.mLineGraphic.StartPoint;
				}
				set {
					if (this.mStartPoint)
						this.mLineGraphic.StartPoint = value;
					else
						this.mLineGraphic.EndPoint = value;
				}
			}

			protected SolmetorImageLocation OriginalPoint {
				get {
					return !this.mStartPoint ? this.mOriginalEndPoint : this.mOriginalStartPoint;
				}
			}

			/// <summary>
			/// Maps the start point to Point and the end point to Pattern, the same modes the outer
			/// Adjust uses for each endpoint.
			/// </summary>
			public override SolmetorEditFlags KeyboardEditMode {
				get {
					return !this.mStartPoint ? SolmetorEditFlags.Pattern : SolmetorEditFlags.Point;
				}
			}
		}

		/// <summary>
		/// Handle that drags the whole line; it is hit along the segment, not at a point.
		/// </summary>
		private class MoveEditHandle : LineEditHandle {
			public MoveEditHandle (SolmetorDisplayableLine line)
				: base (line)
			{
			}

			public override ISolmetorHitTestResult HitTest (SolmetorImageLocation mouse, ISolmetorDisplayContext context)
			{
				return HitTestLine (mouse, mLineGraphic.StartPoint, mLineGraphic.EndPoint, HandleTolerance, context);
			}

			public override Cursor GetMouseCursor (ISolmetorDisplayContext context)
			{
				return Cursors.SizeAll;
			}

			/// <summary>
			/// Both endpoints get the same mouse delta, added to their snapshots, so length and
			/// angle stay as they were.
			/// </summary>
			public override void Adjust (SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context)
			{
				this.mLineGraphic.StartPoint = new SolmetorImageLocation (this.mOriginalStartPoint.Row + mouse.Row - originalMouse.Row, this.mOriginalStartPoint.Column + mouse.Column - originalMouse.Column);
				this.mLineGraphic.EndPoint = new SolmetorImageLocation (this.mOriginalEndPoint.Row + mouse.Row - originalMouse.Row, this.mOriginalEndPoint.Column + mouse.Column - originalMouse.Column);
			}

			/// <summary>
			/// Shows both endpoints, since both move.
			/// </summary>
			public override string CurrentAdjustmentString {
				get {
					return this.mLine.AdjustmentString;
				}
			}

			/// <summary>
			/// Reports Point, the same mode as the start-point handle.
			/// </summary>
			public override SolmetorEditFlags KeyboardEditMode {
				get {
					return SolmetorEditFlags.Point;
				}
			}
		}
	}
}
