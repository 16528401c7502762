/*
 * Draws a fixture marker: two perpendicular arrowed arms of a fixed length in display pixels
 * around a center point, plus an optional label. The user can move it and rotate it, but not
 * resize it. GetPoints takes a scale factor, and Paint and the rotate handle both pass
 * 1/ImageScale, so the marker looks the same size at any zoom. Keyboard edits go through Adjust.
 * Mouse drags go through the nested handles, which save the center and angle when a drag starts
 * and rebuild each step from those values.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Cognex.Telvaren.InSight;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal class SolmetorDisplayableFixture : SolmetorEditableDisplayGraphic
    {
        private readonly SolmetorGraphicFixture mFixture;
        /// <summary>
        /// Half-length of each arm in display pixels. It is also the label's extra lift, the
        /// Contains radius in image units and the move handle's radius before scaling.
        /// </summary>
        private static readonly int FIXTURE_GRAPH_SIZE = 15;

        public SolmetorDisplayableFixture(SolmetorGraphicFixture fixture)
            : base(fixture, (SolmetorEditFlags.Move | SolmetorEditFlags.Rotate))
        {
            this.mFixture = fixture;
        }

        public override SolmetorGraphic InSightGraphic
        {
            get { return mFixture; }
        }

        public SolmetorGraphicFixture FixtureGraphic
        {
            get { return mFixture; }
        }

        /// <summary>
        /// Unlike the cross, both arms always get arrowheads, on points 1 and 3, and the label uses
        /// the buffer's default font.
        /// </summary>
        public override void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context)
        {
            Color drawColor = GetDrawColor(context);
            int lineWidth = context.GetLineWidth(CellLocation);
            PointF[] points = GetPoints(1 / context.ImageScale);

            Point[] imagePoints = new Point[4];
            for (int i = 0; i < 4; i++)
            {
                imagePoints[i] = GraphicMath.RoundPoint(context.SensorToClient(points[i]));
            }

            buffer.DrawLine(drawColor, imagePoints[0].X, imagePoints[0].Y, imagePoints[1].X, imagePoints[1].Y, lineWidth);
            buffer.DrawArrow(drawColor, imagePoints[1].X, imagePoints[1].Y,
            context.TransformClientDirection(-mFixture.Theta), lineWidth >= 3);
            buffer.DrawLine(drawColor, imagePoints[2].X, imagePoints[2].Y, imagePoints[3].X, imagePoints[3].Y, lineWidth);
            buffer.DrawArrow(drawColor, imagePoints[3].X, imagePoints[3].Y,
            context.TransformClientDirection(-mFixture.Theta + 90), lineWidth >= 3);

            if (mFixture.Label != null)
            {
                Point center = GraphicMath.RoundPoint(context.SensorToClient(mFixture.Center));
                SizeF labelSize = buffer.MeasureString(mFixture.Label);
                // The label ends at the center horizontally and sits above it by its own height
                // plus 15 client pixels, clearing the upper arm.
                buffer.DrawString(mFixture.Label, drawColor,
                        (int)(center.X - labelSize.Width), (int)(center.Y - labelSize.Height - FIXTURE_GRAPH_SIZE));
            }

        }

        /// <summary>
        /// Both arms have length 2 × FIXTURE_GRAPH_SIZE × scale. For example, Theta 0, scale 1 and
        /// center row 50, column 100 give (85,50), (115,50), (100,35) and (100,65). The height arm
        /// reuses the width arm's offsets swapped, which turns it 90 degrees.
        /// </summary>
        protected PointF[] GetPoints(double scale)
        {
            PointF[] points = new PointF[4];
            double rad = mFixture.Theta * Math.PI / 180;
            float rowOffset = (float)(FIXTURE_GRAPH_SIZE * scale * Math.Sin(rad));
            float colOffset = (float)(FIXTURE_GRAPH_SIZE * scale * Math.Cos(rad));
            points[0] = new PointF(mFixture.Center.Column - colOffset,
                                   mFixture.Center.Row + rowOffset);
            points[1] = new PointF(mFixture.Center.Column + colOffset,
                                   mFixture.Center.Row - rowOffset);
            points[2] = new PointF(mFixture.Center.Column - rowOffset,
                                   mFixture.Center.Row - colOffset);
            points[3] = new PointF(mFixture.Center.Column + rowOffset,
                                   mFixture.Center.Row + colOffset);
            return points;
        }

        /// <summary>
        /// Only Move and Rotate readouts exist because the fixture has no Size mode.
        /// </summary>
        public override void PaintOrigin(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, SolmetorEditFlags editMode)
        {
            Point origin = GraphicMath.RoundPoint(context.SensorToClient(mFixture.Center));

            if (editMode == SolmetorEditFlags.Move)
                this.DrawMoveOrigin(buffer, origin, GraphicMath.Round(mFixture.Center.Row), GraphicMath.Round(mFixture.Center.Column));
            else if (editMode == SolmetorEditFlags.Rotate)
                this.DrawRotateOrigin(buffer, origin, GraphicMath.Round(mFixture.Theta));
        }

        public override SolmetorEditHandle[] GetEditHandles()
        {
            ArrayList list = new ArrayList();

            if (this.CanEdit(SolmetorEditFlags.Rotate))
                list.Add(new RotateEditHandle(this));

            if (this.CanEdit(SolmetorEditFlags.Move))
                list.Add(new MoveEditHandle(this));

            return (SolmetorEditHandle[])list.ToArray(typeof(SolmetorEditHandle));
        }

        /// <summary>
        /// Keyboard editing: Move shifts the center by dx and dy. Rotate subtracts dx from Theta,
        /// then rounds and normalizes it; dy is not used for rotation.
        /// </summary>
        public override void Adjust(SolmetorEditFlags editMode, int dx, int dy)
        {
            if (editMode == SolmetorEditFlags.Move)
                mFixture.Center = new SolmetorImageLocation(mFixture.Center.Row + dy, mFixture.Center.Column + dx);

            if (editMode == SolmetorEditFlags.Rotate)
                mFixture.Theta = (float)GraphicMath.NormalizeAngle(GraphicMath.Round(mFixture.Theta - dx));
        }

        /// <summary>
        /// Hit when the point is within 15 image units of the center; the arms themselves are not
        /// tested.
        /// </summary>
        public override bool Contains(SolmetorImageLocation p, ISolmetorDisplayContext context)
        {
            return (GraphicMath.PointToPointDist(p, mFixture.Center) <= FIXTURE_GRAPH_SIZE);
        }

        public override bool IsInBounds()
        {
            return EditBounds.Contains(mFixture.Center);
        }

        /// <summary>
        /// The marker has a fixed screen size, so in the image it is the single point at its center.
        /// </summary>
        public override RectangleF BoundingBox
        {
            get { return new RectangleF(mFixture.Center.Column, mFixture.Center.Row, 0, 0); }
        }

        public override double Area
        {
            get { return 1; }
        }

        public override string AdjustmentString
        {
            // Theta is rounded to a whole degree and normalized before formatting, so the text can
            // differ from the stored fractional angle.
            get{
                return string.Format(Cognex.Telvaren.InSight.Strings.DisplayableFixtureAdjustmentFormat,
                                    FormatPoint(mFixture.Center),
                                    FormatAngle((float)GraphicMath.NormalizeAngle(Math.Round(mFixture.Theta))));
            }
        }

        /// <summary>
        /// Unlike the cross handles, this base saves only the center and angle rather than cloning
        /// the graphic, because nothing else changes during a drag.
        /// </summary>
        private abstract class FixtureEditHandle : SolmetorEditHandle
        {
            protected readonly SolmetorDisplayableFixture mFixture;
            protected readonly SolmetorGraphicFixture mFixtureGraphic;
            protected float mOriginalRotation;
            protected SolmetorImageLocation mOriginalLocation = SolmetorImageLocation.NaN;

            public FixtureEditHandle(SolmetorDisplayableFixture fixture)
            {
                this.mFixture = fixture;
                this.mFixtureGraphic = fixture.FixtureGraphic;
            }

            public override void MouseAdjustStart()
            {
                base.MouseAdjustStart();
                mOriginalLocation = mFixtureGraphic.Center;
                mOriginalRotation = mFixtureGraphic.Theta;
            }

            public override void MouseAdjustStop()
            {
                base.MouseAdjustStop();
                // NaN marks that no drag is in progress; Adjust relies on the values saved at
                // MouseAdjustStart.
                mOriginalLocation = SolmetorImageLocation.NaN;
                mOriginalRotation = Single.NaN;
            }
        }

        private class MoveEditHandle : FixtureEditHandle
        {
            internal MoveEditHandle(SolmetorDisplayableFixture fixture) : base(fixture) { }

            public override ISolmetorHitTestResult HitTest(SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                double dist = GraphicMath.PointToPointDist(mouse, mFixtureGraphic.Center);
                // The grab radius is FIXTURE_GRAPH_SIZE display pixels, converted to image units
                // by dividing by ImageScale. The result carries the handle, the mouse position and
                // the distance.
                return dist <= FIXTURE_GRAPH_SIZE / context.ImageScale ? HitTestResult.Point.Create(this, mouse, dist) : null;
            }

            public override string CurrentAdjustmentString
            {
                get
                {
                    return string.Format(Cognex.Telvaren.InSight.Strings.EditableGraphicLocationAdjustmentFormat,
                         FormatPoint(mFixtureGraphic.Center));
                }
            }

            public override Cursor GetMouseCursor(ISolmetorDisplayContext context)
            {
                return Cursors.SizeAll;
            }

            public override void Adjust(SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                // New center is the saved center plus the total mouse offset since the drag began.
                mFixtureGraphic.Center = new SolmetorImageLocation(mOriginalLocation.Row + mouse.Row - originalMouse.Row,
                                                         mOriginalLocation.Column + mouse.Column - originalMouse.Column);
            }

            public override SolmetorEditFlags KeyboardEditMode
            {
                get { return SolmetorEditFlags.Move; }
            }
        }

        private class RotateEditHandle : FixtureEditHandle
        {
            private int mLastMouseAngle;

            internal RotateEditHandle(SolmetorDisplayableFixture fixture) : base(fixture) { }

            /// <summary>
            /// Any of the four arm ends within 3 display pixels starts a rotation; the first end
            /// found in point order wins. The mouse direction from the center is stored for the
            /// cursor.
            /// </summary>
            public override ISolmetorHitTestResult HitTest(SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                PointF[] points = mFixture.GetPoints(1/context.ImageScale);
                for (int i = 0; i < 4; i++)
                {
                    double dist = GraphicMath.PointToPointDist(mouse, points[i]);
                    if (dist < 3 / context.ImageScale)
                    {
                        mLastMouseAngle = (int)GraphicMath.PointToPointAngle(mFixtureGraphic.Center, mouse);
                        return HitTestResult.Point.Create(this, mouse, dist);
                    }
                }
                return null;
            }

            public override string CurrentAdjustmentString
            {
                get
                {
                    return string.Format(Cognex.Telvaren.InSight.Strings.EditableGraphicRotationAdjustmentFormat,
                        FormatAngle((float)GraphicMath.NormalizeAngle(Math.Round(mFixture.mFixture.Theta))));
                }
            }
            
            public override Cursor GetMouseCursor(ISolmetorDisplayContext context)
            {
                return GetAngleCursor(mLastMouseAngle + 90, context);
            }

            public override void Adjust(SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                // The pivot is the center saved at drag start. The change in mouse direction
                // around it is added to the saved angle and normalized.
                double angle = GraphicMath.PointToPointAngle(mOriginalLocation, mouse) - GraphicMath.PointToPointAngle(mOriginalLocation, originalMouse);
                mFixtureGraphic.Theta = (float)GraphicMath.NormalizeAngle(mOriginalRotation + angle);
            }

            public override SolmetorEditFlags KeyboardEditMode
            {
                get { return SolmetorEditFlags.Rotate; }
            }
        }
    }

}
