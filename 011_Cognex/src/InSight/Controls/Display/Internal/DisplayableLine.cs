/*
 * Wraps three kinds of image graphics (a line, an offset marker and a set of model segments) so a
 * display can paint them, and lets the user edit the line and the offset. Painting maps each image
 * location to client pixels through the display context, rounds it, and draws on the image buffer.
 * Mouse editing goes through nested edit handles. MouseAdjustStart snapshots the original
 * geometry, each handle Adjust sets positions to that snapshot plus the total mouse displacement,
 * and MouseAdjustStop resets the snapshot to NaN, so a drag must begin with MouseAdjustStart.
 * Keyboard nudges go instead through the graphic's own Adjust with a pixel delta.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Cognex.Telvaren.InSight;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Display.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
	/// <summary>
	/// Displays a line.
	/// </summary>
    public class SolmetorDisplayableLine : SolmetorEditableDisplayGraphic
	{
        /// <summary>
        /// Constructs a line display graphic based on an InSight line graphic.
        /// </summary>
        public SolmetorDisplayableLine(SolmetorGraphicLine line)
            : this(line, (SolmetorFont)null)
        {
        }

        /// <summary>
        /// Constructs a line display graphic based on an InSight line graphic and
        /// a font for the text.
        /// </summary>
        public SolmetorDisplayableLine(SolmetorGraphicLine line, SolmetorFont font)
            : base(line, SolmetorEditFlags.Start | SolmetorEditFlags.End)
        {
            // Keeps a typed reference to the wrapped line; every edit below writes its StartPoint
            // and EndPoint directly, so changes land on the wrapped graphic.
            mLine = line;
            // A null font is allowed; Paint then falls back to the buffer's default font.
            Font = font;
        }

        /// <summary>
        /// Gets or sets the font being used to draw the line's optional text.
        /// </summary>
        public SolmetorFont Font
        {
            get { return mFont; }
            set { mFont = value; }
        }

        /// <summary>
        /// Gets the underlying CVSION graphic.
        /// </summary>
        public override SolmetorGraphic InSightGraphic { get { return mLine; } }

        /// <summary>
        /// Gets the underlying CVSION line graphic.
        /// </summary>
        public SolmetorGraphicLine Line { get { return mLine; } }

        /// <inheritdoc/>
        public override void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context)
        {
            // Color comes from the base for this context; width comes from the context for this
            // graphic's cell.
            Color color = GetDrawColor(context);
            int lineWidth = context.GetLineWidth(CellLocation);

            // Endpoints are mapped to client pixels and rounded once, so the line, both arrows and
            // the label share the same integer positions.
            Point start = GraphicMath.RoundPoint(context.SensorToClient(mLine.StartPoint));
            Point end = GraphicMath.RoundPoint(context.SensorToClient(mLine.EndPoint));

            buffer.DrawLine(color, start.X, start.Y, end.X, end.Y, lineWidth);

            // Angle of the line as drawn in client space; both arrow directions are derived from
            // it.
            double angle = GraphicMath.PointToPointAngle(start, end);

            if (mLine.StartPointAdornment == SolmetorGraphicLineAdornment.Arrowhead)
            {
                // The start arrow's direction is the end arrow's plus 180 degrees, e.g. an angle
                // of 30 gives 150 here and -30 at the end. The flag passed is true only when the
                // line is wider than 2 pixels.
                buffer.DrawArrow(color, start.X, start.Y, -angle + 180, lineWidth > 2);
            }
            if (mLine.EndPointAdornment == SolmetorGraphicLineAdornment.Arrowhead)
            {
                buffer.DrawArrow(color, end.X, end.Y, -angle, lineWidth > 2);
            }

            // The label is drawn only when it is non-null and non-empty.
            if (mLine.Label != null && mLine.Label.Length > 0)
            {
                SolmetorFont font = null == Font ? buffer.DefaultFont : Font;

                // The size is measured with the same font used to draw, so the offsets below match
                // the text.
                SizeF size = buffer.MeasureString(mLine.Label, font);

                // The label anchors at the endpoint with the smaller client Y (ties go to start),
                // with its bottom-right corner on that point. E.g. start (100,50), end (200,20)
                // and text 40x12 draw at (160,8).
                Point labelLocation = ((start.Y > end.Y) ? end : start);
                buffer.DrawString(mLine.Label, font, color, (int)(labelLocation.X - size.Width), (int)(labelLocation.Y - size.Height));
            }
        }

        /// <summary>
        /// Draws the move-origin marker at the endpoint being edited, passing that endpoint's image
        /// row and column rounded to integers; any other edit mode draws nothing.
        /// </summary>
        public override void PaintOrigin(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, SolmetorEditFlags editMode)
        {
            Point start = GraphicMath.RoundPoint(context.SensorToClient(mLine.StartPoint));
            Point end = GraphicMath.RoundPoint(context.SensorToClient(mLine.EndPoint));

            switch (editMode)
            {
                case SolmetorEditFlags.Start:
                    DrawMoveOrigin(buffer, start, GraphicMath.Round(mLine.StartPoint.Row), GraphicMath.Round(mLine.StartPoint.Column));
                    break;
                case SolmetorEditFlags.End:
                    DrawMoveOrigin(buffer, end, GraphicMath.Round(mLine.EndPoint.Row), GraphicMath.Round(mLine.EndPoint.Column));
                    break;
            }
        }

        /// <summary>
        /// Keyboard adjustment moves only the chosen endpoint, dy along rows and dx along columns.
        /// The switch matches exact values, so a combined Start|End mode is ignored.
        /// </summary>
        public override void Adjust(SolmetorEditFlags editMode, int dx, int dy)
        {
            switch (editMode)
            {
                case SolmetorEditFlags.Start:
                    mLine.StartPoint = new SolmetorImageLocation(mLine.StartPoint.Row + dy, mLine.StartPoint.Column + dx);
                    break;
                case SolmetorEditFlags.End:
                    mLine.EndPoint = new SolmetorImageLocation(mLine.EndPoint.Row + dy, mLine.EndPoint.Column + dx);
                    break;
            }
        }

        /// <summary>
        /// Hit test in image units: true when p lies within 3 of the segment between the endpoints.
        /// This threshold ignores the zoom, unlike the handle tolerance.
        /// </summary>
        public override bool Contains(SolmetorImageLocation p, ISolmetorDisplayContext context)
        {
            const int GrabDistance = 3;
            if (GraphicMath.PointToLineSegDist(p, mLine.StartPoint, mLine.EndPoint) <= GrabDistance)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// For a line, the area is its length from start to end.
        /// </summary>
        public override double Area { get { return GraphicMath.PointToPointDist(mLine.StartPoint, mLine.EndPoint); } }

        public override bool IsInBounds()
        {
            // The line is in bounds only when both endpoints lie inside EditBounds.
            return EditBounds.Contains((PointF)mLine.StartPoint) && EditBounds.Contains((PointF)mLine.EndPoint);
        }

        public override string AdjustmentString
        {
            get
            {
                return string.Format(
                    Cognex.Telvaren.InSight.Strings.DisplayableLineAdjustmentFormat,
                    FormatPoint(mLine.StartPoint),
                    FormatPoint(mLine.EndPoint));
            }
        }

        /// <summary>
        /// Adds one handle per editable endpoint, and a move handle only when both are editable,
        /// because moving shifts both points. With both flags the result holds three handles:
        /// start, end, move.
        /// </summary>
        public override SolmetorEditHandle[] GetEditHandles()
        {
            ArrayList edits = new ArrayList();

            if (CanEdit(SolmetorEditFlags.Start))
            {
                edits.Add(new PointEditHandle(this, true));
            }
            if (CanEdit(SolmetorEditFlags.End))
            {
                edits.Add(new PointEditHandle(this, false));
            }
            if (CanEdit(SolmetorEditFlags.Start) && CanEdit(SolmetorEditFlags.End))
            {
                edits.Add(new MoveEditHandle(this));
            }

            // Converts the untyped list to the typed handle array the override must return.
            return (SolmetorEditHandle[])edits.ToArray(typeof(SolmetorEditHandle));
        }

        /// <summary>
        /// Shared base for line handles. It holds the display graphic and the wrapped line, and
        /// snapshots both endpoints at drag start so Adjust can apply the total mouse displacement
        /// instead of adding up per-move steps.
        /// </summary>
        private abstract class LineEditHandle : SolmetorEditHandle
        {
            public LineEditHandle(SolmetorDisplayableLine line)
            {
                mLine = line;
                // Caches the wrapped line so the handles read and edit its points directly.
                mLineGraphic = line.Line;
            }

            public override void MouseAdjustStart()
            {
                base.MouseAdjustStart();
                // Both endpoints are saved even for a single-point handle; each subclass reads the
                // ones it needs.
                mOriginalStartPoint = mLineGraphic.StartPoint;
                mOriginalEndPoint = mLineGraphic.EndPoint;
            }

            public override void MouseAdjustStop()
            {
                base.MouseAdjustStop();
                // NaN marks that no drag is in progress.
                mOriginalStartPoint = SolmetorImageLocation.NaN;
                mOriginalEndPoint = SolmetorImageLocation.NaN;
            }

            protected float Length
            {
                // Current length in image units, recomputed on each read so it follows the line
                // while it is being dragged.
                get { return GraphicMath.PointToPointDist(mLineGraphic.StartPoint, mLineGraphic.EndPoint); }
            }

            /// <summary>
            /// Calculates the number of image pixels that the mouse may 'miss' when trying to
            /// mouse over a grip.  For really tiny lines we want to reduce the tolerance to
            /// avoid conflicts with the line itself.
            /// </summary>
            protected int HandleTolerance
            {
                // Lines under 20 image pixels long get a tolerance of 2 instead of 5. Callers
                // divide it by ImageScale, so the value acts as screen pixels converted to image
                // units.
                get { return ((Length < 20) ? 2 : 5); }
            }

            protected SolmetorImageLocation mOriginalStartPoint;
            protected SolmetorImageLocation mOriginalEndPoint;
            protected readonly SolmetorDisplayableLine mLine;
            protected readonly SolmetorGraphicLine mLineGraphic;
        }

        private class PointEditHandle : LineEditHandle
        {
            public PointEditHandle(SolmetorDisplayableLine line, bool startPoint)
                : base(line)
            {
                // True selects the start point, false the end point; every accessor below branches
                // on it.
                mStartPoint = startPoint;
            }

            public override bool MouseTest(SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                // The handle is grabbed when the mouse is within the tolerance, converted to image
                // units, of this endpoint.
                return (GraphicMath.PointToPointDist(mouse, Point) <= HandleTolerance / context.ImageScale);
            }

            public override SolmetorImageLocation GetLocation(ISolmetorDisplayContext context)
            {
                // Returns the live endpoint, so the handle tracks the line during a drag.
                return Point;
            }

            public override void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context)
            {
                // The resize handle is drawn at the endpoint's rounded client position.
                DrawResizeHandle(buffer, GraphicMath.RoundPoint(context.SensorToClient(Point)));
            }

            public override void Adjust(SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                // The new endpoint is the snapshot plus the total mouse displacement, e.g.
                // original (10,20) with the mouse moving from (5,5) to (8,4) gives (13,19).
                // Starting from the snapshot keeps repeated calls from compounding.
                Point = new SolmetorImageLocation(
                    OriginalPoint.Row + mouse.Row - originalMouse.Row,
                    OriginalPoint.Column + mouse.Column - originalMouse.Column);
            }

            public override string CurrentAdjustmentString { get { return SolmetorEditableDisplayGraphic.FormatPoint(Point); } }

            public override Cursor GetMouseCursor(ISolmetorDisplayContext context) { return Cursors.SizeAll; }

            /// <summary>
            /// Reads and writes go straight to the chosen endpoint of the wrapped line.
            /// </summary>
            protected SolmetorImageLocation Point
            {
                get { return mStartPoint ? mLineGraphic.StartPoint : mLineGraphic.EndPoint; }
                set { if (mStartPoint) mLineGraphic.StartPoint = value; else mLineGraphic.EndPoint = value; }
            }

            protected SolmetorImageLocation OriginalPoint { get { return mStartPoint ? mOriginalStartPoint : mOriginalEndPoint; } }

            /// <summary>
            /// Maps this handle to the edit mode that makes a keyboard edit move the same endpoint.
            /// </summary>
            public override SolmetorEditFlags KeyboardEditMode { get { return mStartPoint ? SolmetorEditFlags.Start : SolmetorEditFlags.End; } }

            readonly private bool mStartPoint;
        }

        private class MoveEditHandle : LineEditHandle
        {
            public MoveEditHandle(SolmetorDisplayableLine line)
                : base(line)
            {
            }

            public override bool MouseTest(SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                // The whole segment is grabbable within the same tolerance the endpoint handles
                // use.
                return (GraphicMath.PointToLineSegDist(mouse, mLineGraphic.StartPoint, mLineGraphic.EndPoint) <= HandleTolerance / context.ImageScale);
            }

            public override void Adjust(SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                // Both endpoints shift by the same displacement from their snapshots, so length
                // and angle stay unchanged.
                mLineGraphic.StartPoint = new SolmetorImageLocation(
                        mOriginalStartPoint.Row + mouse.Row - originalMouse.Row,
                        mOriginalStartPoint.Column + mouse.Column - originalMouse.Column);

                mLineGraphic.EndPoint = new SolmetorImageLocation(
                        mOriginalEndPoint.Row + mouse.Row - originalMouse.Row,
                        mOriginalEndPoint.Column + mouse.Column - originalMouse.Column);
            }

            /// <summary>
            /// Reports the whole line's text, because both points change.
            /// </summary>
            public override string CurrentAdjustmentString { get { return mLine.AdjustmentString; } }

            public override Cursor GetMouseCursor(ISolmetorDisplayContext context) { return Cursors.SizeAll; }

            /// <summary>
            /// Keyboard edits from this handle map to Start, which in the graphic's Adjust moves
            /// only the start point.
            /// </summary>
            public override SolmetorEditFlags KeyboardEditMode { get { return SolmetorEditFlags.Start; } }
        }

        private readonly SolmetorGraphicLine mLine;
        private SolmetorFont mFont;
    }

    /// <summary>
    /// Displays an offset.
    /// </summary>
    internal class SolmetorDisplayableOffset : SolmetorEditableDisplayGraphic
    {
        /// <summary>
        /// Constructs a offset display graphic based on an InSight offset graphic.
        /// </summary>
        public SolmetorDisplayableOffset(SolmetorGraphicOffset offset) : base(offset, SolmetorEditFlags.Start) { mOffset = offset; }

        /// <summary>
        /// Vector from Origin to Offset as (x = column, y = row), rotated by Angle about (0,0) and
        /// rounded. With angle 0, origin (10,10) and offset (13,14) it yields (4,3).
        /// </summary>
        private Point Offset
        {
            get
            {
                PointF unrotated = new PointF(
                        (float)(mOffset.Offset.Column - mOffset.Origin.Column),
                        (float)(mOffset.Offset.Row - mOffset.Origin.Row));
                return GraphicMath.RoundPoint(GraphicMath.RotatePoint(new PointF(0, 0), unrotated, mOffset.Angle));
            }
        }

        /// <summary>
        /// Gets the underlying CVSION graphic.
        /// </summary>
        public override SolmetorGraphic InSightGraphic { get { return mOffset; } }

        /// <summary>
        /// Gets the underlying CVSION position graphic.
        /// </summary>
        public SolmetorGraphicOffset OffsetGraphic { get { return mOffset; } }

        public override string AdjustmentString
        {
            get
            {
                // Shows the rotated vector, putting Y back in the row slot and X in the column
                // slot.
                return string.Format(
                    Cognex.Telvaren.InSight.Strings.DisplayableOffsetAdjustmentFormat,
                    FormatPoint(new SolmetorImageLocation((float)Offset.Y, (float)Offset.X)));
            }
        }

        /// <inheritdoc/>
        public override void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context)
        {
            Color color = GetDrawColor(context);
            int lineWidth = context.GetLineWidth(CellLocation);

            // The marker is drawn at the absolute Offset location, not at the rotated vector.
            Point location = GraphicMath.RoundPoint(context.SensorToClient(mOffset.Offset));

            // The arms of a plus sign run from IS_POINT_GRAPH_DIST to IS_POINT_GRAPH_SIZE pixels
            // from the center, leaving a gap in the middle.
            buffer.DrawLine(color, location.X, location.Y - IS_POINT_GRAPH_SIZE, location.X, location.Y - IS_POINT_GRAPH_DIST, lineWidth);
            buffer.DrawLine(color, location.X, location.Y - IS_POINT_GRAPH_SIZE, location.X, location.Y - IS_POINT_GRAPH_DIST, lineWidth);
            buffer.DrawLine(color, location.X, location.Y + IS_POINT_GRAPH_DIST, location.X, location.Y + IS_POINT_GRAPH_SIZE, lineWidth);
            buffer.DrawLine(color, location.X - IS_POINT_GRAPH_SIZE, location.Y, location.X - IS_POINT_GRAPH_DIST, location.Y, lineWidth);
            buffer.DrawLine(color, location.X + IS_POINT_GRAPH_DIST, location.Y, location.X + IS_POINT_GRAPH_SIZE, location.Y, lineWidth);

            // A circle of radius IS_POINT_GRAPH_SIZE centered on the marker, in a 20 by 20 pixel
            // box.
            buffer.DrawEllipse(color,
                location.X - IS_POINT_GRAPH_SIZE,
                location.Y - IS_POINT_GRAPH_SIZE,
                IS_POINT_GRAPH_SIZE * 2,
                IS_POINT_GRAPH_SIZE * 2,
                lineWidth);

            // Only a null label is skipped. The text's bottom-right corner sits
            // IS_POINT_GRAPH_SIZE pixels above the center, level with the circle's top.
            if (mOffset.Label != null)
            {
                SizeF labelSize = buffer.MeasureString(mOffset.Label);

                buffer.DrawString(
                    mOffset.Label,
                    color,
                    (int)(location.X - labelSize.Width),
                    (int)(location.Y - labelSize.Height - IS_POINT_GRAPH_SIZE));
            }
        }

        /// <summary>
        /// The marker is drawn at the absolute location, but the values passed with it are the
        /// rotated vector's row and column.
        /// </summary>
        public override void PaintOrigin(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, SolmetorEditFlags editMode)
        {
            if (editMode == SolmetorEditFlags.Start)
            {
                DrawMoveOrigin(buffer, GraphicMath.RoundPoint(context.SensorToClient(mOffset.Offset)), Offset.Y, Offset.X);
            }
        }

        /// <summary>
        /// Returns one move handle when Start is editable, otherwise an empty array rather than
        /// null.
        /// </summary>
        public override SolmetorEditHandle[] GetEditHandles()
        {
            if (CanEdit(SolmetorEditFlags.Start))
            {
                return new SolmetorEditHandle[]
                    {
                        new MoveEditHandle(this),
                    };
            }
            else
            {
                return new SolmetorEditHandle[0];
            }
        }

        /// <summary>
        /// A keyboard nudge moves the Offset location by dx columns and dy rows. Origin stays put,
        /// so the reported vector changes by the same amount before rotation.
        /// </summary>
        public override void Adjust(SolmetorEditFlags editMode, int dx, int dy)
        {
            if (editMode == SolmetorEditFlags.Start)
            {
                mOffset.Offset = new SolmetorImageLocation(mOffset.Offset.Row + dy, mOffset.Offset.Column + dx);
            }
        }

        public override bool Contains(SolmetorImageLocation p, ISolmetorDisplayContext context)
        {
            // The hit radius is the 10-pixel circle converted to image units by dividing by
            // ImageScale.
            double threshold = IS_POINT_GRAPH_SIZE / context.ImageScale;

            if (GraphicMath.PointToPointDist(p, mOffset.Offset) <= threshold)
            {
                return true;
            }

            return false;
        }

        public override double Area { get { return 1; } }

        public override bool IsInBounds()
        {
            // Only the Offset location is checked, not Origin.
            return EditBounds.Contains((PointF)mOffset.Offset);
        }

        /// <summary>
        /// The offset to the center of the circle.
        /// </summary>
        private const int IS_POINT_GRAPH_SIZE = 10;

        /// <summary>
        /// The amount to pull back from the center in drawing the plus sign.
        /// </summary>
        private const int IS_POINT_GRAPH_DIST = 2;

        internal class MoveEditHandle : SolmetorEditHandle
        {
            /// <summary>
            /// Holds the display graphic; nesting lets the handle reach its private wrapped offset.
            /// </summary>
            internal MoveEditHandle(SolmetorDisplayableOffset offset) { mOffsetGraphic = offset; }

            public override bool MouseTest(SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                // Uses the same radius as Contains, so grabbing the handle matches hitting the
                // marker.
                return (GraphicMath.PointToPointDist(mouse, mOffsetGraphic.mOffset.Offset) <= IS_POINT_GRAPH_SIZE / context.ImageScale);
            }

            public override string CurrentAdjustmentString { get { return mOffsetGraphic.AdjustmentString; } }

            public override Cursor GetMouseCursor(ISolmetorDisplayContext context) { return Cursors.SizeAll; }

            public override void MouseAdjustStart()
            {
                base.MouseAdjustStart();
                // Snapshot taken at drag start; Adjust adds the total mouse displacement to it.
                mOriginalLocation = mOffsetGraphic.mOffset.Offset;
            }

            public override void MouseAdjustStop()
            {
                base.MouseAdjustStop();
                mOriginalLocation = SolmetorImageLocation.NaN;
            }

            public override void Adjust(SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                // E.g. snapshot (50,60) with the mouse moving from (0,0) to (2,-1) gives (52,59).
                mOffsetGraphic.mOffset.Offset = new SolmetorImageLocation(
                        mOriginalLocation.Row + mouse.Row - originalMouse.Row,
                        mOriginalLocation.Column + mouse.Column - originalMouse.Column);
            }

            public override SolmetorEditFlags KeyboardEditMode { get { return SolmetorEditFlags.Start; } }

            private readonly SolmetorDisplayableOffset mOffsetGraphic;
            /// <summary>
            /// NaN while no drag is in progress.
            /// </summary>
            private SolmetorImageLocation mOriginalLocation = SolmetorImageLocation.NaN;
        }

        private readonly SolmetorGraphicOffset mOffset;
    }

    /// <summary>
    /// Displays a pattern max model.
    /// </summary>
    internal class SolmetorDisplayablePatMaxModel : SolmetorDisplayableGraphic
    {
        /// <summary>
        /// Constructs a pat max model display graphic based on an InSight pat max model graphic.
        /// </summary>
        public SolmetorDisplayablePatMaxModel(SolmetorGraphicPatternMatch patMaxModel)
        { mPatMaxModel = patMaxModel; }

        /// <inheritdoc/>
        public override void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context)
        {
            // Highlight mode applies when this graphic's color equals the model's highlight color;
            // each segment then uses its own highlight color instead of its normal one.
            bool highlight = Color.Equals(mPatMaxModel.HighlightColor);

            // The segments are in image coordinates; each one is mapped to client pixels and drawn
            // as its own line.
            SolmetorPatternMatchSegment[] segments = mPatMaxModel.GetSegments();
            Point start, end;

            // this is the best approximation that I could muster of the way
            // that PM draws its line widths.
            int lineWidth = Math.Max(1, GraphicMath.Round(context.ImageScale * 0.5));

            // Every segment uses the width computed above: half the image scale rounded, at least
            // 1. E.g. scale 4 gives 2 and scale 0.5 gives 1.
            for (int i = 0; i < segments.Length; ++i)
            {
                SolmetorPatternMatchSegment segment = segments[i];
                start = GraphicMath.RoundPoint(context.SensorToClient(segment.StartLocation));
                end = GraphicMath.RoundPoint(context.SensorToClient(segment.EndLocation));

                Color color = highlight ? segment.HighlightColor : segment.Color;
                buffer.DrawLine(color, start.X, start.Y, end.X, end.Y, lineWidth);
            }
        }

        private readonly SolmetorGraphicPatternMatch mPatMaxModel;
    }
}
