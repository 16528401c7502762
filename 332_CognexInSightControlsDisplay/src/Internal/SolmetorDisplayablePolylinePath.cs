using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Cognex.InSight.Controls.Display.Internal.PolylineEditHandles;
using Cognex.InSight;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Graphic;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// An open path of connected rectangular regions, one composite subregion per segment. A path
    /// with N segments has N+1 vertices, and vertex i is the shared end of segment i-1 and start of
    /// segment i.
    /// </summary>
    public class SolmetorDisplayablePolylinePath : SolmetorEditableDisplayGraphic, IRotatablePolylineShape, IEditablePolylineShape, IPolylineShape, IScalablePolylineShape
    {
        protected SolmetorGraphicCompositeBase mComposite;
        protected Rectangle mEditBounds;
        protected int mLastVertexIndex;
        /// <summary>
        /// When true, AdjustmentString reports the selected vertex position instead of the bounding
        /// box. Every whole-shape move, rotate or scale clears it.
        /// </summary>
        private bool mLastAdjustWasForVertex;

        /// <summary>
        /// These are rebuilt on each GetEditHandles call while point editing is allowed, so they
        /// always match the current segment count.
        /// </summary>
        private readonly List<RegionHeightEditHandle> mHeightHandles = new List<RegionHeightEditHandle>();

        public SolmetorDisplayablePolylinePath(SolmetorGraphicPolylinePath composite)
            : base(composite, PossibleEditModes, composite.EditFlags)
        {
            mComposite = composite;
        }

        /// <summary>
        /// Builds one segment per consecutive point pair, all with the same height. For example, 4
        /// points give 3 segments.
        /// </summary>
        public SolmetorDisplayablePolylinePath(SolmetorImageLocation[] pts, float height)
        {
            //require at least two points
            if (pts.Length < 2)
            {
                throw new ArgumentException();
            }

            //convert points to sub-regions
            SolmetorImageLocation prev = pts[0];
            SolmetorImageLocation next;
            List<SolmetorCompositeSubregion> regions = new List<SolmetorCompositeSubregion>();
            // Each pass reuses the previous end point as the next start, so adjacent segments
            // share their joint exactly.
            for (int i = 1; i < pts.Length; i++)
            {
                next = pts[i];
                SolmetorGraphicRegion graphic = CreateRegion(prev, next, height);
                SolmetorCompositeSubregion region = new SolmetorCompositeSubregion(graphic, SolmetorCompositeOperation.Add);
                regions.Add(region);

                prev = next;
            }
            mComposite = new SolmetorGraphicPolylinePath(regions.ToArray());

        }
        /// <summary>
        /// Maps every original point from the original box to the box resized by dragging one side.
        /// Points are scaled about the box center, and then the center moves to the new box center.
        /// The caller passes the box and points captured at drag start, so repeated calls do not
        /// compound.
        /// </summary>
        public void ScalePoints(float dx, float dy, ScaleHandleSide side, RectangleF originalBox, SolmetorImageLocation[] originalPoints)
        {
            RectangleF bounds = originalBox;
            // ScaleRight with a 100 wide box and dx 20 gives width 120 and wscale 1.2 with the
            // left edge fixed. ScaleCenter grows both sides equally, so X moves back by dx/2 while
            // the width grows by dx.
            switch (side)
            {
                case ScaleHandleSide.ScaleLeft:
                    bounds.X += dx;
                    bounds.Width -= dx;
                    break;
                case ScaleHandleSide.ScaleTop:
                    bounds.Y += dy;
                    bounds.Height -= dy;
                    break;
                case ScaleHandleSide.ScaleRight:
                    bounds.Width += dx;
                    break;
                case ScaleHandleSide.ScaleBottom:
                    bounds.Height += dy;
                    break;
                case ScaleHandleSide.ScaleCenter:
                    bounds.Width += dx;
                    bounds.Height += dy;
                    bounds.X -= (dx * 0.5f);
                    bounds.Y -= (dy * 0.5f);
                    break;
            }

            float wscale = bounds.Width / originalBox.Width;
            float hscale = bounds.Height / originalBox.Height;
            float ox = originalBox.Left + (originalBox.Width * 0.5f);
            float oy = originalBox.Top + (originalBox.Height * 0.5f);
            float nx = bounds.Left + (bounds.Width * 0.5f);
            float ny = bounds.Top + (bounds.Height * 0.5f);

            // Vertices are set in order from 0 upward. Each SetVertexLocation rebuilds the
            // segments touching vertex i from their current neighbours, so all segments are
            // consistent once the loop ends.
            for (int i = 0; i < originalPoints.Length; i++)
            {
                SolmetorImageLocation pt = originalPoints[i];
                // move to center
                pt.Column -= ox;
                pt.Row -= oy;

                // scale
                pt.Column *= wscale;
                pt.Row *= hscale;

                // move to new origin
                pt.Column += nx;
                pt.Row += ny;

                this.SetVertexLocation(i, pt);
            }
            //
            // note that translating this way does not maintain previous relative arc angle representation
            // so don't call UpdateAdjustmentString() here
            //
            mLastAdjustWasForVertex = false;
        }

        public void Rotate(double theta)
        {
            Rotate(Center, theta);
        }
        
        /// <summary>
        /// Caps the path at 100 segments, which is 101 vertices.
        /// </summary>
        public bool CanAdd()
        {
            return mComposite.Subregions.Length < 100;
        }
        /// <summary>
        /// Deleting needs at least two segments and a selected vertex, and DeleteVertex enforces
        /// the same floor.
        /// </summary>
        public bool CanDelete()
        {
            return mComposite.Subregions.Length > 1
                && mLastVertexIndex != -1
                && this.CanEdit(SolmetorEditFlags.DeletePoints);
        }

        private void DrawBoundingBox(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, RectangleF clientBox)
        {
            Color color = this.GetDrawColor(context);

            // use thin lines for the transluscent box
            int lineWidth = 1;
            if (context.State != SolmetorDisplayState.EditingGraphics)
            {
                lineWidth = GetLineWidth(context);
            }

            Point pt0 = GraphicMath.RoundPoint(clientBox.Left, clientBox.Top);
            Point pt1 = GraphicMath.RoundPoint(clientBox.Right, clientBox.Bottom);

            // This is unused by the clipping below, which uses DisplayBounds only.
            PointF origin = context.SensorToClient(new SolmetorImageLocation(context.Image.AcquiredHeight - 1, context.Image.AcquiredWidth - 1));
            int maxClientX = context.DisplayBounds.Right;
            int maxClientY = context.DisplayBounds.Bottom;

            // draw top line if visible
            if (0 <= pt0.Y && pt0.Y <= maxClientY)
            {
                int x0 = Math.Max(pt0.X, 0);
                int x1 = Math.Min(pt1.X, maxClientX);

                buffer.DrawLine(color, x0, pt0.Y, x1, pt0.Y, lineWidth, SolmetorDashStyles.Dash);
            }

            // draw bottom line if visible
            if (0 <= pt1.Y && pt1.Y <= maxClientY)
            {
                int x0 = Math.Max(pt0.X, 0);
                int x1 = Math.Min(pt1.X, maxClientX);

                buffer.DrawLine(color, x0, pt1.Y, x1, pt1.Y, lineWidth, SolmetorDashStyles.Dash);
            }

            // draw left line if visible
            if (0 <= pt0.X && pt0.X <= maxClientX)
            {
                int y0 = Math.Max(pt0.Y, 0);
                int y1 = Math.Min(pt1.Y, maxClientY);

                buffer.DrawLine(color, pt0.X, y0, pt0.X, y1, lineWidth, SolmetorDashStyles.Dash);
            }

            // draw right line if visible
            if (0 <= pt1.X && pt1.X <= maxClientX)
            {
                int y0 = Math.Max(pt0.Y, 0);
                int y1 = Math.Min(pt1.Y, maxClientY);

                buffer.DrawLine(color, pt1.X, y0, pt1.X, y1, lineWidth, SolmetorDashStyles.Dash);
            }
        }

        public override void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, System.Drawing.Color transparentColor)
        {
            int lineWidth = GetLineWidth(context);

            for (int i = 0; i < mComposite.Subregions.Length; i++)
            {
                Color lineColor = this.Color.IsEmpty ? context.UnselectedColor : this.Color;
                SolmetorCompositeSubregion subregion = mComposite.Subregions[i];
                SolmetorDisplayableRegion.RegionDimensions dim = new SolmetorDisplayableRegion.RegionDimensions((SolmetorGraphicRegion)subregion.InSightGraphic);
                // A selection index equal to the segment count means the last vertex, which is
                // highlighted through the last segment.
                if (i == mLastVertexIndex || (mLastVertexIndex == mComposite.Subregions.Length) && (i == mComposite.Subregions.Length - 1))
                    lineColor = this.GetDrawColor(context);
                PaintRectangle(dim, buffer, context, lineWidth, lineColor);
                if (i == 0)
                    PaintAxisLabels(dim, buffer, context, lineWidth, lineColor);
            }

            // An angle from CloseToHorizontal or CloseToVertical makes a single segment nearly
            // coincide with its own axis-aligned bounding box. The box is widened by 2 pixels in
            // that case so that its dashed outline stays visible.
            float angle = (float)GraphicMath.NormalizeAngle(((SolmetorGraphicRegion)mComposite.Subregions[0].InSightGraphic).Angle);
            RectangleF box = context.SensorToClient(BoundingBox);
            if (mComposite.Subregions.Length == 1)
            {
                if (CloseToHorizontal(angle) || CloseToVertical(angle))
                    box.Inflate(2.0f, 2.0f);
            }
            SolmetorImageLocation[] verts = GetAllVertices();
            // The yellow center line joins all vertices, and a path always has at least two of
            // them.
            if (verts.Length > 1)
            {
                Point ptPrev = GraphicMath.RoundPoint(context.SensorToClient(verts[0]));
                for (int j = 1; j < verts.Length; j++)
                {
                    Point ptNext = GraphicMath.RoundPoint(context.SensorToClient(verts[j]));
                    buffer.DrawLine(Color.Yellow, ptPrev.X, ptPrev.Y, ptNext.X, ptNext.Y);
                    ptPrev = ptNext;
                }

                if (context.State == SolmetorDisplayState.EditingGraphics)
                {
                    if (CanEdit(SolmetorEditFlags.Scale) || CanEdit(SolmetorEditFlags.Rotate))
                        DrawBoundingBox(buffer, context, box);
                }
            }
            PaintLabel(buffer, context, mComposite.Label, box, GetDrawColor(context));
        }

        private void PaintLabel(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, string label, RectangleF box, Color color)
        {
            if (String.IsNullOrEmpty(label))
                return;
            SolmetorFont font = buffer.DefaultFont;
            SizeF sz = buffer.MeasureString(label, font);
            PointF pt = box.Location;
            pt.X += box.Width * 0.5f;
            pt.Y += box.Height * 0.5f;
            buffer.DrawString(label, font, color, (int)(pt.X - (sz.Width / 2)), (int)(pt.Y - (sz.Height / 2)));
        }
        /// <summary>
        /// This is true within 3 degrees of 0, 180 or 360. It expects an angle already normalized
        /// to 0 to 360.
        /// </summary>
        private bool CloseToHorizontal(float angle)
        {
            return angle < 3 || angle > 357 || (angle > 177 && angle < 183);
        }

        private bool CloseToVertical(float angle)
        {
            return (angle > 87 && angle < 93) || (angle > 267 && angle < 273);
        }
        private void PaintRectangle(SolmetorDisplayableRegion.RegionDimensions dim, ISolmetorImageBuffer buffer,
            ISolmetorDisplayContext context, int lineWidth, Color color)
        {
            Point[] corners = dim.GetCornerClientPoints(context);
            buffer.SetPixel(corners[0].X, corners[0].Y, color);
            for (int i = 0; i < 4; i++)
            {
                buffer.DrawLine(color,
                    corners[i].X, corners[i].Y, corners[(i + 1) % 4].X, corners[(i + 1) % 4].Y, lineWidth);
            }
        }

        private Rectangle[] PaintAxisLabels(SolmetorDisplayableRegion.RegionDimensions dim, ISolmetorImageBuffer buffer,
            ISolmetorDisplayContext context, int lineWidth, Color color)
        {
            // returns bounding rectangles of each text drawing area so that hit test can identify the right one
            Rectangle[] labelRects = new Rectangle[2];

            Point[] corners = dim.GetCornerClientPoints(context);
            // The X arrow starts a quarter of the way along the side from corner 0 to corner 3 and
            // points across the segment.
            PointF xArrowStart = GraphicMath.OffsetPoint((PointF)corners[0], (GraphicMath.PointToPointDist((PointF)corners[0], (PointF)corners[3]) / 4.0f),
                dim.Rotation - context.TransformClientDirection(90.0));
            Point yArrowStart;
            // A straight segment puts the Y arrow at the midpoint of its first short side. A bent
            // one starts it on the center line.
            if (!dim.IsBent)
                yArrowStart = new Point((corners[0].X + corners[1].X) / 2, (corners[0].Y + corners[1].Y) / 2);
            else
            {
                // arrow start point on center line so we can cross the string that goes along with it
                PointF pt = dim.GetHandlePoint(0);
                PointF start = context.SensorToClient(pt);
                double theta = context.TransformClientDirection(-((dim.Region.Angle + 90.0f) + (dim.Region.Curve * 0.5f)) * Math.PI / 180.0);
                yArrowStart = Point.Round(GraphicMath.OffsetPoint(start, -0.5f, theta));
            }

            double xArrowTheta = context.TransformClientDirection((-dim.Rotation + 90.0));
            double yArrowTheta = context.TransformClientDirection((-dim.Rotation - (dim.Curve * 0.5f)));
            buffer.DrawArrow(color, yArrowStart.X, yArrowStart.Y, yArrowTheta, lineWidth >= 3);
            buffer.DrawArrow(color, (int)xArrowStart.X, (int)xArrowStart.Y, xArrowTheta,lineWidth >= 3);

            // draw axis labels
            SolmetorFont font = GetScaledFont(buffer.DefaultFont);
            string label = "Y";
            double labelOffsTheta = context.TransformClientDirection((-dim.Rotation - (dim.Curve * 0.5f) + 90.0)) * Math.PI / 180.0;
            SizeF desiredSize = buffer.MeasureString(label, font);
            float ptOffset = desiredSize.Height;
            // Each label is pushed one text height away from its arrow start, opposite the offset
            // direction. The returned rectangles are the areas where the text was drawn.
            PointF pos = new PointF((float)(yArrowStart.X - (ptOffset * Math.Cos(labelOffsTheta)) - desiredSize.Width / 2),
                (float)(yArrowStart.Y - (ptOffset * Math.Sin(labelOffsTheta)) - desiredSize.Height / 2));
            labelRects[0] = new Rectangle(Point.Round(pos), Size.Ceiling(desiredSize));
            buffer.DrawString(label, font, color, labelRects[0].X, labelRects[0].Y);

            label = "X";
            labelOffsTheta = context.TransformClientDirection((-dim.Rotation)) * Math.PI / 180.0;
            desiredSize = buffer.MeasureString(label, font);
            pos = new PointF((float)(xArrowStart.X - (ptOffset * Math.Cos(labelOffsTheta)) - desiredSize.Width / 4),
                (float)(xArrowStart.Y - (ptOffset * Math.Sin(labelOffsTheta)) - desiredSize.Height / 2));
            labelRects[1] = new Rectangle(Point.Round(pos), Size.Ceiling(desiredSize));
            buffer.DrawString(label, font, color, labelRects[1].X, labelRects[1].Y);
            return labelRects;
        }

        public override void PaintOrigin(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, SolmetorEditFlags editMode)
        {
            RectangleF clientBox = context.SensorToClient(BoundingBox);
            Point center = GraphicMath.RoundPoint(clientBox.Left + clientBox.Width * 0.5f, clientBox.Top + clientBox.Height * 0.5f);

            if (editMode == SolmetorEditFlags.Translate)
            {
                // For Translate, the origin readout uses the bounding box corner in image row and
                // column.
                DrawMoveOrigin(buffer, center, (int)Math.Floor(BoundingBox.Y), (int)Math.Floor(BoundingBox.X));
            }
            else if (editMode == SolmetorEditFlags.Rotate)
            {
                DrawRotateOrigin(buffer, center);
            }
            else if (editMode == SolmetorEditFlags.Scale)
            {
                DrawResizeOrigin(buffer, center, 0.0, (int)Math.Ceiling(BoundingBox.Width), (int)Math.Ceiling(BoundingBox.Height));
            }
            else if (editMode == SolmetorEditFlags.EditPoints)
            {
                if (mLastVertexIndex != -1)
                {
                    SolmetorImageLocation vertex = GetVertex(mLastVertexIndex);
                    Point vcenter = GraphicMath.RoundPoint(context.SensorToClient(vertex));
                    DrawMoveOrigin(buffer, vcenter, (int)Math.Floor(vertex.Row), (int)Math.Floor(vertex.Column));
                }
            }
        }

        public override bool CustomKeyDownHandler(KeyEventArgs e)
        {
            bool handled = false;
            if (e.KeyCode == Keys.Delete && this.CanDelete())
            {
                DeleteVertex(mLastVertexIndex);
                handled = true;
            }
            return handled;
        }

        /// <summary>
        /// Keyboard nudges arrive here. Only EditPoints keeps the vertex-style readout, and every
        /// mode refreshes the adjustment text afterwards.
        /// </summary>
        public override void Adjust(SolmetorEditFlags editMode, Int32 dx, Int32 dy)
        {
            mLastAdjustWasForVertex = false;
            switch (editMode)
            {
                case SolmetorEditFlags.Translate:
                    Translate(dx, dy);
                    break;
                case SolmetorEditFlags.Scale:
                    ScalePoints(dx, dy, ScaleHandleSide.ScaleCenter, this.BoundingBox, GetAllVertices());
                    break;
                case SolmetorEditFlags.Rotate:
                    // rotation is normally clockwise for x toward -y
                    // reverse y direction so rotation is clockwise for x toward +y and correct for sensor locations
                    // (even though display rotation is clockwise due to coordinate flip of y axis)
                    // be careful with signs on rotation and direction computations!
                    Rotate(-dx);
                    break;
                case SolmetorEditFlags.EditPoints:
                    mLastAdjustWasForVertex = true;
                    if (mLastVertexIndex != -1)
                    {
                        SolmetorImageLocation loc = GetVertex(mLastVertexIndex);
                        loc.Row += dy;
                        loc.Column += dx;
                        SetVertexLocation(mLastVertexIndex, loc);
                    }
                    break;
                case SolmetorEditFlags.EdgeFilters:
                    // do nothing;
                    break;
            }
            UpdateAdjustmentString(null);
        }

        #region SolmetorDisplayablePolylinePath-specific public members

        public SolmetorGraphicCompositeBase CompositeRegion
        {
            get { return this.mComposite; }
        }

        /// <summary>
        /// Setting this does not check the range. -1 means no vertex is selected.
        /// </summary>
        public Int32 SelectedPoint
        {
            get { return mLastVertexIndex; }
            set { mLastVertexIndex = value; }
        }

        private bool RegionInBounds(SolmetorGraphicRegion region)
        {
            SolmetorDisplayableRegion.RegionDimensions dims = new SolmetorDisplayableRegion.RegionDimensions(region);
            return EditBounds.Contains(dims.Bounds);
        }

        #endregion

        #region Vertex management

        protected int VertexCount
        {
            get { return mComposite.Subregions.Length + 1; }
        }

        internal void AppendVertex(SolmetorImageLocation location)
        {
            InsertVertex(VertexCount, location);
        }

        /// <summary>
        /// custom path implementation of appending a point:
        /// a new line segment with the same width and height as the last
        /// is extended off the end of the path at a 30 degree angle change from the previous line
        /// to create a first new line segment and the next segment continues on
        /// away from the end of the previous line segment in the same direction,
        /// with both segments still inside the original image bounds,
        /// if that is not possible then the new segment continues straight and the full size will not be maintained.
        /// </summary>
        internal void AppendVertex()
        {
            if (VertexCount < 2)
                return;

            SolmetorImageLocation lastPt = GetVertex(VertexCount - 1);
            SolmetorImageLocation prevPt = GetVertex(VertexCount - 2);
            // angle between previous 2 points, which is angle of line start after appending a vertex
            double baseAngle = GraphicMath.PointToPointAngle(prevPt, lastPt);
            // distance between previous two points, which is length of start of new line after appending a vertex
            float segmentDist = GraphicMath.PointToPointDist(prevPt, lastPt);
            double offsetAngle = baseAngle;
            SolmetorGraphicRegion newRegion = null;
            for (int i = 0; i <= 360 / 30; i++)
            {
                // offset the angle in 30 degree steps each direction until we can create a child region to append
                offsetAngle = GraphicMath.NormalizeAngle(offsetAngle - 30);

                // create new child regions to test if the appended point is in bounds
                const float kOffsetFraction = 1.0f;
                // new point to append as outside end of new line segment
                PointF newPt = GraphicMath.OffsetPoint(lastPt, segmentDist / kOffsetFraction, offsetAngle);
                newRegion = CreateRegion(lastPt, newPt);

                // see if all the image pixels under the child line are in bounds, i.e. the child is contained in the image region.
                if (RegionInBounds(newRegion))
                {
                    // all is well, this is the best angle to continue path over image without going off the side,
                    // so use what we have
                    break;
                }
                else
                {
                    // if which half length appended segment works is flexible, then could try halving segment length to try to fit in less growth away from baseAngle.
                    newPt = GraphicMath.OffsetPoint(lastPt, (segmentDist / 2) / kOffsetFraction, offsetAngle);
                    newRegion = CreateRegion(lastPt, newPt);
                    if (RegionInBounds(newRegion))
                    {
                        // all is well, this is the best angle to continue path over image without going off the side,
                        // so use what we have
                        break;
                    }
                    // else try another angle
                    newRegion = null;
                }
            }

            // if we never succeeded, just continue the line full length and let user worry about it
            if (newRegion == null)
            {
                // new point to append as outside end of new line segment
                PointF newPt = GraphicMath.OffsetPoint(lastPt, (segmentDist / 2), GraphicMath.NormalizeAngle(baseAngle));
                newRegion = CreateRegion(lastPt, newPt);
            }
            if (newRegion != null)
                mComposite.InsertRegion(mComposite.Subregions.Length, newRegion, SolmetorCompositeOperation.Add);

            // This selects the new end vertex so that it can be dragged or deleted right away.
            mLastVertexIndex = VertexCount - 1;
            UpdateAdjustmentString(AdjustmentString);
        }

        /// <summary>
        /// The new vertex takes index `index`. At 0 a segment is prepended. At or past VertexCount
        /// a segment is appended and the stored index is clamped to the last vertex.
        /// </summary>
        protected void InsertVertex(int index, SolmetorImageLocation location)
        {
            // vertices are pairs of adjacent regions (subregions), with common point being the second point of the
            // first subregion and the first point of the second subregion.
            //
            // start point and end point are at the center of the region.

            if (index == 0)
            {
                SolmetorImageLocation next = GetVertex(0);
                SolmetorGraphicRegion newFirstRegion = CreateRegion(location, next);
                mComposite.InsertRegion(0, newFirstRegion, SolmetorCompositeOperation.Add);
            }
            else if (index >= VertexCount)
            {
                SolmetorImageLocation prev = GetVertex(mComposite.Subregions.Length);
                SolmetorGraphicRegion newLastRegion = CreateRegion(prev, location);
                mComposite.InsertRegion(mComposite.Subregions.Length, newLastRegion, SolmetorCompositeOperation.Add);
                index = VertexCount - 1;
            }
            else if (index < VertexCount)
            {
                SolmetorImageLocation prev = GetVertex(index - 1);
                SolmetorImageLocation loc = location;
                SolmetorImageLocation next = GetVertex(index);
                // A segment from the new point to the old vertex at `index` is inserted first.
                // SetVertexLocation then reshapes the previous segment to end at the new point,
                // which splits the old segment in two.
                SolmetorGraphicRegion leftRegion = CreateRegion(loc, next);
                mComposite.InsertRegion(index, leftRegion, SolmetorCompositeOperation.Add);
                SetVertexLocation(index, location);
            }
            mLastVertexIndex = index;
        }

        /// <summary>
        /// Refuses to go below one segment, that is, two vertices. The removed vertex's index is
        /// kept as the selection, clamped at the end.
        /// </summary>
        internal void DeleteVertex(int index)
        {
            // must have at least 3, so this polyline is at least one region and one vertex, which is marginal for a polyline
            if (VertexCount <= 2)
                return;

            // vertices are pairs of adjacent regions (subregions), with common point being the second point of the
            // first subregion and the first point of the second subregion.

            if (index == 0)
            {
                // just remove the subregion, vertex is automatically gone with it
                // vertices are pairs of adjacent regions (subregions). subregions and vertices both exist,
                // but the boundary of one segment is the end of the previous segment and the start point of the next,
                // although it is sometimes formed by an independent code path from the end of the previous,
                // often because the entire path is being moved by one segment as a chain.
                //
                // all start and end points are at the center of their respective region.
                mComposite.DeleteSubregionByIndex(0);
                mLastVertexIndex = 0;
            }
            else if (index == VertexCount - 1)
            {
                // just remove the subregion, vertex is automatically gone with it
                mComposite.DeleteSubregionByIndex(mComposite.Subregions.Length - 1);
                mLastVertexIndex = VertexCount - 1;
            }
            else
            {
                // index != 0 and index != last, so point is the joint of two regions:
                // delete the second region, and move the first to the position of the second; the two continue end to end

                SolmetorImageLocation loc = GetVertex(index + 1);
                mComposite.DeleteSubregionByIndex(index);
                SetVertexLocation(index, loc);
                mLastVertexIndex = index;
            }
        }

        #endregion

        #region IEditableDisplayGraphic - superclass abstract members

        /// <summary>
        /// The union of all segment bounds. It is empty with no segments.
        /// </summary>
        public override System.Drawing.RectangleF BoundingBox
        {
            get
            {
                if (mComposite.Subregions.Length < 1)
                {
                    return RectangleF.Empty;
                }

                SolmetorDisplayableRegion.RegionDimensions dims = GetRegionDimensions(0);
                RectangleF bounds = dims.Bounds;
                for (int i = 1; i < mComposite.Subregions.Length; i++)
                {
                    dims = GetRegionDimensions(i);
                    if (dims != null)
                    {
                        RectangleF nextBounds = dims.Bounds;
                        bounds = RectangleF.Union(nextBounds, bounds);
                    }
                }
                return bounds;
            }
        }
        #endregion

        #region interface implementations

        ISolmetorEditableDisplayGraphic IPolylineShape.Graphic
        { get { return this; } }

        bool IPolylineShape.IsClosed
        { get { return false; } }

        int IPolylineShape.PointCount
        { get { return VertexCount; } }

        SolmetorImageLocation IPolylineShape.GetPoint(int pointIndex)
        { return GetVertex(pointIndex); }


        bool IEditablePolylineShape.CanDeletePoint(int pointIndex)
        { return CanDelete(); }

        void IEditablePolylineShape.DeletePoint(int pointIndex)
        { DeleteVertex(pointIndex); }


        /// <summary>
        /// The call is allowed only when at least two vertices would remain after deleting those
        /// before pointIndex. Index 0 has nothing before it.
        /// </summary>
        bool IEditablePolylineShape.CanDeletePointsBefore(int pointIndex)
        {
            if (!CanEdit(SolmetorEditFlags.DeletePoints))
                return false;

            if (pointIndex <= 0 || pointIndex >= VertexCount)
                return false;

            // Vertices pointIndex to VertexCount-1 survive. For example, 5 vertices and pointIndex
            // 3 leave 2.
            int numSegmentsRemaining = VertexCount - pointIndex;
            if (numSegmentsRemaining < 2)
                return false;

            return true;
        }

        void IEditablePolylineShape.DeletePointsBefore(int pointIndex)
        { mComposite.DeleteSubregions(0, pointIndex); }



        /// <summary>
        /// The call is allowed only when at least two vertices, 0 to pointIndex, would remain, and
        /// pointIndex is not the last vertex.
        /// </summary>
        bool IEditablePolylineShape.CanDeletePointsAfter(int pointIndex)
        {
            if (!CanEdit(SolmetorEditFlags.DeletePoints))
                return false;

            if (pointIndex < 0 || pointIndex >= VertexCount - 1)
                return false;

            int numSegmentsRemaining = pointIndex + 1;
            if (numSegmentsRemaining < 2)
                return false;

            return true;
        }

        void IEditablePolylineShape.DeletePointsAfter(int pointIndex)
        {
            // This drops segments from pointIndex onward, so vertex pointIndex becomes the last
            // vertex.
            int deleteCount = mComposite.Subregions.Length - pointIndex;
            mComposite.DeleteSubregions(pointIndex, deleteCount);
        }


        void IEditablePolylineShape.SetPoint(int pointIndex, SolmetorImageLocation location)
        { SetVertexLocation(pointIndex, location); }


        bool IEditablePolylineShape.CanInsertPoint(int insertIndex)
        { return CanAdd() && this.CanEdit(SolmetorEditFlags.AddPoints); }

        void IEditablePolylineShape.InsertPoint(int insertIndex, SolmetorImageLocation location)
        { InsertVertex(insertIndex, location); }

        void IEditablePolylineShape.UpdateAdjustmentString(string newAdjustmentString)
        { base.UpdateAdjustmentString(newAdjustmentString); }

        bool IEditablePolylineShape.CanOpenPolygon(int pointIndex)
        { return false; }

        void IEditablePolylineShape.OpenPolygon(int pointIndex)
        {
            // not supported for paths
        }

        bool IEditablePolylineShape.CanClosePolyline()
        { return false; }

        void IEditablePolylineShape.ClosePolyline()
        {
            // not supported for paths
        }

        SolmetorImageLocation[] IScalablePolylineShape.CloneVertices()
        { return GetAllVertices(); }

        void IScalablePolylineShape.Scale(float dx, float dy, ScaleHandleSide side, RectangleF originalBox, SolmetorImageLocation[] originalPoints)
        {
            ScalePoints(dx, dy, side, originalBox, originalPoints);
        }


        #endregion

        #region ISolmetorDisplayGraphic members

        /// <summary>
        /// This is the bounding box area, not the summed area of the segments.
        /// </summary>
        public override double Area
        {
            get
            {
                RectangleF box = BoundingBox;
                return box.Width * box.Height;
            }
        }

        #endregion

        #region IRotatablePolylineShape/IScalablePolylineShape API

        public SolmetorImageLocation Center
        {
            get
            {
                RectangleF temp = BoundingBox;
                return new SolmetorImageLocation(
                    new PointF
                        {
                            Y = temp.Y + (temp.Height * 0.5f),
                            X = temp.X + (temp.Width * 0.5f)
                        });
            }
        }

        #endregion

        #region ISolmetorEditableDisplayGraphic members

        public override string AdjustmentString
        {
            get
            {
                // if we're setting after a single vertex move, show that vertex position
                if (mLastAdjustWasForVertex && mLastVertexIndex != -1)
                {
                    SolmetorImageLocation point = GetVertex(mLastVertexIndex);
                    return String.Format(InSightDisplay.DisplayablePolygonAdjustmentFormat,
                        mLastVertexIndex, SolmetorEditableDisplayGraphic.FormatPoint(point));
                }
                else
                {
                    // else show bounding box information after a resize, move, or rotate
                    RectangleF boundingBox;
                    // Location is floored and size ceilinged, so the readout always covers the
                    // whole box. For example, X 10.6 gives 10 and width 20.2 gives 21.
                    boundingBox = new Rectangle();
                    boundingBox.X = (float)Math.Floor(BoundingBox.X);
                    boundingBox.Y = (float)Math.Floor(BoundingBox.Y);
                    boundingBox.Width = (float)Math.Ceiling(BoundingBox.Width);
                    boundingBox.Height = (float)Math.Ceiling(BoundingBox.Height);
                    string location = SolmetorEditableDisplayGraphic.FormatPoint(boundingBox.Location);
                    string size = SolmetorEditableDisplayGraphic.FormatSize(boundingBox.Size);
                    return String.Format(InSightDisplay.DisplayableScreenRectangleAdjustmentFormat, location, size);
                }
            }
        }

        #endregion

        #region ISolmetorDisplayGraphic members

        public override SolmetorEditHandle[] GetEditHandles()
        {
            List<SolmetorEditHandle> handles = new List<SolmetorEditHandle>();
            SolmetorImageLocation[] vertices = GetAllVertices();

            if (CanEdit(SolmetorEditFlags.Rotate))
            {
                handles.Add(new RotateHandle(this));
            }

            // Height handles come in pairs per segment, top then bottom, and each pair carries its
            // segment index.
            if (CanEdit(SolmetorEditFlags.EditPoints))
            {
                // move region vertices
                for (Int32 i = 0; i < vertices.Length; i++)
                    handles.Add(new VertexHandle(this, i));

                // adjust heights
                mHeightHandles.Clear();
                for (Int32 i = 0; i < mComposite.Subregions.Length; i++)
                {
                    SolmetorCompositeSubregion subregion = mComposite.Subregions[i];
                    SolmetorDisplayableRegion.RegionDimensions region = GetRegionDimensions(subregion);

                    RegionHeightEditHandle topHandle = new RegionHeightEditHandle(this, i, region, RegionHeightEditHandle.HandleType.Top);
                    mHeightHandles.Add(topHandle);
                    handles.Add(topHandle);

                    RegionHeightEditHandle bottomHandle = new RegionHeightEditHandle(this, i, region, RegionHeightEditHandle.HandleType.Bottom);
                    mHeightHandles.Add(bottomHandle);
                    handles.Add(bottomHandle);
                }

            }
            if (CanEdit(SolmetorEditFlags.AddPoints) && CanAdd())
            {
                // There is one edge handle per segment, used to insert a point inside it.
                for (Int32 i = 0; i < vertices.Length - 1; i++)
                {
                    handles.Add(new EdgeHandle(this, i));
                }
            }
            if (CanEdit(SolmetorEditFlags.AddPoints) && CanAdd())
            {
                handles.Add(new AppendPointHandle(this));
            }


            // scale
            if (CanEdit(SolmetorEditFlags.Scale))
            {
                handles.Add(new ScaleHandle(this, ScaleHandleSide.ScaleLeft));
                handles.Add(new ScaleHandle(this, ScaleHandleSide.ScaleRight));
                handles.Add(new ScaleHandle(this, ScaleHandleSide.ScaleTop));
                handles.Add(new ScaleHandle(this, ScaleHandleSide.ScaleBottom));
            }
            
            // move whole shape
            if (CanEdit(SolmetorEditFlags.Translate))
            {
                handles.Add(new MovePolylineHandle(this));
            }

            return handles.ToArray();
        }

        public override bool IsInBounds()
        {
            return EditBounds.Contains(BoundingBox);
        }

        /// <summary>
        /// The hit test uses the whole bounding box, so clicks in the gaps between segments of a
        /// bent path still count.
        /// </summary>
        public override bool Contains(SolmetorImageLocation p, ISolmetorDisplayContext context)
        {
            return BoundingBox.Contains(p);
        }

        public override SolmetorGraphic InSightGraphic
        {
            get { return mComposite; }
        }

        public override bool IsContainedInRegion(SolmetorDisplayableRegion region)
        {
            return (region.BoundingBox.Contains(this.BoundingBox));
        }
        #endregion

        #region translate/rotate/scale

        /// <summary>
        /// Each segment is moved on its own. Segments that are not regions are skipped.
        /// </summary>
        public void Translate(float dx, float dy)
        {
            foreach (SolmetorCompositeSubregion subregion in mComposite.Subregions)
            {
                try
                {
                    SolmetorGraphicRegion region = GetRegion(subregion);
                    SolmetorImageLocation pt = region.Location;
                    pt.Column += dx;
                    pt.Row += dy;
                    region.Location = pt;
                }
                catch
                {
                    // disregard 
                }
            }
            mLastAdjustWasForVertex = false;
        }

        /// <summary>
        /// Each segment center is rotated about rotationPoint and its angle advances by theta, so
        /// the chain stays connected.
        /// </summary>
        public void Rotate(PointF rotationPoint, double theta)
        {
            foreach (SolmetorCompositeSubregion subregion in mComposite.Subregions)
            {
                try
                {
                    SolmetorGraphicRegion region = GetRegion(subregion);
                    PointF newCenter = new PointF();
                    newCenter.X = region.Location.Column;
                    newCenter.Y = region.Location.Row;

                    newCenter = GraphicMath.RotatePoint(rotationPoint, newCenter, theta);
                    region.Location = new SolmetorImageLocation(newCenter.Y, newCenter.X);
                    region.Angle = (float)GraphicMath.NormalizeAngle(region.Angle + theta);
                }
                catch
                {
                    // disregard 
                }
            }
            mLastAdjustWasForVertex = false;
        }

        #endregion

        public void SetEditFlags(SolmetorEditFlags flags)
        {
            EditFlags = flags;
        }

        #region helpers

        /// <summary>
        /// These are the edit modes this shape offers to the base class.
        /// </summary>
        static readonly SolmetorEditFlags[] PossibleEditModes = new SolmetorEditFlags[]
        {
            SolmetorEditFlags.Translate, // we can move entire shape at once with a single handle
            SolmetorEditFlags.Scale, // like translate, we can just move one side to resize the shape entirely
            SolmetorEditFlags.Rotate, // we have a rotation handle
            SolmetorEditFlags.EdgeFilters,
            SolmetorEditFlags.AddPoints, // we can add new individual vertices
            SolmetorEditFlags.EditPoints, // we have handles for individual vertices
            SolmetorEditFlags.DeletePoints // we can delete individual vertices
        };

        /// <summary>
        /// Every segment is expected to share one height. The getter returns the first readable
        /// segment's height, or -1 when none can be read. The setter rebuilds each segment from its
        /// current vertices using the new height.
        /// </summary>
        private float CommonHeight
        {
            get
            {
                foreach (SolmetorCompositeSubregion subregion in mComposite.Subregions)
                {
                    SolmetorGraphicRegion region;
                    float height;
                    try
                    {
                        region = GetRegion(subregion);
                        height = region.Height;
                    }
                    catch
                    {
                        continue;
                    }
                    return height;
                }
                return -1;
            }
            set
            {
                for (Int32 i = 0; i < mComposite.Subregions.Length; i++)
                {
                    try
                    {
                        SolmetorImageLocation prevPoint = GetVertex(i);
                        SolmetorImageLocation nextPoint = GetVertex(i+1);
                        SolmetorDisplayableRegion.RegionDimensions dims = CreateRegionDimensions(prevPoint, nextPoint, value);
                        SolmetorGraphicRegion region = GetRegion(i);
                        region.Location = dims.Location;
                        region.Width = dims.Width;
                        region.Height = dims.Height;
                        region.Angle = dims.Rotation;
                        region.Curve = dims.Curve;
                    }
                    catch
                    {
                        // disregard
                    }
                }
            }
        }

        private SolmetorDisplayableRegion.RegionDimensions CreateRegionDimensions(SolmetorImageLocation startPt, SolmetorImageLocation endPt, Single height)
        {
            var dims = new SolmetorDisplayableRegion.RegionDimensions(startPt, endPt, height);
            return dims;
        }

        private SolmetorGraphicRegion CreateRegion(SolmetorImageLocation pt1, SolmetorImageLocation pt2, float height)
        {
            SolmetorDisplayableRegion.RegionDimensions dims = new SolmetorDisplayableRegion.RegionDimensions(pt1, pt2, height);
            return dims.Region;
        }

        /// <summary>
        /// The new segment takes the path's common height, so appended or inserted segments match
        /// the others.
        /// </summary>
        private SolmetorGraphicRegion CreateRegion(SolmetorImageLocation pt1, SolmetorImageLocation pt2)
        {
            return CreateRegion(pt1, pt2, this.CommonHeight);
        }

        // get region at index in mComposite.Subregions, if that is actually a SolmetorGraphicRegion
        private SolmetorGraphicRegion GetRegion(int index)
        {
            try
            {
                return ((SolmetorGraphicRegion)mComposite.Subregions[index].InSightGraphic);
            }
            catch
            {
                return null;
            }
        }

        // get region of the specified subregion, if it is a SolmetorGraphicRegion
        private SolmetorGraphicRegion GetRegion(SolmetorCompositeSubregion subregion)
        {
            return (subregion.InSightGraphic) as SolmetorGraphicRegion;
        }

        private SolmetorDisplayableRegion.RegionDimensions GetRegionDimensions(int index)
        {
            try
            {
                SolmetorGraphicRegion region = GetRegion(index);
                return new SolmetorDisplayableRegion.RegionDimensions(region);
            }
            catch
            {
                return null;
            }
        }

        private SolmetorDisplayableRegion.RegionDimensions GetRegionDimensions(SolmetorCompositeSubregion subregion)
        {
            try
            {
                SolmetorGraphicRegion region = (SolmetorGraphicRegion)(subregion.InSightGraphic);
                return new SolmetorDisplayableRegion.RegionDimensions(region);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// A segment's start and end vertices are the midpoints of its two short sides, so they lie
        /// on its center line.
        /// </summary>
        protected void GetSubregionVertices(int subregionIndex, out SolmetorImageLocation pt0, out SolmetorImageLocation pt1)
        {
            SolmetorDisplayableRegion.RegionDimensions dims = GetRegionDimensions(subregionIndex);
            if (dims.IsBent)
            {
                List<SolmetorImageLocation> pts = dims.GetCenterLinePoints();
                pt0 = pts[0];
                pt1 = pts[1];
            }
            else if (dims.IsRotated)
            {
                // compute the start and end vertices of the region, which are the centers of the "start" and "end" sides

                SolmetorImageLocation location = dims.Location;
                double x1 = location.Column;
                location = dims.Location;
                double y1 = location.Row;
                double ly = dims.Width;
                double hy = dims.Height / 2f;
                double rad = dims.Rotation * Math.PI / 180.0; // convert degrees to radians

                double cosT = Math.Cos(rad), sinT = Math.Sin(rad);

                // This is the rotated form of the unrotated case below. At rotation 90 (cos 0, sin
                // 1), pt0 is (row, col+h/2) and pt1 is (row-width, col+h/2).
                double x0 = x1 + (hy * sinT);
                double x0p = x1 + (ly * cosT) + (hy * sinT);
                double y0 = y1 + (hy * cosT);
                double y0p = y1 + (hy * cosT) - (ly * sinT);

                pt0 = new SolmetorImageLocation(y0, x0);
                pt1 = new SolmetorImageLocation(y0p, x0p);
            }
            else
            {
                // compute the start and end vertices of the region, which are the centers of the "start" and "end" sides

                SolmetorImageLocation location = dims.Location;
                double x0 = location.Column;
                location = dims.Location;
                double y0 = location.Row;
                double lx = dims.Width;
                double hy = dims.Height / 2f;

                // Location is the corner, so both vertices sit half a height down from it. For
                // example, location (row 10, col 20), width 50 and height 8 give pt0 (14, 20) and
                // pt1 (14, 70).
                pt0 = new SolmetorImageLocation(y0 + hy, x0);
                pt1 = new SolmetorImageLocation(y0 + hy, x0 + lx);
            }
        }

        // convenience
        // retrieve the appropriate vertex of a path,
        // derived from regions in which overlapping subregions share their start and end vertices and indices
        protected SolmetorImageLocation GetVertex(int vertex)
        {
            if (vertex < 0)
                throw new ArgumentOutOfRangeException();
            SolmetorImageLocation start, end;
            if (vertex == 0)
            {
                // first vertex of start of first subregion
                this.GetSubregionVertices(0, out start, out end);
                return start;
            }
            else if (vertex <= mComposite.Subregions.Length)
            {
                // other index u of else case equals the end vertex of subregion u-1
                this.GetSubregionVertices(vertex - 1, out start, out end);
                return end;
            }
            else
                throw new ArgumentOutOfRangeException();
        }

        // get all the vertices of the complete polyline path
        public SolmetorImageLocation[] GetAllVertices()
        {
            try
            {
                if (mComposite.Subregions.Length == 0)
                    return new SolmetorImageLocation[] { };

                // first vertex is start of first subregion; end of each subregion is start of next one
                SolmetorImageLocation[] verts = new SolmetorImageLocation[mComposite.Subregions.Length + 1];
                SolmetorImageLocation start, end;
                this.GetSubregionVertices(0, out start, out end);
                verts[0] = start;
                verts[1] = end;
                for (int i = 1; i < mComposite.Subregions.Length; i++)
                {
                    this.GetSubregionVertices(i, out start, out end);
                    verts[i + 1] = end;
                }

                return verts;
            }
            catch
            {
                return new SolmetorImageLocation[] { };
            }
        }

        // .pt0-----\
        //  \        \
        //   `-------.pt1
        //
        private void SetSubregionFromPoints(int subregionIndex, SolmetorImageLocation pt1, SolmetorImageLocation pt2)
        {
            SolmetorGraphicRegion subregion = GetRegion(subregionIndex);
            SolmetorDisplayableRegion.RegionDimensions dims = new SolmetorDisplayableRegion.RegionDimensions(pt1, pt2, subregion.Height);
            subregion.Location = dims.Location;
            subregion.Width = dims.Width;
            subregion.Height = dims.Height;
            subregion.Angle = dims.Rotation;
            subregion.Curve = dims.Curve;
        }

        // convenience: set the appropriate vertex of the path, and update two subregions accordingly,
        // mindful of endpoint vertices which only affect one region.
        protected void SetVertexLocation(int vertex, SolmetorImageLocation location)
        {
            // if this function is incorrectly getting called before there are subregions set yet, ignore nicely
            if (mComposite.Subregions.Length < 1)
                return;

            if (vertex < 0)
                throw new ArgumentOutOfRangeException();

            if (vertex == 0)
            {
                // change start of first subregion
                SolmetorImageLocation start = location;
                SolmetorImageLocation end = GetVertex(1);
                SetSubregionFromPoints(0, start, end);
            }
            else if (vertex == mComposite.Subregions.Length)
            {
                // change end of last subregion
                SolmetorImageLocation start = GetVertex(vertex - 1);
                SolmetorImageLocation end = location;
                SetSubregionFromPoints(vertex - 1, start, end);
            }
            else if (vertex < mComposite.Subregions.Length)
            {
                // changing an interior point of the path, so change ends of two segments
                SolmetorImageLocation start = GetVertex(vertex - 1);
                SolmetorImageLocation mid = location;
                SolmetorImageLocation end = GetVertex(vertex + 1);
                SetSubregionFromPoints(vertex - 1, start, mid);
                SetSubregionFromPoints(vertex, mid, end);
            }
        }

        #endregion

        #region internal helper classes
        
        /// <summary>
        /// An edit handle on the top or bottom edge of one path segment that sets the
        /// common height shared by all segments of the path.
        /// </summary>
        internal class RegionHeightEditHandle : SolmetorDisplayableRegion.RegionResizingEditHandle {
            protected HandleType _handleType;  // what region handle this represents
            private readonly SolmetorDisplayablePolylinePath mPath;  // path we're controlling a vertex of
            private double mLastMouseAngle;  // for mouse cursor updating
            private readonly int mSubregionIndex;

            public RegionHeightEditHandle(SolmetorDisplayablePolylinePath path, int subregionIndex,
                                          SolmetorDisplayableRegion.RegionDimensions dims, HandleType side)
                : base(dims, false, false, true, (side == HandleType.Top))
            {
                _handleType = side;
                mPath = path;
                mSubregionIndex = subregionIndex;
            }

            internal enum HandleType
            {
                Top = 0,
                Bottom
            }

            public override ISolmetorHitTestResult HitTest(SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                // figure out on which edge the handle is;
                // sides are 0 or 1 for top or bottom, so double that for corner index
                int side = (int)(_handleType == HandleType.Top ? HandleType.Top : HandleType.Bottom);
                // Top (0) tests corners 0 to 1, and Bottom (1) tests corners 2 to 3.
                int cornerIndex = side << 1;
                // get the image corners of the region
                PointF[] corners = mDimensions.GetCornerSensorPoints();

                // track mouse angle for when we set the cursor
                mLastMouseAngle = mDimensions.Rotation + 90.0f;

                // hit test the line for drag selection
                int tolerance = SideHandleTolerance(context);
                return HitTestLine(mouse, corners[cornerIndex], corners[(cornerIndex + 1) % 4], tolerance, context);
            }

            public override Cursor GetMouseCursor(ISolmetorDisplayContext context)
            {
                return GetAngleCursor(mLastMouseAngle, context);
            }

            public override void Adjust(SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                ResizeRectRegion(originalMouse, mouse);
            }

            public override SolmetorEditFlags KeyboardEditMode
            {
                get { return SolmetorEditFlags.Scale; }
            }

            /// <summary>
            /// Turns mouse motion into a height change along the segment's height axis and applies
            /// it to every segment through CommonHeight.
            /// </summary>
            private void ResizeRectRegion(SolmetorImageLocation originalMouse, SolmetorImageLocation mouse)
            {
                double deltaHeight = 0.0;
                double rad = mOriginalRegion.Angle * Math.PI / 180.0;  // convert degrees to radians
                // get sine and cosine once
                double sinTh = Math.Sin(rad), cosTh = Math.Cos(rad);
                // get delta vector in (row, column) == (s, l) parallel and transverse coordinates
                double deltaVecS = mouse.Column - originalMouse.Column,
                       deltaVecL = mouse.Row - originalMouse.Row;
                // project onto the height direction for top or left edges
                deltaHeight = (deltaVecL * cosTh + deltaVecS * sinTh) * 2;
                // height changes at half the rate, because handle location is actually the center of one edge of rectangle,
                // and difference in height is between center of two edges
                if (_handleType == RegionHeightEditHandle.HandleType.Top)
                    // top or left edge move selects opposite direction to bottom or right 
                    deltaHeight = -deltaHeight;

                // This clamps through LimitHeight and keeps only the allowed change relative to
                // the height at drag start.
                deltaHeight = LimitHeight(mOriginalRegion.Height + (Single)deltaHeight) - mOriginalRegion.Height;

                // would rather do without this hack, which fixes a subsequent selection where some display didn't occur
                if (rad != 0)
                {
                    mPath.CommonHeight = (mOriginalRegion.Height + (Single)deltaHeight) - (0.001f);
                }
                else
                {
                    // rad == 0
                    mPath.CommonHeight = (mOriginalRegion.Height + (Single)deltaHeight);
                }
                // Since every segment has just been rebuilt, this handle's dimensions are reloaded
                // so that later hit tests use the new edges.
                mDimensions = mPath.GetRegionDimensions(mSubregionIndex);
            }

        #endregion
        }
    }
}
