/*
 * Wraps a point graphic so the display can draw it as a plus sign inside a circle with an optional
 * label, hit-test it, and move it by keyboard or by dragging. Paint maps the image location to
 * rounded client pixels. Contains and the move handle both accept a mouse within the circle's
 * 10-pixel radius converted to image units. A drag snapshots the location in MouseAdjustStart,
 * each Adjust sets the location to that snapshot plus the total mouse displacement, and
 * MouseAdjustStop resets the snapshot to NaN. Location and Label read and write the wrapped point
 * directly.
 */
using System.Drawing;
using System.Windows.Forms;

using Cognex.InSight.Graphic;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.Telvaren.InSight;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
	/// <summary>
	/// Displays an point inside a graphic placement.
	/// </summary>
    public class SolmetorDisplayablePoint : SolmetorEditableDisplayGraphic
	{
        /// <summary>
        /// Constructs a point display graphic based on an InSight point graphic.
        /// </summary>
        public SolmetorDisplayablePoint(SolmetorGraphicPoint point)
            : this(point, (SolmetorFont)null)
        {
        }

        /// <summary>
        /// Constructs a point display graphic based on an InSight point graphic and
        /// a font for the text.
        /// </summary>
        public SolmetorDisplayablePoint(SolmetorGraphicPoint point, SolmetorFont font)
            : base(point, SolmetorEditFlags.Start)
        {
            mPoint = point;
            // Null means the buffer's default font is used when painting.
            Font = font;
        }

        /// <summary>
        /// Gets or sets the font being used to draw the point's optional text.
        /// </summary>
        public SolmetorFont Font
        {
            get { return mFont; }
            set { mFont = value; }
        }

        /// <summary>
        /// Gets or sets the center location of the point.
        /// </summary>
        public SolmetorImageLocation Location
        {
            get { return mPoint.Location; }
            set { mPoint.Location = value; }
        }

        /// <summary>
        /// Gets or sets the text of the optional label.
        /// </summary>
        public string Label
        {
            get { return mPoint.Label; }
            set { mPoint.Label = value; }
        }

        /// <summary>
        /// Gets the underlying CVSION graphic.
        /// </summary>
        public override SolmetorGraphic InSightGraphic { get { return this.PointGraphic; } }

        /// <summary>
        /// Gets the underlying CVSION point graphic.
        /// </summary>
        public SolmetorGraphicPoint PointGraphic { get { return mPoint; } }

        /// <inheritdoc/>
        public override void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context)
        {
            Color color = GetDrawColor(context);
            int lineWidth = context.GetLineWidth(CellLocation);

            // The plus sign and circle center on the rounded client position of the location.
            Point location = GraphicMath.RoundPoint(context.SensorToClient(mPoint.Location));

            // Four arms from 2 to 10 pixels out from the center, leaving a small gap in the
            // middle.
            buffer.DrawLine(color, location.X, location.Y - POINT_GRAPH_SIZE, location.X, location.Y - POINT_GRAPH_DIST, lineWidth);
            buffer.DrawLine(color, location.X, location.Y - POINT_GRAPH_SIZE, location.X, location.Y - POINT_GRAPH_DIST, lineWidth);
            buffer.DrawLine(color, location.X, location.Y + POINT_GRAPH_DIST, location.X, location.Y + POINT_GRAPH_SIZE, lineWidth);
            buffer.DrawLine(color, location.X - POINT_GRAPH_SIZE, location.Y, location.X - POINT_GRAPH_DIST, location.Y, lineWidth);
            buffer.DrawLine(color, location.X + POINT_GRAPH_DIST, location.Y, location.X + POINT_GRAPH_SIZE, location.Y, lineWidth);

            // A circle of radius POINT_GRAPH_SIZE around the center, drawn in a 20 by 20 pixel
            // box.
            buffer.DrawEllipse(color,
                location.X - POINT_GRAPH_SIZE,
                location.Y - POINT_GRAPH_SIZE,
                POINT_GRAPH_SIZE * 2,
                POINT_GRAPH_SIZE * 2,
                lineWidth);

            // Only a null label is skipped; an empty string still goes through measuring and
            // drawing.
            if (null != mPoint.Label)
            {
                SolmetorFont font = null == Font ? buffer.DefaultFont : Font;

                SizeF size = buffer.MeasureString(mPoint.Label, font);

                // The text's bottom-right corner sits POINT_GRAPH_SIZE above the center, e.g.
                // center (50,40) and text 30x12 draw at (20,18).
                buffer.DrawString(mPoint.Label, font, color, (int)(location.X - size.Width), (int)(location.Y - size.Height - POINT_GRAPH_SIZE));
            }
        }

        public override void PaintOrigin(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, SolmetorEditFlags editMode)
        {
            Point graphLocation = GraphicMath.RoundPoint(context.SensorToClient(mPoint.Location));

            if (editMode == SolmetorEditFlags.Start)
            {
                // The rounded image row and column are passed along with the marker position.
                DrawMoveOrigin(buffer, graphLocation, GraphicMath.Round(mPoint.Location.Row), GraphicMath.Round(mPoint.Location.Column));
            }
        }

        public override SolmetorEditHandle[] GetEditHandles()
        {
            // Returns one move handle when Start is editable, otherwise an empty array rather than
            // null.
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

        public override void Adjust(SolmetorEditFlags editMode, int dx, int dy)
        {
            if (editMode == SolmetorEditFlags.Start)
            {
                // dy shifts the row and dx the column.
                mPoint.Location = new SolmetorImageLocation(mPoint.Location.Row + dy, mPoint.Location.Column + dx);
            }
        }

        public override bool Contains(SolmetorImageLocation p, ISolmetorDisplayContext context)
        {
            // The 10-pixel screen radius is converted to image units, so the grab area shrinks in
            // image terms as the zoom grows.
            double threshold = POINT_GRAPH_SIZE / context.ImageScale;

            if (GraphicMath.PointToPointDist(p, mPoint.Location) <= threshold)
            {
                return true;
            }

            return false;
        }

        public override double Area { get { return 1; } }

        public override bool IsInBounds()
        {
            // Only the center is tested, so the drawn circle may extend past EditBounds.
            return EditBounds.Contains(Location);
        }

        public override string AdjustmentString
        {
            get { return string.Format(Cognex.Telvaren.InSight.Strings.EditableGraphicLocationAdjustmentFormat, FormatPoint(Location)); }
        }

        /// <summary>
        /// The offset to the center of the circle.
        /// </summary>
        private const int POINT_GRAPH_SIZE = 10;

        /// <summary>
        /// The amount to pull back from the center in drawing the plus sign.
        /// </summary>
        private const int POINT_GRAPH_DIST = 2;

        internal class MoveEditHandle : SolmetorEditHandle
        {
            internal MoveEditHandle(SolmetorDisplayablePoint point) { mPointGraphic = point; }

            public override bool MouseTest(SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                // Uses the same radius as Contains, so grabbing the handle matches hitting the
                // point.
                return (GraphicMath.PointToPointDist(mouse, mPointGraphic.mPoint.Location) <= POINT_GRAPH_SIZE / context.ImageScale);
            }

            public override string CurrentAdjustmentString { get { return mPointGraphic.AdjustmentString; } }

            public override Cursor GetMouseCursor(ISolmetorDisplayContext context) { return Cursors.SizeAll; }

            public override void MouseAdjustStart()
            {
                base.MouseAdjustStart();
                // Snapshot taken at drag start; Adjust always works from it.
                mOriginalLocation = mPointGraphic.mPoint.Location;
            }

            public override void MouseAdjustStop()
            {
                base.MouseAdjustStop();
                mOriginalLocation = SolmetorImageLocation.NaN;
            }

            public override void Adjust(SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                // E.g. snapshot (100,100) with the mouse moving from (10,10) to (12,7) gives
                // (102,97).
                mPointGraphic.mPoint.Location = new SolmetorImageLocation(
                        mOriginalLocation.Row + mouse.Row - originalMouse.Row,
                        mOriginalLocation.Column + mouse.Column - originalMouse.Column);
            }

            public override SolmetorEditFlags KeyboardEditMode { get { return SolmetorEditFlags.Start; } }

            private readonly SolmetorDisplayablePoint mPointGraphic;
            /// <summary>
            /// NaN while no drag is in progress.
            /// </summary>
            private SolmetorImageLocation mOriginalLocation = SolmetorImageLocation.NaN;
        }
        private readonly SolmetorGraphicPoint mPoint;
        private SolmetorFont mFont;
    }
}
