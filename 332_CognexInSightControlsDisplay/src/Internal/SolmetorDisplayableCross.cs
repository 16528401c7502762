/*
 * Wraps a cross graphic: two perpendicular arms through Center, one Width long and one Height
 * long, turned by Angle in degrees. GetPoints computes the four arm endpoints in sensor
 * coordinates. Painting, Contains and the rotate and size handles all build their geometry from
 * it. Keyboard edits go through Adjust. Mouse edits go through two size handles, a rotate handle
 * and a move handle. These handles clone the cross in MouseAdjustStart and compute each Adjust
 * from that clone. A cross whose DrawArrows is false gets no edit flags at all.
 */
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System;

using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Graphic;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{

    public class SolmetorDisplayableCross : SolmetorEditableDisplayGraphic
    {
        public SolmetorDisplayableCross(SolmetorGraphicCross cross)
            : this(cross, null)
        {
        }

        public SolmetorDisplayableCross(SolmetorGraphicCross cross, SolmetorFont font)
            : base(cross, SolmetorEditFlags.Move | SolmetorEditFlags.Size | SolmetorEditFlags.Rotate)
        {
            mCross = cross;
            // Replaces the Move, Size and Rotate flags passed to the base constructor with None
            // when no arrows are drawn.
            if (!mCross.DrawArrows)
            {
                EditFlags = SolmetorEditFlags.None;
            }
            Font = font;
        }

        public SolmetorFont Font
        {
            get { return mFont; }
            set { mFont = value; }
        }

        public override SolmetorGraphic InSightGraphic
        {
            get { return mCross; }
        }

        public SolmetorGraphicCross CrossGraphic
        {
            get { return mCross; }
        }

        /// <summary>
        /// Endpoints are converted to client pixels and rounded before drawing. p[0]–p[1] is the
        /// Width arm, with an optional arrow at p[1] in the negated Angle direction. p[2]–p[3] is
        /// the Height arm, whose arrow at p[3] is turned a further 90 degrees. Both directions go
        /// through TransformClientDirection.
        /// </summary>
        public override void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, Color transparentColor)
        {
            Color drawColor = GetDrawColor(context);
            int lineWidth = GetLineWidth(context);

            PointF[] pts = GetPoints();
            Point[] p = new Point[4];
            for (int i = 0; i < 4; i++)
            {
                p[i] = GraphicMath.RoundPoint(context.SensorToClient(pts[i]));
            }

            buffer.DrawLine(drawColor,
                             p[0].X, p[0].Y,
                             p[1].X, p[1].Y,
                             lineWidth);

            if (mCross.DrawArrows)
            {
                buffer.DrawArrow(
                             drawColor,
                             p[1].X, p[1].Y,
                             context.TransformClientDirection(-mCross.Angle),
                             (lineWidth >= 3));
            }

            buffer.DrawLine(drawColor,
                             p[2].X, p[2].Y,
                             p[3].X, p[3].Y,
                             lineWidth);

            if (mCross.DrawArrows)
            {
                buffer.DrawArrow(
                             drawColor,
                             p[3].X, p[3].Y,
                             context.TransformClientDirection(-mCross.Angle + 90.0f),
                             (lineWidth >= 3));
            }

            // Labels that are null, empty or whitespace are skipped. Otherwise the label sits up
            // and to the left of the center, with its right edge and bottom each 5 pixels from it.
            // For a client center of (100,100) and a 40 by 12 label, it is drawn at (55,83).
            if (!String.IsNullOrWhiteSpace(mCross.Label))
            {
                Point labelLocation = GraphicMath.RoundPoint(context.SensorToClient(mCross.Center));

                double labelOffset = mCross.Width > mCross.Height ? mCross.Width : mCross.Height;

                // Uses the buffer's default font when no font was set.
                SolmetorFont labelFont = null == Font ? buffer.DefaultFont : Font;
                System.Drawing.SizeF labelSz = buffer.MeasureString(mCross.Label, labelFont);

                buffer.DrawString(
                    mCross.Label,
                    labelFont,
                    drawColor,
                    (int)(labelLocation.X - (labelSz.Width + 5)),
                    (int)(labelLocation.Y - (labelSz.Height + 5)));
            }
        }

        /// <summary>
        /// Angle is converted from degrees to radians. heightTimesHalf holds half of Width and
        /// widthTimesHalf holds half of Height. Points use X for column and Y for row. [0] and [1]
        /// end the Width arm along (cos, -sin); [2] and [3] end the Height arm along (sin, cos).
        /// With center (50,50), Width 20, Height 10 and Angle 0, the points are (40,50), (60,50),
        /// (50,45) and (50,55). At Angle 90, [1] moves to (50,40), toward smaller rows.
        /// </summary>
        protected PointF[] GetPoints()
        {
            PointF[] points = new PointF[4];

            double theta = mCross.Angle * Math.PI / 180;
            double st = Math.Sin(theta);
            double ct = Math.Cos(theta);

            double heightTimesHalf = mCross.Width / 2;
            double widthTimesHalf = mCross.Height / 2;

            float heightTimesHalfTimesCosTheta = (float)(heightTimesHalf * ct);
            float heightTimesHalfTimesSinTheta = (float)(heightTimesHalf * st);

            float widthTimesHalfTimesCosTheta = (float)(widthTimesHalf * ct);
            float widthTimesHalfTimesSinTheta = (float)(widthTimesHalf * st);

            points[0] = new PointF(mCross.Center.Column - heightTimesHalfTimesCosTheta, mCross.Center.Row + heightTimesHalfTimesSinTheta);
            points[1] = new PointF(mCross.Center.Column + heightTimesHalfTimesCosTheta, mCross.Center.Row - heightTimesHalfTimesSinTheta);
            points[2] = new PointF(mCross.Center.Column - widthTimesHalfTimesSinTheta, mCross.Center.Row - widthTimesHalfTimesCosTheta);
            points[3] = new PointF(mCross.Center.Column + widthTimesHalfTimesSinTheta, mCross.Center.Row + widthTimesHalfTimesCosTheta);

            return points;
        }

        /// <summary>
        /// Move shows the rounded center row and column, and Rotate shows the rounded angle. Size
        /// shows the angle with the rounded width and height. Any other mode draws nothing.
        /// </summary>
        public override void PaintOrigin(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, SolmetorEditFlags editMode)
        {
            Point pt = GraphicMath.RoundPoint(context.SensorToClient(mCross.Center));

            if (editMode == SolmetorEditFlags.Move)
            {
                DrawMoveOrigin(buffer, pt, GraphicMath.Round(mCross.Center.Row), GraphicMath.Round(mCross.Center.Column));
            }
            else if (editMode == SolmetorEditFlags.Rotate)
            {
                DrawRotateOrigin(buffer, pt, GraphicMath.Round(mCross.Angle));
            }
            else if (editMode == SolmetorEditFlags.Size)
            {
                DrawResizeOrigin(buffer, pt, mCross.Angle, GraphicMath.Round(mCross.Width), GraphicMath.Round(mCross.Height));
            }
        }

        /// <summary>
        /// Two size handles are added first, the width handle (true) then the height handle
        /// (false), followed by the rotate and move handles. The array is empty when no flag is
        /// editable, which is always the case for crosses without arrows.
        /// </summary>
        public override SolmetorEditHandle[] GetEditHandles()
        {
            ArrayList handles = new ArrayList();

            if (CanEdit(SolmetorEditFlags.Size))
            {
                handles.Add(new SizeEditHandle(this, true));
                handles.Add(new SizeEditHandle(this, false));
            }

            if (CanEdit(SolmetorEditFlags.Rotate))
            {
                handles.Add(new RotateEditHandle(this));
            }

            if (CanEdit(SolmetorEditFlags.Move))
            {
                handles.Add(new MoveEditHandle(this));
            }

            return ((SolmetorEditHandle[])handles.ToArray(typeof(SolmetorEditHandle)));
        }

        /// <summary>
        /// Move shifts the center by dx columns and dy rows. Rotate uses only dx: it subtracts dx
        /// degrees, rounds to a whole degree, then normalises. For example, Angle 10.4 with dx 1
        /// gives 9.4, which rounds to 9. Size adds dx to Width and dy to Height.
        /// </summary>
        public override void Adjust(
            SolmetorEditFlags editMode,
            int dx,
            int dy)
        {
            if (editMode == SolmetorEditFlags.Move)
                mCross.Center = new SolmetorImageLocation(mCross.Center.Row + dy, mCross.Center.Column + dx);
            if (editMode == SolmetorEditFlags.Rotate)
                mCross.Angle = (float)GraphicMath.NormalizeAngle(GraphicMath.Round(mCross.Angle - dx));
            if (editMode == SolmetorEditFlags.Size)
            {
                mCross.Width += dx;
                mCross.Height += dy;
            }

        }

        /// <summary>
        /// A point hits if it is within 2 units of either arm or within 5 units of the center,
        /// measured in sensor coordinates. The context is not consulted.
        /// </summary>
        public override Boolean Contains(SolmetorImageLocation p, ISolmetorDisplayContext context)
        {
            PointF[] pts = GetPoints();

            return (GraphicMath.PointToLineSegDist(p, pts[0], pts[1]) <= 2.0 ||
                    GraphicMath.PointToLineSegDist(p, pts[2], pts[3]) <= 2.0 ||
                    GraphicMath.PointToPointDist(p, mCross.Center) <= 5.0);
        }

        public override double Area
        {
            get { return 1.0; }
        }

        /// <summary>
        /// mOriginal holds the clone taken in MouseAdjustStart until MouseAdjustStop clears it. The
        /// subclasses' Adjust methods read it, so they rely on that order.
        /// </summary>
        private abstract class CrossEditHandle : SolmetorEditHandle
        {
            #region SolmetorEditHandle members

            public override void MouseAdjustStart()
            {
                base.MouseAdjustStart();
                mOriginal = (SolmetorGraphicCross)mCrossGraphic.Clone();
            }

            public override void MouseAdjustStop()
            {
                base.MouseAdjustStop();
                mOriginal = null;
            }

            #endregion

            #region Members

            protected int HandleTolerance
            {
                get
                {
                    // The tolerance drops to 2 when either dimension is under 20, and is 5
                    // otherwise.
                    return mCrossGraphic.Width < 20 || mCrossGraphic.Height < 20 ? 2 : 5;
                }
            }

            #endregion

            #region Attributes

            protected readonly SolmetorDisplayableCross mCross;
            protected readonly SolmetorGraphicCross mCrossGraphic;
            protected SolmetorGraphicCross mOriginal;

            #endregion

            #region Construction

            public CrossEditHandle(SolmetorDisplayableCross cross)
            {
                mCross = cross;
                mCrossGraphic = cross.CrossGraphic;
            }
            #endregion
        }

        private class MoveEditHandle : CrossEditHandle
        {
            #region SolmetorEditHandle members

            /// <summary>
            /// Only the area near the center, within HandleTolerance, grabs the move handle. This
            /// is narrower than Contains, which also accepts points along the arms.
            /// </summary>
            public override ISolmetorHitTestResult HitTest(SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                return HitTestPoint(mouse, mCrossGraphic.Center, HandleTolerance, context);
            }

            public override String CurrentAdjustmentString
            {
                get
                {
                    return String.Format(
                        InSightDisplay.EditableGraphicLocationAdjustmentFormat,
                        FormatPoint(mCrossGraphic.Center)
                    );
                }
            }

            public override Cursor GetMouseCursor(ISolmetorDisplayContext context)
            {
                return Cursors.SizeAll;
            }

            /// <summary>
            /// The new center is the original center plus the total mouse movement since the drag
            /// began, so repeated calls during one drag do not compound.
            /// </summary>
            public override void Adjust(
                SolmetorImageLocation originalMouse,
                SolmetorImageLocation mouse,
                ISolmetorDisplayContext context)
            {
                mCrossGraphic.Center = new SolmetorImageLocation(
                    mOriginal.Center.Row + mouse.Row - originalMouse.Row,
                    mOriginal.Center.Column + mouse.Column - originalMouse.Column
                );
            }

            public override SolmetorEditFlags KeyboardEditMode
            {
                get { return SolmetorEditFlags.Move; }
            }

            #endregion

            #region Construction

            internal MoveEditHandle(SolmetorDisplayableCross cross)
                : base(cross)
            {
            }
            #endregion
        }

        private class RotateEditHandle : CrossEditHandle
        {
            #region SolmetorEditHandle members

            /// <summary>
            /// The start of the Height arm (pts[2]) is tested first, then the start of the Width
            /// arm (pts[0]). The arrow ends pts[1] and pts[3] belong to the size handles. The mouse
            /// bearing is recorded only when one of the two points is hit.
            /// </summary>
            public override ISolmetorHitTestResult HitTest(SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                PointF[] pts = mCross.GetPoints();
                ISolmetorHitTestResult result = HitTestPoint(mouse, pts[2], HandleTolerance, context) ??
                                           HitTestPoint(mouse, pts[0], HandleTolerance, context);
                if (result != null)
                {
                    mLastMouseAngle = (int)GraphicMath.PointToPointAngle(
                        mCrossGraphic.Center,
                        mouse);
                }
                return result;
            }

            public override String CurrentAdjustmentString
            {
                get
                {
                    return String.Format(
                        InSightDisplay.EditableGraphicRotationAdjustmentFormat,
                        FormatAngle(mCrossGraphic.Angle)
                    );
                }
            }

            public override Cursor GetMouseCursor(ISolmetorDisplayContext context)
            {
                // Turns the cursor 90 degrees from the recorded mouse bearing, so it points across
                // the line from the center to the mouse.
                return GetAngleCursor(mLastMouseAngle + 90, context);
            }

            public override void Adjust(
                SolmetorImageLocation originalMouse,
                SolmetorImageLocation mouse,
                ISolmetorDisplayContext context)
            {
                // theta is the change in the mouse's bearing seen from the original center since
                // the drag began. If that bearing goes from 20 to 50 and the original Angle was
                // 10, the new Angle is 40 before normalising.
                double theta =
                    GraphicMath.PointToPointAngle(mOriginal.Center, mouse)
                    - GraphicMath.PointToPointAngle(mOriginal.Center, originalMouse);
                mCrossGraphic.Angle = (float)GraphicMath.NormalizeAngle(mOriginal.Angle + theta);
            }

            public override SolmetorEditFlags KeyboardEditMode
            {
                get { return SolmetorEditFlags.Rotate; }
            }

            #endregion

            #region Attributes

            private int mLastMouseAngle;

            #endregion

            #region Construction

            internal RotateEditHandle(SolmetorDisplayableCross cross)
                : base(cross)
            {
            }
            #endregion
        }

        private class SizeEditHandle : CrossEditHandle
        {
            #region SolmetorEditHandle members

            public override ISolmetorHitTestResult HitTest(SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                // Index 1 is the arrow end of the Width arm and index 3 the arrow end of the
                // Height arm.
                int index = mWidthEditHandle ? 1 : 3;
                PointF[] pts = mCross.GetPoints();
                return HitTestPoint(mouse, pts[index], HandleTolerance, context);
            }

            public override String CurrentAdjustmentString
            {
                get
                {
                    return String.Format(
                        InSightDisplay.EditableGraphicSizeAdjustmentFormat,
                        FormatSize(new SizeF(mCrossGraphic.Width, mCrossGraphic.Height))
                    );
                }
            }

            public override Cursor GetMouseCursor(ISolmetorDisplayContext context)
            {
                // The cursor follows the direction of the arm this handle resizes.
                return GetAngleCursor(mWidthEditHandle ? mCrossGraphic.Angle : mCrossGraphic.Angle + 90,
                                      context);
            }

            /// <summary>
            /// Mouse movement is projected onto the arm's own direction: (cos, -sin) for Width and
            /// (sin, cos) for Height, in column and row. The projection is doubled because the arm
            /// stays centered, so both ends move by that amount. At Angle 0, dragging the width
            /// handle 3 columns right turns Width 20 into 26. Results below 0 are clamped to 0.
            /// </summary>
            public override void Adjust(
                SolmetorImageLocation originalMouse,
                SolmetorImageLocation mouse,
                ISolmetorDisplayContext context)
            {
                double theta = mCrossGraphic.Angle * Math.PI / 180;
                double st = Math.Sin(theta);
                double ct = Math.Cos(theta);
                double dc = mouse.Column - originalMouse.Column;
                double dr = mouse.Row - originalMouse.Row;
                if (mWidthEditHandle)
                {
                    mCrossGraphic.Width = mOriginal.Width + (float)(2 * (dc * ct - dr * st));
                    if (mCrossGraphic.Width < 0)
                    {
                        mCrossGraphic.Width = 0;
                    }
                }
                else
                {
                    mCrossGraphic.Height = mOriginal.Height + (float)(2 * (dr * ct + dc * st));
                    if (mCrossGraphic.Height < 0)
                    {
                        mCrossGraphic.Height = 0;
                    }
                }
            }

            public override SolmetorEditFlags KeyboardEditMode
            {
                get { return SolmetorEditFlags.Size; }
            }

            #endregion

            #region Construction

            internal SizeEditHandle(SolmetorDisplayableCross cross, bool widthEditHandle)
                : base(cross)
            {
                mWidthEditHandle = widthEditHandle;
            }

            #endregion

            #region Attributes

            /// <summary>
            /// True for the handle that edits Width, false for the one that edits Height.
            /// </summary>
            private readonly bool mWidthEditHandle;

            #endregion
        }

        public override RectangleF BoundingBox
        {
            get
            {
                // A zero-sized box at the center, so the arms do not widen the bounds.
                return new RectangleF(mCross.Center.Column, mCross.Center.Row, 0, 0);
            }
        }

        public override string AdjustmentString
        {
            get
            {
                return String.Format(
                    InSightDisplay.DisplayableCrossAdjustmentFormat,
                    FormatPoint(mCross.Center),
                    FormatSize(new SizeF(mCross.Width, mCross.Height)),
                    FormatAngle(mCross.Angle));
            }
        }

        public override bool IsInBounds()
        {
            // Only the center is checked; the arms may extend past EditBounds.
            return EditBounds.Contains(mCross.Center);
        }

        public override bool IsContainedInRegion(SolmetorDisplayableRegion region)
        {
            // Only the center is tested against the region's bounding box.
            return region.BoundingBox.Contains(CrossGraphic.Center);
        }

        private readonly SolmetorGraphicCross mCross;
        private SolmetorFont mFont;
    }

}
