/*
 * Wraps a four-cornered graphic so the display can draw it, hit-test it and let the user move,
 * rotate or reshape it. Every read and write of the corners goes through GetPoint and SetPoint,
 * which map indexes 0 to 3 onto the wrapped graphic's Point0 to Point3. The class keeps no copy of
 * the corners, so a change made directly to the graphic shows on the next paint. Keyboard edits
 * arrive through Adjust as an edit mode plus pixel deltas. Mouse edits go through the nested
 * handles, which snapshot the corners in MouseAdjustStart, rebuild every corner from that snapshot
 * and the total mouse offset on each Adjust, and drop the snapshot in MouseAdjustStop.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight.Graphic;

namespace Cognex.InSight.Controls.Display.Internal
{
    // Editable graphic for rotated rects and rectangular regions.
    class SolmetorDisplayable4Side : SolmetorEditableDisplayGraphic
    {
        /// <summary>
        /// Offers the base class six edit modes, both as a list and as one combined flag mask:
        /// moving, rotating and dragging each of the four corners.
        /// </summary>
        public SolmetorDisplayable4Side(SolmetorGraphic4Side matrix)
            : base(matrix,
                   new [] {SolmetorEditFlags.Origin, SolmetorEditFlags.Rotate, SolmetorEditFlags.Corner0, 
                        SolmetorEditFlags.Corner1, SolmetorEditFlags.Corner2, SolmetorEditFlags.Corner3},
                   SolmetorEditFlags.Origin | SolmetorEditFlags.Rotate | SolmetorEditFlags.Corner0 |
                   SolmetorEditFlags.Corner1 | SolmetorEditFlags.Corner2 | SolmetorEditFlags.Corner3)
        {
            // Kept with its specific type so the corner properties and Style can be reached
            // without casts; the base receives the same object.
            mMatrix = matrix;
        }

        /// <summary>
        /// Returns the same object as Matrix, typed as the base SolmetorGraphic that this override
        /// requires.
        /// </summary>
        public override SolmetorGraphic InSightGraphic
        {
            get { return mMatrix; }
        }

        public SolmetorGraphic4Side Matrix
        {
            get { return mMatrix; }
        }

        /// <summary>
        /// Every loop in this class runs i from 0 to 3, so only the four valid indexes ever reach
        /// this switch. Any other index throws IndexOutOfRangeException.
        /// </summary>
        public SolmetorImageLocation GetPoint(int index)
        {
            switch (index)
            {
                case 0: return mMatrix.Point0;
                case 1: return mMatrix.Point1;
                case 2: return mMatrix.Point2;
                case 3: return mMatrix.Point3;
                default: throw new IndexOutOfRangeException("index parameter should be between 0 and 3");
            }
        }

        /// <summary>
        /// Internal so that the nested edit handles can write corners. An invalid index throws
        /// before anything is written.
        /// </summary>
        internal void SetPoint(int index, SolmetorImageLocation point)
        {
            switch (index)
            {
                case 0: mMatrix.Point0 = point; break;
                case 1: mMatrix.Point1 = point; break;
                case 2: mMatrix.Point2 = point; break;
                case 3: mMatrix.Point3 = point; break;
                default: throw new IndexOutOfRangeException("index parameter should be between 0 and 3");
            }

            CheckPoint(index);
        }

        public override void Paint(Cognex.InSight.Internal.ISolmetorImageBuffer buffer, ISolmetorDisplayContext context)
        {
            Color color = GetDrawColor(context);
            int lineWidth = context.GetLineWidth(CellLocation);
            // Each corner is mapped from sensor to client coordinates and rounded once, and the
            // sides are then drawn in the order 0-1, 1-2, 2-3, 3-0.
            Point[] pts = new Point[4];
            for (int i = 0; i < 4; i++)
                pts[i] = GraphicMath.RoundPoint(context.SensorToClient(GetPoint(i)));

            buffer.DrawLine(color, pts[0].X, pts[0].Y, pts[1].X, pts[1].Y, lineWidth);
            buffer.DrawLine(color, pts[1].X, pts[1].Y, pts[2].X, pts[2].Y, lineWidth);
            // Sides 0-1 and 1-2 are always solid; only the SolidLines style draws sides 2-3 and 3-0
            // solid, and any other style draws them dashed.
            if (mMatrix.Style == SolmetorDisplayable4SideStyle.SolidLines)
            {
                buffer.DrawLine(color, pts[2].X, pts[2].Y, pts[3].X, pts[3].Y, lineWidth);
                buffer.DrawLine(color, pts[3].X, pts[3].Y, pts[0].X, pts[0].Y, lineWidth);
            }
            else
            {
                buffer.DrawLine(color, pts[2].X, pts[2].Y, pts[3].X, pts[3].Y, lineWidth, Cognex.InSight.Internal.SolmetorDashStyles.Dash);
                buffer.DrawLine(color, pts[3].X, pts[3].Y, pts[0].X, pts[0].Y, lineWidth, Cognex.InSight.Internal.SolmetorDashStyles.Dash);
            }
        }

        /// <summary>
        /// The mean of the four corners rather than the middle of their bounding box. For example,
        /// corners (0,0), (0,8), (4,8) and (4,0) sum to row 8 and column 16, which gives a center
        /// of (2,4).
        /// </summary>
        SolmetorImageLocation Center
        {
            get
            {
                SolmetorImageLocation center = new SolmetorImageLocation(0, 0);
                for (int i = 0; i < 4; i++)
                {
                    SolmetorImageLocation pt = GetPoint(i);
                    center.Row += pt.Row;
                    center.Column += pt.Column;
                }
                center.Row /= 4;
                center.Column /= 4;
                return center;
            }
        }

        /// <summary>
        /// Move and rotate modes mark the center, and a corner mode marks that corner. Any other
        /// mode leaves selectedPoint at -1 and draws nothing.
        /// </summary>
        public override void PaintOrigin(Cognex.InSight.Internal.ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, SolmetorEditFlags editMode)
        {
            int selectedPoint = -1;
            Point center = GraphicMath.RoundPoint(context.SensorToClient(Center));
            switch (editMode)
            {
                case SolmetorEditFlags.Origin: DrawMoveOrigin(buffer, center); break;
                case SolmetorEditFlags.Rotate: DrawRotateOrigin(buffer, center); break;
                case SolmetorEditFlags.Corner0: selectedPoint = 0; break;
                case SolmetorEditFlags.Corner1: selectedPoint = 1; break;
                case SolmetorEditFlags.Corner2: selectedPoint = 2; break;
                case SolmetorEditFlags.Corner3: selectedPoint = 3; break;
            }

            if (selectedPoint >= 0)
            {
                Point pt = GraphicMath.RoundPoint(context.SensorToClient(GetPoint(selectedPoint)));
                DrawMoveOrigin(buffer, pt, pt.Y, pt.X);
            }
        }

        /// <summary>
        /// dx always changes columns and dy changes rows. For example, Origin with dx 2 and dy -1
        /// moves corner (5,5) to (4,7). Unknown modes change no corner but still reach
        /// UpdateAdjustmentString.
        /// </summary>
        public override void Adjust(SolmetorEditFlags editMode, int dx, int dy)
        {
            int selectedPoint = -1;
            switch (editMode)
            {
                case SolmetorEditFlags.Origin:
                    {
                        for (int i = 0; i < 4; i++)
                            SetPoint(i, new SolmetorImageLocation(GetPoint(i).Row + dy, GetPoint(i).Column + dx));
                        break;
                    }
                case SolmetorEditFlags.Rotate:
                    {
                        // The center is taken once before the loop, so all four corners turn about
                        // the same pivot even though each SetPoint moves the centroid being
                        // rotated about. dx is passed as the rotation amount, and dy is ignored in
                        // this mode.
                        SolmetorImageLocation center = Center;
                        for (int i = 0; i < 4; i++)
                            SetPoint(i, (SolmetorImageLocation)GraphicMath.RotatePoint((PointF)center, (PointF)GetPoint(i), (double)dx));
                        break;
                    }
                case SolmetorEditFlags.Corner0: selectedPoint = 0; break;
                case SolmetorEditFlags.Corner1: selectedPoint = 1; break;
                case SolmetorEditFlags.Corner2: selectedPoint = 2; break;
                case SolmetorEditFlags.Corner3: selectedPoint = 3; break;
            }

            // Corner modes move only that one corner, so the shape can become any quadrilateral.
            if (selectedPoint >= 0)
                SetPoint(selectedPoint, new SolmetorImageLocation(GetPoint(selectedPoint).Row + dy, GetPoint(selectedPoint).Column + dx));

            UpdateAdjustmentString(null);
        }

        /// <summary>
        /// Returns the area of the upright box around the corners. For example, corners (0,0),
        /// (0,4), (3,4) and (3,0) span 4 columns and 3 rows, which gives 12.
        /// </summary>
        public override double Area
        {
            get
            {
                SolmetorImageLocation a = GetPoint(0), b = GetPoint(1), c = GetPoint(2), d = GetPoint(3);
                double minCol = Math.Min(Math.Min(Math.Min(a.Column, b.Column), c.Column), d.Column);
                double maxCol = Math.Max(Math.Max(Math.Max(a.Column, b.Column), c.Column), d.Column);
                double minRow = Math.Min(Math.Min(Math.Min(a.Row, b.Row), c.Row), d.Row);
                double maxRow = Math.Max(Math.Max(Math.Max(a.Row, b.Row), c.Row), d.Row);

                return (maxCol - minCol) * (maxRow - minRow);
            }
        }

        public override string AdjustmentString
        {
            get
            {
                // The four corners are formatted in index order into the resource format string.
                return string.Format(Cognex.Telvaren.InSight.Strings.Displayable4SideAdjustmentFormat,
                    FormatPoint(GetPoint(0)), FormatPoint(GetPoint(1)),
                    FormatPoint(GetPoint(2)), FormatPoint(GetPoint(3)));
            }
        }

        /// <summary>
        /// Adds a handle only for a mode that CanEdit allows, in this order: corners 0 to 3, then
        /// rotate, then move.
        /// </summary>
        public override SolmetorEditHandle[] GetEditHandles()
        {
            System.Collections.ArrayList result = new System.Collections.ArrayList();
            if (CanEdit(SolmetorEditFlags.Corner0))
                result.Add(new PointEditHandle(this, 0));

            if (CanEdit(SolmetorEditFlags.Corner1))
                result.Add(new PointEditHandle(this, 1));

            if (CanEdit(SolmetorEditFlags.Corner2))
                result.Add(new PointEditHandle(this, 2));

            if (CanEdit(SolmetorEditFlags.Corner3))
                result.Add(new PointEditHandle(this, 3));

            if (CanEdit(SolmetorEditFlags.Rotate))
                result.Add(new RotateEditHandle(this));

            if (CanEdit(SolmetorEditFlags.Origin))
                result.Add(new MoveEditHandle(this));

            return (SolmetorEditHandle[])result.ToArray(typeof(SolmetorEditHandle));
        }

        /// <summary>
        /// Inside the four sides, or within 5 client pixels of one of them.
        /// </summary>
        public override bool Contains(SolmetorImageLocation p, ISolmetorDisplayContext context)
        {
            // Even-odd ray test. The loop pairs each corner i with the one before it (j), so it
            // visits the edges 3-0, 0-1, 1-2 and 2-3. The 5-pixel margin is turned into image
            // units by dividing by ImageScale, so at a scale of 2 it is 2.5 units.
            bool inside = false;
            for (int i = 0, j = 3; i < 4; j = i++)
            {
                SolmetorImageLocation a = GetPoint(i), b = GetPoint(j);
                if (GraphicMath.PointToLineSegDist((PointF)p, (PointF)a, (PointF)b) <= 5 / context.ImageScale)
                    return true;
                // An edge counts only when it straddles the point's row and crosses that row to
                // the right of the point, and each such crossing flips inside. A horizontal edge
                // fails the straddle test, and && then skips the division, so b.Row - a.Row is
                // never zero there.
                if ((a.Row > p.Row) != (b.Row > p.Row) &&
                    p.Column < (b.Column - a.Column) * (p.Row - a.Row) / (b.Row - a.Row) + a.Column)
                    inside = !inside;
            }
            return inside;
        }

        /// <summary>
        /// The smallest upright box around the four corners (X is the column, Y the row).
        /// </summary>
        public override RectangleF BoundingBox
        {
            get
            {
                // Starts from a zero-size box at corner 0 and unions in the other three. For
                // example, corners (2,1), (2,5), (6,5) and (6,1) as row,column give X 1, Y 2,
                // width 4 and height 4.
                RectangleF box = new RectangleF((PointF)GetPoint(0), SizeF.Empty);
                for (int i = 1; i < 4; i++)
                    box = RectangleF.Union(box, new RectangleF((PointF)GetPoint(i), SizeF.Empty));
                return box;
            }
        }

        public override bool IsInBounds()
        {
            // True only when all four corners lie inside the base class's EditBounds, and the
            // first corner outside ends the check.
            for (int i = 0; i < 4; i++)
                if (!EditBounds.Contains((PointF)GetPoint(i)))
                    return false;
            return true;
        }

        void CheckPoint(int pointNum)
        {
        }

        #region Edit Handles

        /// <summary>
        /// Base for the mouse handles, holding the shared shape and a snapshot of its corners
        /// during a drag.
        /// </summary>
        abstract class MatrixEditHandle : SolmetorEditHandle
        {
            public MatrixEditHandle(SolmetorDisplayable4Side matrix)
                : base()
            {
                mMatrix = matrix;
            }

            /// <summary>
            /// The base call runs first, then all four corners are copied, so the derived Adjust
            /// methods always work from where the drag began.
            /// </summary>
            public override void MouseAdjustStart()
            {
                base.MouseAdjustStart();

                mOriginalPoints = new SolmetorImageLocation[4];
                for (int i = 0; i < 4; i++)
                    mOriginalPoints[i] = mMatrix.GetPoint(i);

                mMatrix.UpdateAdjustmentString(CurrentAdjustmentString);
            }

            public override void MouseAdjustStop()
            {
                base.MouseAdjustStop();

                // Outside a drag the snapshot is null, so Adjust on a handle that reads
                // mOriginalPoints must run only between MouseAdjustStart and MouseAdjustStop.
                mOriginalPoints = null;

                mMatrix.UpdateAdjustmentString(null);
            }

            // Only used while mouse adjusting
            protected SolmetorImageLocation[] mOriginalPoints;

            protected readonly SolmetorDisplayable4Side mMatrix;

            /// <summary>
            /// A radius in client pixels; callers divide it by ImageScale to compare it with
            /// image-space distances.
            /// </summary>
            protected int HandleTolerance
            {
                get { return 5; }
            }
        }

        /// <summary>
        /// Drags a single corner; its index comes from GetEditHandles and is always 0 to 3.
        /// </summary>
        class PointEditHandle : MatrixEditHandle
        {
            public PointEditHandle(SolmetorDisplayable4Side matrix, int cornerIndex) : base(matrix)
            {
                mCornerIndex = cornerIndex;
            }

            public override ISolmetorHitTestResult HitTest(SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                double dist = GraphicMath.PointToPointDist((PointF)mouse, (PointF)Point);
                // Hits within 5 client pixels, inclusive, of the corner and reports the distance
                // with the hit.
                return dist <= HandleTolerance / context.ImageScale ? HitTestResult.Point.Create(this, mouse, dist) : null;
            }

            public override SolmetorImageLocation GetLocation(ISolmetorDisplayContext context)
            {
                return Point;
            }

            public override void Paint(Cognex.InSight.Internal.ISolmetorImageBuffer buffer, ISolmetorDisplayContext context)
            {
                DrawResizeHandle(buffer, GraphicMath.RoundPoint(context.SensorToClient(Point)));
            }

            /// <summary>
            /// originalMouse is where the drag began, so the offset is the total movement, and it
            /// is added to the snapshot rather than to the current corner, which would add it again
            /// on every move. For example, snapshot (10,20) with the mouse going from (100,100) to
            /// (103,98) gives (13,18).
            /// </summary>
            public override void Adjust(SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                Point = new SolmetorImageLocation(OriginalPoint.Row + mouse.Row - originalMouse.Row,
                    OriginalPoint.Column + mouse.Column - originalMouse.Column);
            }

            public override string CurrentAdjustmentString
            {
                get
                {
                    return FormatPoint(Point);
                }
            }

            public override Cursor GetMouseCursor(ISolmetorDisplayContext context)
            {
                return Cursors.SizeAll;
            }

            /// <summary>
            /// Reads and writes the live corner on the shared shape through GetPoint and SetPoint.
            /// </summary>
            protected SolmetorImageLocation Point
            {
                get { return mMatrix.GetPoint(mCornerIndex); }
                set { mMatrix.SetPoint(mCornerIndex, value); }
            }

            protected SolmetorImageLocation OriginalPoint
            {
                get { return mOriginalPoints[mCornerIndex]; }
            }

            /// <summary>
            /// Maps the corner back to the same flag that the keyboard path in Adjust uses for that
            /// corner.
            /// </summary>
            public override SolmetorEditFlags KeyboardEditMode
            {
                get
                {
                    switch (mCornerIndex)
                    {
                        case 0: return SolmetorEditFlags.Corner0;
                        case 1: return SolmetorEditFlags.Corner1;
                        case 2: return SolmetorEditFlags.Corner2;
                        case 3: return SolmetorEditFlags.Corner3;
                        default: throw new IndexOutOfRangeException();
                    }
                }
            }

            readonly int mCornerIndex;
        }

        /// <summary>
        /// Translates the whole shape, and its hit area is the shape itself rather than a small
        /// marker.
        /// </summary>
        class MoveEditHandle : MatrixEditHandle
        {
            public MoveEditHandle(SolmetorDisplayable4Side matrix)
                : base(matrix)
            {
            }

            public override ISolmetorHitTestResult HitTest(SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                // Uses the shape's Contains, so any point inside the shape or within 5 pixels of a
                // side starts a move.
                return mMatrix.Contains(mouse, context) ? HitTestResult.Interior.Create(this, mouse) : null;
            }

            public override SolmetorImageLocation GetLocation(ISolmetorDisplayContext context)
            {
                // Reports SolmetorImageLocation.NaN, because this handle has no single point.
                return SolmetorImageLocation.NaN;
            }

            public override void Adjust(SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                // Each corner gets its own snapshot plus the same total mouse offset, so the shape
                // keeps its form while it moves.
                for (int i = 0; i < 4; i++)
                    mMatrix.SetPoint(i, new SolmetorImageLocation(mOriginalPoints[i].Row + mouse.Row - originalMouse.Row,
                        mOriginalPoints[i].Column + mouse.Column - originalMouse.Column));
            }

            public override string CurrentAdjustmentString
            {
                get
                {
                    return mMatrix.AdjustmentString;
                }
            }

            public override Cursor GetMouseCursor(ISolmetorDisplayContext context)
            {
                return Cursors.SizeAll;
            }

            public override SolmetorEditFlags KeyboardEditMode
            {
                get { return SolmetorEditFlags.Origin; }
            }
        }

        /// <summary>
        /// Rotates the shape about its center, and is grabbed at the middle of side 2-3.
        /// </summary>
        class RotateEditHandle : MatrixEditHandle
        {
            internal RotateEditHandle(SolmetorDisplayable4Side matrix)
                : base(matrix)
            {
            }

            public override ISolmetorHitTestResult HitTest(SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                // Unlike the corner handle, the limit here is strict, so a distance of exactly 5
                // pixels misses.
                double tol = HandleTolerance / context.ImageScale;
                double dist = GraphicMath.PointToPointDist((PointF)mouse, (PointF)Location);
                if (dist < tol)
                {
                    // Stores the center-to-mouse angle, truncated to an int, at hit time;
                    // GetMouseCursor turns it by 90 degrees to choose the cursor.
                    mLastMouseAngle = (int)GraphicMath.PointToPointAngle((PointF)mMatrix.Center, (PointF)mouse);
                    return HitTestResult.Point.Create(this, mouse, dist);
                }

                return null;
            }

            public override SolmetorImageLocation GetLocation(ISolmetorDisplayContext context)
            {
                return Location;
            }

            public override string CurrentAdjustmentString
            {
                get
                {
                    return mMatrix.CurrentAdjustmentString;
                }
            }

            public override System.Windows.Forms.Cursor GetMouseCursor(ISolmetorDisplayContext context)
            {
                return GetAngleCursor(mLastMouseAngle + 90, context);
            }

            /// <summary>
            /// The rotation is the change in angle about the pivot from the press point to the
            /// current mouse, and it is applied to each snapshot corner. For example, a press at 10
            /// degrees with the mouse now at 40 turns every original corner by 30.
            /// </summary>
            public override void Adjust(SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                // Compute angle delta
                double angleDelta = GraphicMath.PointToPointAngle((PointF)mOriginalCenter, (PointF)mouse)
                    - GraphicMath.PointToPointAngle((PointF)mOriginalCenter, (PointF)originalMouse);

                // Adjust each point
                for (int i = 0; i < 4; i++)
                    mMatrix.SetPoint(i, (SolmetorImageLocation)GraphicMath.RotatePoint((PointF)mOriginalCenter, (PointF)mOriginalPoints[i], (double)angleDelta));
            }

            public override void Paint(Cognex.InSight.Internal.ISolmetorImageBuffer buffer, ISolmetorDisplayContext context)
            {
                DrawRotateHandle(buffer, GraphicMath.RoundPoint(context.SensorToClient(Location)));
            }

            /// <summary>
            /// The base call snapshots the corners first; the center is then fixed as the pivot for
            /// the whole drag.
            /// </summary>
            public override void MouseAdjustStart()
            {
                base.MouseAdjustStart();

                mOriginalCenter = mMatrix.Center;
            }

            public override void MouseAdjustStop()
            {
                base.MouseAdjustStop();

                // Cleared to NaN so that a stale pivot cannot carry over into the next drag.
                mOriginalCenter = SolmetorImageLocation.NaN;
            }

            /// <summary>
            /// Recomputed from the live corners on every read, so the handle follows side 2-3 as
            /// the shape moves or turns. For example, corners 2 at (10,0) and 3 at (10,8) put it at
            /// (10,4).
            /// </summary>
            protected SolmetorImageLocation Location
            {
                get
                {
                    // Location is half way between points 2 and 3
                    SolmetorImageLocation pt0 = mMatrix.GetPoint(2);
                    SolmetorImageLocation pt1 = mMatrix.GetPoint(3);
                    return new SolmetorImageLocation((pt0.Row + pt1.Row) / 2, (pt0.Column + pt1.Column) / 2);
                }
            }

            public override SolmetorEditFlags KeyboardEditMode
            {
                get { return SolmetorEditFlags.Rotate; }
            }

            // Last mouse angle
            int mLastMouseAngle;

            // Center of matrix at the start of mouse adjustment
            SolmetorImageLocation mOriginalCenter;
        }

        #endregion

        /// <summary>
        /// The wrapped graphic, which is the only place the four corners are stored.
        /// </summary>
        private readonly SolmetorGraphic4Side mMatrix;
    }
}
