using Cognex.InSight;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Display.Internal;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display
{
    /// <summary>
    /// A class that represents a point to be display on the sensor image.
    /// </summary>
    public class SolmetorDisplayablePoint : SolmetorEditableDisplayGraphic
    {
        /// <summary>
        /// Actual sensor-side point graphic data.
        /// </summary>
        readonly SolmetorGraphicPoint mPoint;

        /// <summary>
        /// Width of square in image pixels.
        /// </summary>
        const int IS_POINT_GRAPH_SIZE = 10;

        /// <summary>
        /// Distance from center of point that graphic lines are drawn.
        /// </summary>
        const int IS_POINT_GRAPH_DIST = 2;

        /// <summary>
        /// Creates a new point graphic shown on the display.
        /// </summary>
        /// <param name="point">Point graphic with coordinates and drawing settings.</param>
        public SolmetorDisplayablePoint(SolmetorGraphicPoint point)
            : this(point, null)
        {
        }

        /// <summary>
        /// Creates a new point graphic shown on the display.
        /// </summary>
        /// <param name="point">Point graphic with coordinates and drawing settings.</param>
        /// <param name="font">Font for the point label.</param>
        public SolmetorDisplayablePoint(SolmetorGraphicPoint point, SolmetorFont font)
            : base(point, SolmetorEditFlags.AdjustableLocation)
        {
            // Kept so Location and Label edit the same graphic the base class was given.
            mPoint = point;
            Font = font;
        }

        SolmetorFont mFont;
        /// <summary>
        /// Gets / sets the font for the point graphic label.
        /// </summary>
        public SolmetorFont Font
        {
            get { return mFont; }
            set { mFont = value; }
        }

        /// <summary>
        /// Gets / sets the point coordinates.
        /// </summary>
        public SolmetorImageLocation Location
        {
            get { return mPoint.Location; }
            set { mPoint.Location = value; }
        }

        /// <summary>
        /// Gets / sets the point label.
        /// </summary>
        public string Label
        {
            get { return mPoint.Label; }
            set { mPoint.Label = value; }
        }

        /// <summary>
        /// Get the underlying point graphic that was used to create this object.
        /// </summary>
        public override SolmetorGraphic InSightGraphic
        {
            get { return PointGraphic; }
        }

        /// <summary>
        /// Get the underlying point graphic that was used to create this point.
        /// </summary>
        public SolmetorGraphicPoint PointGraphic { get { return mPoint; } }

        /// <summary>
        /// Calculates area of bounding rectangle.
        /// </summary>
        public override double Area
        {
            // Fixed area so a point always ranks as the smallest graphic regardless of position.
            get { return 1.0; }
        }

        /// <summary>
        /// Gets a rectangle that bounds the mPoint.
        /// </summary>
        public override RectangleF BoundingBox
        {
            get
            {
                SolmetorImageLocation location = Location;
                // Column maps to X and Row to Y.
                return new RectangleF(location.Column, location.Row, 1.0f, 1.0f);
            }
        }

        /// <summary>
        /// A string describing the location of the point during an adjustment.
        /// </summary>
        public override string AdjustmentString
        {
            get
            {
                return String.Format(Resources.InSightDisplay.EditableGraphicLocationAdjustmentFormat,
                        FormatPoint(Location));
            }
        }

        /// <summary>
        /// Draw the point graphic with a plus-shaped icon surrounding it.
        /// </summary>
        /// <param name="buffer">Image buffer on which to draw the point.</param>
        /// <param name="context">Describes mapping between sensor data and client areas.</param>
        /// <param name="transparentColor">Color of static image that should be treated as invisible.
        /// If <c>Color.Empty</c>, object should never treat its drawing colors as transparent.</param>        
        public override void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, Color transparentColor)
        {
            Color drawColor = GetDrawColor(context);
            int lineWidth = GetLineWidth(context);

            /* Convert from Solmetor coordinate system to location in the canvas */
            Point location = GraphicMath.RoundPoint(context.SensorToClient(Location));

            /* Draw graphic lines */
            buffer.DrawLine(drawColor, location.X, location.Y - IS_POINT_GRAPH_SIZE, location.X, location.Y - IS_POINT_GRAPH_DIST, lineWidth);
            // Redraws the upper arm drawn just before.
            buffer.DrawLine(drawColor, location.X, location.Y - IS_POINT_GRAPH_SIZE, location.X, location.Y - IS_POINT_GRAPH_DIST, lineWidth);
            buffer.DrawLine(drawColor, location.X, location.Y + IS_POINT_GRAPH_DIST, location.X, location.Y + IS_POINT_GRAPH_SIZE, lineWidth);
            buffer.DrawLine(drawColor, location.X - IS_POINT_GRAPH_SIZE, location.Y, location.X - IS_POINT_GRAPH_DIST, location.Y, lineWidth);
            buffer.DrawLine(drawColor, location.X + IS_POINT_GRAPH_DIST, location.Y, location.X + IS_POINT_GRAPH_SIZE, location.Y, lineWidth);

            // Coordinates far off-screen can overflow the drawing calls; the circle and label are
            // then skipped while the arms already drawn remain.
            try
            {
                buffer.DrawEllipse(drawColor, location.X - IS_POINT_GRAPH_SIZE, location.Y - IS_POINT_GRAPH_SIZE, IS_POINT_GRAPH_SIZE * 2, IS_POINT_GRAPH_SIZE * 2, lineWidth);

                if (mPoint.Label != null)
                {
                    SolmetorFont fnt = (Font == null) ? buffer.DefaultFont : this.Font;

                    /* Find label size */
                    SizeF labelSize = buffer.MeasureString(mPoint.Label, fnt);
                    // The label sits up and to the left of the marker, its bottom edge level with
                    // the top of the circle.
                    buffer.DrawString(mPoint.Label, fnt, drawColor, (int)(location.X - labelSize.Width), (int)(location.Y - labelSize.Height - IS_POINT_GRAPH_SIZE));
                }
            }
            catch (OverflowException)
            {
                // avoid issue where drawing fails when the points are too far away.
                // just don't bother with the labels and such if so.
            }
        }

        public override void PaintOrigin(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, SolmetorEditFlags editMode)
        {
            SolmetorImageLocation loc = Location;

            /* Convert from Solmetor coordinate system to location in the canvas */
            Point canvasLoc = GraphicMath.RoundPoint(context.SensorToClient(loc));
            // The move origin is drawn only while the location is being edited.
            if (editMode == SolmetorEditFlags.AdjustableLocation)
            {
                // Passes the rounded sensor row and column, not canvas values, for the origin
                // readout.
                DrawMoveOrigin(buffer, canvasLoc, GraphicMath.Round(loc.Row), GraphicMath.Round(loc.Column));
            }
        }

        public override SolmetorEditHandle[] GetEditHandles()
        {
            if (CanEdit(SolmetorEditFlags.AdjustableLocation))
            {
                return new SolmetorEditHandle[] { new MoveEditHandle(this) };
            }
            else
            {
                return new SolmetorEditHandle[0];
            }
        }

        public override void Adjust(SolmetorEditFlags editMode, int dx, int dy)
        {
            if (editMode == SolmetorEditFlags.AdjustableLocation)
            {
                SolmetorImageLocation loc = Location;
                // dx moves the column and dy the row.
                Location = new SolmetorImageLocation(loc.Row + dy, loc.Column + dx);
            }
        }

        public override bool Contains(SolmetorImageLocation p, ISolmetorDisplayContext context)
        {
            // IS_POINT_GRAPH_SIZE is in client pixels; dividing by ImageScale turns it into image
            // pixels so the hit radius matches the drawn circle at any zoom.
            return GraphicMath.PointToPointDist(p, Location) <= (IS_POINT_GRAPH_SIZE / context.ImageScale);
        }

        /// <summary>
        /// Returns whether the point is in the editor specifiec bounds.
        /// </summary>
        /// <returns>Whether the point is in the editor specifiec bounds.</returns>
        public override bool IsInBounds()
        {
            return EditBounds.Contains(Location);
        }

        /// <summary>
        /// Returns whether a SolmetorDisplayablePoint is contained inside its relevant region.
        /// </summary>        
        /// <returns>Whether the point is in its relevant region.</returns>
        public override bool IsContainedInRegion(SolmetorDisplayableRegion region)
        {
            return region.BoundingBox.Contains(this.Location);
        }

        /// <summary>
        /// Drag handle that moves the whole point with the mouse.
        /// </summary>
        private class MoveEditHandle : SolmetorEditHandle
        {
            internal MoveEditHandle(SolmetorDisplayablePoint point)
            {
                mPointGraphic = point;
            }

            readonly SolmetorDisplayablePoint mPointGraphic;
            /// <summary>
            /// NaN outside a drag, so the offsets below only mean anything between MouseAdjustStart
            /// and MouseAdjustStop.
            /// </summary>
            private SolmetorImageLocation mOriginalLocation = SolmetorImageLocation.NaN;

            // Override SolmetorEditHandle.CurrentAdjustmentString
            public override string CurrentAdjustmentString
            {
                get
                {
                    return mPointGraphic.AdjustmentString;
                }
            }

            public override SolmetorEditFlags KeyboardEditMode
            {
                get { return SolmetorEditFlags.AdjustableLocation; }
            }

            public override ISolmetorHitTestResult HitTest(SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                return HitTestPoint(mouse, mPointGraphic.Location, IS_POINT_GRAPH_SIZE, context);
            }

            public override Cursor GetMouseCursor(ISolmetorDisplayContext context)
            {
                return Cursors.SizeAll;
            }

            public override void MouseAdjustStart()
            {
                base.MouseAdjustStart();

                // Captured at drag start so each Adjust applies the total mouse offset from there
                // rather than accumulating increments.
                mOriginalLocation = mPointGraphic.Location;
            }

            public override void MouseAdjustStop()
            {
                base.MouseAdjustStop();

                mOriginalLocation = SolmetorImageLocation.NaN;
            }

            public override void Adjust(SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                // Absolute placement from the start position keeps rounding errors from building
                // up across mouse moves.
                mPointGraphic.Location = new SolmetorImageLocation(
                    mOriginalLocation.Row + (mouse.Row - originalMouse.Row),
                    mOriginalLocation.Column + (mouse.Column - originalMouse.Column));
            }
        }
    }
}
