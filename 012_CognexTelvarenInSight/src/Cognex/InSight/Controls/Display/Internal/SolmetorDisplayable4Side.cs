using System.Collections;
using System;
using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal partial class SolmetorDisplayable4Side : SolmetorEditableDisplayGraphic
    {
        /// <summary>
        /// Registers all six edit modes as available and enables them all by default, so every
        /// corner, rotate and move handle is offered unless a caller disables one.
        /// </summary>
        public SolmetorDisplayable4Side(SolmetorGraphic4Side matrix) : 

            base(matrix, new SolmetorEditFlags[] {SolmetorEditFlags.Move, SolmetorEditFlags.Rotate,
                SolmetorEditFlags.MoveCorner0, SolmetorEditFlags.MoveCorner1, SolmetorEditFlags.MoveCorner2,
                SolmetorEditFlags.MoveCorner3},
                SolmetorEditFlags.Move | SolmetorEditFlags.MoveCorner0 | SolmetorEditFlags.MoveCorner1 | SolmetorEditFlags.MoveCorner2 | SolmetorEditFlags.MoveCorner3 | SolmetorEditFlags.Rotate)
        {
            mMatrix = matrix;
        }

        /// <summary>
        /// The base class reads this to reach the underlying graphic; it is the same object as
        /// Matrix.
        /// </summary>
        public override SolmetorGraphic InSightGraphic
        {
            get
            {
                return mMatrix;
            }
        }

        /// <summary>
        /// Gets the 4 side graphic object.
        /// </summary>
        /// <value>The 4 side graphic.</value>
        public SolmetorGraphic4Side Matrix
        {
            get
            {
                return mMatrix;
            }
        }

        /// <summary>
        /// Returns the point specified by index.
        /// </summary>
        /// <param name="index">Which point: p0 = 0 thru p3 = 3.</param>
        /// <returns></returns>
        public SolmetorImageLocation GetPoint(int index)
        {
            // Indexes outside 0 to 3 throw, so callers looping over corners must stop at 3.
            switch(index)
            {
                case 0:
                    return mMatrix.Point0;
                case 1:
                    return mMatrix.Point1;
                case 2:
                    return mMatrix.Point2;
                case 3:
                    return mMatrix.Point3;
                default:
                    throw new IndexOutOfRangeException(Strings.NL("index parameter should be between 0 and 3"));
            }
        }

        /// <summary>
        /// Sets the point specified by index.
        /// </summary>
        /// <param name="index">Which point: p0 = 0 thru p3 = 3.</param>
        /// <param name="point">The point to set at this index</param>
        internal void SetPoint(int index, SolmetorImageLocation point)
        {
            // The corner is written straight into the shared graphic, so the new position is
            // visible to every holder of that graphic at once.
            switch(index)
            {
                case 0:
                    mMatrix.Point0 = point;
                    break;
                case 1:
                    mMatrix.Point1 = point;
                    break;
                case 2:
                    mMatrix.Point2 = point;
                    break;
                case 3:
                    mMatrix.Point3 = point;
                    break;
                default:
                    throw new IndexOutOfRangeException(Strings.NL("index parameter should be between 0 and 3"));
            }
            // Runs after every corner write, including each of the four writes in a move or
            // rotate.
            CheckPoint(index);
        }

        /// <summary>
        /// Hook called after each corner change; it currently leaves the point unchanged.
        /// </summary>
        private void CheckPoint(int pointNum)
        {
        }

        /// <summary>
        /// Paints the four sides. The last two sides are dotted unless the
        /// style is a bounding box.
        /// </summary>
        /// <param name="buffer">The image buffer to draw onto.</param>
        /// <param name="context">Passed to all drawing functions.</param>
        public override void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context)
        {
            // Sides are drawn in corner order 0-1-2-3-0, so corner numbering decides which two
            // sides are dotted.
            Color color = GetDrawColor(context);
            int lineWidth = context.GetLineWidth(CellLocation);
            Point[] clientPoints = new Point[4];

            for (int i = 0; i < 4; i++)
            {
                // Corners are rounded to whole client pixels before drawing, so a sub-pixel corner
                // can shift by up to half a pixel.
                clientPoints[i] = GraphicMath.RoundPoint(context.SensorToClient(GetPoint(i)));
            }

            buffer.DrawLine(color, clientPoints[0].X, clientPoints[0].Y, clientPoints[1].X, clientPoints[1].Y, lineWidth);
            buffer.DrawLine(color, clientPoints[1].X, clientPoints[1].Y, clientPoints[2].X, clientPoints[2].Y, lineWidth);
            // A bounding box draws all four sides solid and returns early; every other style dots
            // sides 2-3 and 3-0.
            if (this.mMatrix.Style == SolmetorDisplayable4SideStyle.BoundingBox)
            {
                buffer.DrawLine(color, clientPoints[2].X, clientPoints[2].Y, clientPoints[3].X, clientPoints[3].Y, lineWidth);
                buffer.DrawLine(color, clientPoints[3].X, clientPoints[3].Y, clientPoints[0].X, clientPoints[0].Y, lineWidth);
                return;
            }
            buffer.DrawLine(color, clientPoints[2].X, clientPoints[2].Y, clientPoints[3].X, clientPoints[3].Y, lineWidth, SolmetorDashStyles.Dot);
            buffer.DrawLine(color, clientPoints[3].X, clientPoints[3].Y, clientPoints[0].X, clientPoints[0].Y, lineWidth, SolmetorDashStyles.Dot);
        }

        /// <summary>
        /// Returns the geometric center of the matrix.
        /// </summary>
        private SolmetorImageLocation Center
        {
            get
            {
                // Plain average of the four corners, not the centroid of the enclosed area.
                // Corners (0,0), (0,4), (2,4), (2,0) give a center of (1,2).
                SolmetorImageLocation sum = new SolmetorImageLocation(0, 0);
                for (int i = 0; i < 4; i++)
                {
                    SolmetorImageLocation corner = GetPoint(i);
                    sum.Row += corner.Row;
                    sum.Column += corner.Column;
                }
                sum.Row /= 4;
                sum.Column /= 4;
                return sum;
            }
        }
        
        /// <summary>
        /// Paints the origin. Called when editing or selected (same as first
        /// argument to Adjust).
        /// </summary>
        /// <param name="buffer">The buffer to paint into.</param>
        /// <param name="context">For controlling display.</param>
        /// <param name="editMode">Current editing mode or None if selecting.</param>
        public override void PaintOrigin(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, SolmetorEditFlags editMode)
        {
            //
            // "cornerNum" is the index of _this_ origin if the user is editing
            // a corner handle. If it remains -1, no corner is receiving the
            // "origin" treatment.
            //
            int cornerNum = -1;

            //
            // Depending on the moveFlags, draw the origin with either the
            // move or the rotate, or indicate the appropriate corner.
            //
            Point clientOrigin = GraphicMath.RoundPoint(context.SensorToClient(Center));

            // Move and Rotate mark the center; a corner mode marks that corner instead. Any other
            // mode draws nothing.
            switch(editMode)
            {
                case SolmetorEditFlags.Move:
                    DrawMoveOrigin(buffer, clientOrigin);
                    break;
                case SolmetorEditFlags.Rotate:
                    DrawRotateOrigin(buffer, clientOrigin);
                    break;
                case SolmetorEditFlags.MoveCorner0:
                    cornerNum = 0;
                    break;
                case SolmetorEditFlags.MoveCorner1:
                    cornerNum = 1;
                    break;
                case SolmetorEditFlags.MoveCorner2:
                    cornerNum = 2;
                    break;
                case SolmetorEditFlags.MoveCorner3:
                    cornerNum = 3;
                    break;
            }
            if (cornerNum >= 0)
            {
                Point clientCorner = GraphicMath.RoundPoint(context.SensorToClient(GetPoint(cornerNum)));
                DrawMoveOrigin(buffer, clientCorner, clientCorner.Y, clientCorner.X);
            }
        }
        /// <summary>
        /// Adjust this graphic.
        /// </summary>
        /// <param name="editMode">From mouse adjust master.</param>
        /// <param name="dx">Delta in X.</param>
        /// <param name="dy">Delta in Y.</param>
        public override void Adjust(SolmetorEditFlags editMode, int dx, int dy)
        {
            // Stays -1 for Move, Rotate and unknown modes, so only a corner mode reaches the
            // single-corner move below.
            int cornerNum = -1;

            switch(editMode)
            {
                case SolmetorEditFlags.Move:
                    for (int i = 0; i < 4; i++)
                    {
                        // dy moves rows and dx moves columns, so the screen Y delta maps to image
                        // rows.
                        SetPoint(i, new SolmetorImageLocation(GetPoint(i).Row + dy, GetPoint(i).Column + dx));
                    }
                    break;
                case SolmetorEditFlags.Rotate:
                    // The center is captured once before the loop; recomputing it while corners
                    // are being rewritten would rotate later corners about a drifting point.
                    SolmetorImageLocation center = Center;
                    for (int i = 0; i < 4; i++)
                    {
                        // For keyboard rotation dx is used as the angle step, and dy is ignored.
                        SetPoint(i, (SolmetorImageLocation)GraphicMath.RotatePoint(center, GetPoint(i), dx));
                    }
                    break;
                case SolmetorEditFlags.MoveCorner0:
                    cornerNum = 0;
                    break;
                case SolmetorEditFlags.MoveCorner1:
                    cornerNum = 1;
                    break;
                case SolmetorEditFlags.MoveCorner2:
                    cornerNum = 2;
                    break;
                case SolmetorEditFlags.MoveCorner3:
                    cornerNum = 3;
                    break;
            }
            
            if (cornerNum >= 0)
            {
                SetPoint(cornerNum, new SolmetorImageLocation(
                    GetPoint(cornerNum).Row + dy,
                    GetPoint(cornerNum).Column + dx));
            }
             // Passing null clears any handle-specific text, so the display falls back to the
             // whole-graphic adjustment string.
             UpdateAdjustmentString(null);
        }

        /// <summary>
        /// Returns the area of the bounding box around the four corners of
        /// the matrix.
        /// </summary>
        public override double Area
        {
            // This is the axis-aligned box around the corners, so a rotated square reports more
            // than its true area. A unit square turned 45 degrees gives about 2, not 1.
            get
            {
                SolmetorImageLocation p0 = GetPoint(0), p1 = GetPoint(1);
                SolmetorImageLocation p2 = GetPoint(2), p3 = GetPoint(3);

                double min, max;
                min = Math.Min(Math.Min(Math.Min(p0.Column, p1.Column), p2.Column), p3.Column);
                max = Math.Max(Math.Max(Math.Max(p0.Column, p1.Column), p2.Column), p3.Column);
                double width = max - min;

                min = Math.Min(Math.Min(Math.Min(p0.Row, p1.Row), p2.Row), p3.Row);
                max = Math.Max(Math.Max(Math.Max(p0.Row, p1.Row), p2.Row), p3.Row);
                double height = max - min;

                return width * height;
            }
        }

        /// <summary>
        /// Returns the adjustment string that is displayed in the mouse adjust
        /// edit control.
        /// </summary>
        public override string AdjustmentString
        {
            get
            {
                return Strings.Displayable4SideAdjustmentFormat(
                    FormatPoint(GetPoint(0)),
                    FormatPoint(GetPoint(1)),
                    FormatPoint(GetPoint(2)),
                    FormatPoint(GetPoint(3)));
            }
        }

        /// <summary>
        /// Returns the edit handles the user is allowed to use: the corners,
        /// rotation and move.
        /// </summary>
        /// <returns>An array of usable handles</returns>
        public override SolmetorEditHandle[] GetEditHandles()
        {
            //
            // Add a handle for each corner the user is allowed to move.
            //
            ArrayList handles = new ArrayList();

            // Corner handles go first so they win hit tests over the move handle, whose area
            // covers the whole shape.
            if (CanEdit(SolmetorEditFlags.MoveCorner0))
                handles.Add(new PointEditHandle(this, 0));
            if (CanEdit(SolmetorEditFlags.MoveCorner1))
                handles.Add(new PointEditHandle(this, 1));
            if (CanEdit(SolmetorEditFlags.MoveCorner2))
                handles.Add(new PointEditHandle(this, 2));
            if (CanEdit(SolmetorEditFlags.MoveCorner3))
                handles.Add(new PointEditHandle(this, 3));

            //
            // Add the rotation handle if user is allowed to rotate the matrix.
            //
            if (CanEdit(SolmetorEditFlags.Rotate))
                handles.Add(new RotateEditHandle(this));

            //
            // Add the move edit handle if user is allowed to move the matrix.
            //
            if (CanEdit(SolmetorEditFlags.Move))
                handles.Add(new MoveEditHandle(this));

            // The ArrayList is typed on copy; every element added above is a SolmetorEditHandle, so the
            // cast cannot fail.
            return (SolmetorEditHandle[])handles.ToArray(typeof(SolmetorEditHandle));
        }

        /// <summary>
        /// Embedded class to handle edit handle for moving the four sides.
        /// </summary>
        private abstract class MatrixEditHandle : SolmetorEditHandle
        {
            /// <summary>
            /// The owning displayable, not the raw graphic, so corner writes go through SetPoint
            /// and its check.
            /// </summary>
            protected readonly SolmetorDisplayable4Side mMatrix;
            protected SolmetorImageLocation[] mOriginalPoints;

            public MatrixEditHandle(SolmetorDisplayable4Side matrix)
            {
                mMatrix = matrix;
            }

            /// <summary>
            /// Saves the corner points when the user presses the mouse button.
            /// </summary>
            public override void MouseAdjustStart()
            {
                // Snapshots all four corners at press time; handles then apply the total mouse
                // offset to this snapshot instead of adding up per-move deltas, which avoids
                // rounding drift.
                base.MouseAdjustStart();

                mOriginalPoints = new SolmetorImageLocation[4];
                for (int i = 0; i < 4; i++)
                {
                    mOriginalPoints[i] = mMatrix.GetPoint(i);
                }

                mMatrix.UpdateAdjustmentString(CurrentAdjustmentString);
            }

            public override void MouseAdjustStop()
            {
                base.MouseAdjustStop();
                // Dropped on release; Adjust must not run outside a press, or it will dereference
                // null.
                mOriginalPoints = null;

                mMatrix.UpdateAdjustmentString(null);
            }
            /// <summary>
            /// Distance in screen pixels within which the mouse hits a handle.
            /// </summary>
            protected int HandleTolerance
            {
                // Given in screen pixels; callers divide by the image scale so the grab distance
                // looks the same at any zoom.
                get { return 5; }
            }
        }
        private partial class PointEditHandle : MatrixEditHandle
        {
            /// <summary>
            /// Constructor for this handle's privates.
            /// </summary>
            /// <param name="matrix">The matrix that owns this handle.</param>
            /// <param name="cornerIndex">Which corner: thru the corner 3</param>
            public PointEditHandle(SolmetorDisplayable4Side matrix, int cornerIndex) : base(matrix)
            {
                mCornerIndex = cornerIndex;
            }

            /// <summary>
            /// Test the mouse click against the distance to the corner.
            /// </summary>
            /// <param name="mouse">Location of the mouse.</param>
            /// <param name="context">Context to convert screen and image.</param>
            /// <returns></returns>
            public override bool MouseTest(SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                // At a scale of 2, the 5-pixel tolerance becomes 2.5 image units.
                return GraphicMath.PointToPointDist(mouse, Point) <= HandleTolerance / context.ImageScale;
            }

            /// <summary>
            /// Returns the corner point of this handle.
            /// </summary>
            /// <param name="context"></param>
            /// <returns></returns>
            public override SolmetorImageLocation GetLocation(ISolmetorDisplayContext context)
            {
                return Point;
            }

            /// <summary>
            /// Draw a functional hint for this handle.
            /// </summary>
            /// <param name="buffer"></param>
            /// <param name="context"></param>
            public override void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context)
            {
                DrawResizeHandle(buffer, GraphicMath.RoundPoint(context.SensorToClient(Point)));
            }

            /// <summary>
            /// Called by Mouse Adjust while the user is dragging the
            /// handle.
            /// </summary>
            /// <param name="originalMouse"></param>
            /// <param name="mouse"></param>
            /// <param name="context"></param>
            public override void Adjust(SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                // Offset from the saved corner, not from the current one, so repeated drag events
                // do not compound.
                Point = new SolmetorImageLocation(OriginalPoint.Row + mouse.Row - originalMouse.Row,
                    OriginalPoint.Column + mouse.Column - originalMouse.Column);
            }

            /// <summary>
            /// Returns the adjustment for this handle.
            /// </summary>
            public override string CurrentAdjustmentString
            {
                get
                {
                    // Only this corner is shown while dragging it, not all four.
                    return FormatPoint(Point); ;
                }
            }

            /// <summary>
            /// Returns the point at this this corner from the containing matrix.
            /// </summary>
            protected SolmetorImageLocation Point
            {
                get
                {
                    return mMatrix.GetPoint(mCornerIndex);
                }
                set
                {
                    mMatrix.SetPoint(mCornerIndex, value);
                }
            }
            /// <summary>
            /// Gets the original point from the saved points.
            /// </summary>
            protected SolmetorImageLocation OriginalPoint
            {
                get
                {
                    // Valid only between MouseAdjustStart and MouseAdjustStop.
                    return mOriginalPoints[mCornerIndex];
                }
            }
            /// <summary>
            /// Indicates which mode to be in when changes are effected by the keypad.
            /// </summary>
            public override SolmetorEditFlags KeyboardEditMode
            {
                get
                {
                    switch(mCornerIndex)
                    {
                        case 0:
                            return SolmetorEditFlags.MoveCorner0;
                        case 1:
                            return SolmetorEditFlags.MoveCorner1;
                        case 2:
                            return SolmetorEditFlags.MoveCorner2;
                        case 3:
                            return SolmetorEditFlags.MoveCorner3;
                        default:
                            // Unreachable when the handle is built from GetEditHandles, which
                            // passes only 0 through 3.
                            throw new IndexOutOfRangeException();
                    }
                }
            }
            //
            // Which corner: 0 through 3.
            //
            private readonly int mCornerIndex;
        }
        private partial class MoveEditHandle : MatrixEditHandle
        {
            public MoveEditHandle(SolmetorDisplayable4Side matrix) : base(matrix)
            {
            }

            public override bool MouseTest(SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                // Hit test uses the graphic's own interior test, so a click anywhere inside starts
                // a move.
                return mMatrix.Contains(mouse, context);
            }

            public override SolmetorImageLocation GetLocation(ISolmetorDisplayContext context)
            {
                // NaN means this handle has no single point to draw or snap to.
                return SolmetorImageLocation.NaN;
            }

            public override void Adjust(SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                for (int i = 0; i < 4; i++)
                {
                    mMatrix.SetPoint(i, new SolmetorImageLocation(mOriginalPoints[i].Row + mouse.Row -
                        originalMouse.Row, mOriginalPoints[i].Column + mouse.Column - originalMouse.Column));
                }
            }

            public override string CurrentAdjustmentString
            {
                get
                {
                    return mMatrix.AdjustmentString;
                }
            }

            public override SolmetorEditFlags KeyboardEditMode
            {
                get
                {
                    return SolmetorEditFlags.Move;
                }
            }
        }

        /// <summary>
        /// Edit handle for rotating a 4 side graphic.
        /// </summary>
        private class RotateEditHandle : MatrixEditHandle
        {
            internal RotateEditHandle(SolmetorDisplayable4Side matrix) : base(matrix)
            {
            }

            public override bool MouseTest(SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                double delta = HandleTolerance / context.ImageScale;
                if (GraphicMath.PointToPointDist(mouse, Location) < delta)
                {
                    // Angle is truncated to whole degrees; it only orients the cursor.
                    mLastMouseAngle = (int)GraphicMath.PointToPointAngle(mMatrix.Center, mouse);
                    return true;
                }
                return false;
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
            public override Cursor GetMouseCursor(ISolmetorDisplayContext context)
            {
                // Adds 90 degrees so the cursor points across the radius, along the direction of
                // rotation.
                return GetAngleCursor(mLastMouseAngle + 90, context);
            }

            public override void Adjust(SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                // Rotation is the change in the mouse's angle about the center saved at press
                // time. Pressing at 30 degrees and dragging to 75 degrees rotates the shape by 45
                // degrees.
                double deltaAngle = GraphicMath.PointToPointAngle(mOriginalCenter, mouse)
                    - GraphicMath.PointToPointAngle(mOriginalCenter, originalMouse);
                for (int i = 0; i < 4; i++)
                {
                    // Each pass rotates the saved corners, not the current ones, so errors do not
                    // build up over a drag.
                    mMatrix.SetPoint(i, (SolmetorImageLocation)GraphicMath.RotatePoint(mOriginalCenter,
                        mOriginalPoints[i], deltaAngle));
                }
            }

            public override void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context)
            {
                DrawRotateHandle(buffer, GraphicMath.RoundPoint(context.SensorToClient(this.Location)));
            }

            /// <summary>
            /// Called by Mouse Adjust to handle everything when the user
            /// presses the mouse button.
            /// </summary>
            public override void MouseAdjustStart()
            {
                // The base class saves the original points first; the center is then taken from
                // those same unchanged corners.
                base.MouseAdjustStart();

                mOriginalCenter = mMatrix.Center;
            }

            /// <summary>
            /// Called by Mouse Adjust to handle everything when the user
            /// releases the mouse button.
            /// </summary>
            public override void MouseAdjustStop()
            {
                base.MouseAdjustStop();

                // NaN marks that no drag is in progress.
                mOriginalCenter = SolmetorImageLocation.NaN;
            }

            /// <summary>
            /// This properly marks the location of the rotate handle. Use this
            /// to position the handle properly.
            /// </summary>
            protected SolmetorImageLocation Location
            {
                get
                {
                    // The handle sits at the midpoint of side 2-3, which is one of the dotted
                    // sides in the non-box style.
                    SolmetorImageLocation right = mMatrix.GetPoint(2);
                    SolmetorImageLocation left = mMatrix.GetPoint(3);
                    return new SolmetorImageLocation((right.Row + left.Row) / 2, (right.Column + left.Column) / 2);
                }
            }
            /// <summary>
            /// Indicates which mode we need to be in when changes are made by the keypad.
            /// </summary>
            public override SolmetorEditFlags KeyboardEditMode
            {
                get
                {
                    return SolmetorEditFlags.Rotate;
                }
            }
            private int mLastMouseAngle;
            private SolmetorImageLocation mOriginalCenter;
        }

        private readonly SolmetorGraphic4Side mMatrix;
    }
}
