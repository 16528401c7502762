/*
 * Draws an editable cross marker made of two perpendicular arms, with optional arrowheads and a
 * label, and lets the user move, resize and rotate it. GetPoints turns the cross's center, angle,
 * width and height into four arm end points. Paint, hit testing and the size and rotate handles
 * all work from those four points. Keyboard edits go through Adjust(editMode, dx, dy). Mouse edits
 * go through the nested handle classes, which take a snapshot of the graphic when a drag starts
 * and rebuild each step from that snapshot plus the total mouse offset, so errors do not add up
 * while dragging.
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
    /// <summary>
    /// Display wrapper that owns no geometry of its own; every read and write goes straight to the
    /// wrapped cross graphic, so its edits change that object.
    /// </summary>
    public class SolmetorDisplayableCross : SolmetorEditableDisplayGraphic
    {
        private readonly SolmetorGraphicCross mCross;
        /// <summary>
        /// Null means Paint falls back to the image buffer's default font.
        /// </summary>
        private SolmetorFont mFont = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public SolmetorDisplayableCross(SolmetorGraphicCross cross) : this(cross, null)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public SolmetorDisplayableCross(SolmetorGraphicCross cross, SolmetorFont font)
            : base(cross, SolmetorEditFlags.Move | SolmetorEditFlags.Size | SolmetorEditFlags.Rotate)
        {
            this.mCross = cross;

            // A cross drawn without arrows gets no Move, Size or Rotate flags, so the CanEdit
            // checks in GetEditHandles see none of the modes passed to the base constructor.
            if (!mCross.DrawArrows)
            {
                EditFlags = 0;
            }

            Font = font;
        }

        /// <summary>
        /// The font to use when rendering this graphic.
        /// </summary>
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
        /// Maps the four arm end points from sensor to client coordinates and draws the width arm
        /// from point 0 to point 1, then the height arm from point 2 to point 3. Arrowheads go on
        /// points 1 and 3, so those ends mark the cross's direction.
        /// </summary>
        public override void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context)
        {
            Color drawColor = GetDrawColor(context);
            int lineWidth = context.GetLineWidth(CellLocation);
            PointF[] points = GetPoints();

            Point[] imagePoints = new Point[4];
            for(int i = 0; i < 4; i++)
            {
                imagePoints[i] = GraphicMath.RoundPoint(context.SensorToClient(points[i]));
            }

            buffer.DrawLine(drawColor, imagePoints[0].X, imagePoints[0].Y, imagePoints[1].X, imagePoints[1].Y, lineWidth);

            if (mCross.DrawArrows)
            {
                // The angle is negated because GetPoints moves the width arm toward smaller rows
                // as the angle grows, and adding 90 for the second arrow follows the perpendicular
                // height arm; the last argument is true only for line widths of 3 or more.
                buffer.DrawArrow(drawColor, imagePoints[1].X, imagePoints[1].Y,
                    context.TransformClientDirection(-mCross.Angle), lineWidth >= 3);
            }

            buffer.DrawLine(drawColor, imagePoints[2].X, imagePoints[2].Y, imagePoints[3].X, imagePoints[3].Y, lineWidth);

            if (mCross.DrawArrows)
            {
                buffer.DrawArrow(drawColor, imagePoints[3].X, imagePoints[3].Y,
                    context.TransformClientDirection(-mCross.Angle + 90), lineWidth >= 3);
            }

            // The label ends at the center horizontally and sits above it by its own height plus
            // half the larger of Width and Height. For example, with Width 40 and Height 10 it is
            // raised 20 beyond its height.
            if (mCross.Label != null)
            {
                Point center = GraphicMath.RoundPoint(context.SensorToClient(mCross.Center));
                double yScale = (mCross.Width > mCross.Height) ? mCross.Width : mCross.Height;
                SolmetorFont font = (Font == null) ? buffer.DefaultFont : Font;
                SizeF labelSize = buffer.MeasureString(mCross.Label, font);
                buffer.DrawString(mCross.Label, font, drawColor,
                        (int)(center.X - labelSize.Width), (int)(center.Y - labelSize.Height - yScale/2.0));
            }
        }

        /// <summary>
        /// Returns the width arm ends in points 0 and 1 and the height arm ends in points 2 and 3,
        /// as PointF with X as column and Y as row. For example, center row 50 and column 100 with
        /// Angle 0, Width 10 and Height 6 gives (95,50), (105,50), (100,47) and (100,53). At Angle
        /// 90 point 1 moves to (100,45), so a positive angle turns the width arm toward smaller
        /// rows.
        /// </summary>
        protected PointF[] GetPoints()
        {
            PointF[] points = new PointF[4];
            double rad = mCross.Angle * Math.PI / 180;
            double s = Math.Sin(rad);
            double c = Math.Cos(rad);
            double w = mCross.Width / 2f;
            double h = mCross.Height / 2f;
            float wRow = (float)(w * s);
            float wCol = (float)(w * c);
            float hRow = (float)(h * c);
            float hCol = (float)(h * s);
            points[0] = new PointF(mCross.Center.Column - wCol, mCross.Center.Row + wRow);
            points[1] = new PointF(mCross.Center.Column + wCol, mCross.Center.Row - wRow);
            points[2] = new PointF(mCross.Center.Column - hCol, mCross.Center.Row - hRow); 
            points[3] = new PointF(mCross.Center.Column + hCol, mCross.Center.Row + hRow); 
            return points;
        }

        /// <summary>
        /// Draws the readout for the active edit mode at the center's client position: rounded row
        /// and column for Move, rounded angle for Rotate, angle with rounded width and height for
        /// Size; any other mode draws nothing.
        /// </summary>
        public override void PaintOrigin(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, SolmetorEditFlags editMode)
        {
            Point origin = GraphicMath.RoundPoint(context.SensorToClient(mCross.Center));

            if (editMode == SolmetorEditFlags.Move)
                this.DrawMoveOrigin(buffer, origin, GraphicMath.Round(mCross.Center.Row), GraphicMath.Round(mCross.Center.Column));
            else if (editMode == SolmetorEditFlags.Rotate)
                this.DrawRotateOrigin(buffer, origin, GraphicMath.Round(mCross.Angle));
            else if (editMode == SolmetorEditFlags.Size)
                this.DrawResizeOrigin(buffer, origin, mCross.Angle, GraphicMath.Round(mCross.Width), GraphicMath.Round(mCross.Height));
        }

        /// <summary>
        /// Builds one handle for each allowed mode. Size gets two handles, one for the width arm
        /// and one for the height arm.
        /// </summary>
        public override SolmetorEditHandle[] GetEditHandles()
        {
            ArrayList list = new ArrayList();

            if (this.CanEdit(SolmetorEditFlags.Size))
            {
                list.Add(new SizeEditHandle(this, true));
                list.Add(new SizeEditHandle(this, false));
            }

            if (this.CanEdit(SolmetorEditFlags.Rotate))
                list.Add(new RotateEditHandle(this));

            if (this.CanEdit(SolmetorEditFlags.Move))
                list.Add(new MoveEditHandle(this));

            return (SolmetorEditHandle[])list.ToArray(typeof(SolmetorEditHandle));
        }

        /// <summary>
        /// Keyboard editing: dx and dy move the center, change the width and height one-for-one,
        /// or, for Rotate, subtract dx from the angle before rounding it to a whole degree and
        /// normalizing it.
        /// </summary>
        public override void Adjust(SolmetorEditFlags editMode, int dx, int dy)
        {
            if (editMode == SolmetorEditFlags.Move)
            {
                mCross.Center = new SolmetorImageLocation(mCross.Center.Row + dy, mCross.Center.Column + dx);
            }

            if (editMode == SolmetorEditFlags.Rotate)
            {
                mCross.Angle = (float)GraphicMath.NormalizeAngle(
                    GraphicMath.Round(mCross.Angle - dx));
            }

            if (editMode == SolmetorEditFlags.Size)
            {
                mCross.Width += dx;
                mCross.Height += dy;
            }
        }

        /// <summary>
        /// A point hits the cross if it lies within 2 units of either arm segment or within 5 units
        /// of the center.
        /// </summary>
        public override bool Contains(SolmetorImageLocation p, ISolmetorDisplayContext context)
        {
            PointF[] points = GetPoints();
            return ( (GraphicMath.PointToLineSegDist(p, points[0], points[1]) <= 2) 
                  || (GraphicMath.PointToLineSegDist(p, points[2], points[3]) <= 2) 
                  || (GraphicMath.PointToPointDist(p, mCross.Center) <= 5) );
        }

        /// <summary>
        /// Only the center has to lie inside EditBounds; the arms may reach beyond it.
        /// </summary>
        public override bool IsInBounds()
        {
            return EditBounds.Contains(mCross.Center);
        }

        public override double Area
        {
            get { return 1; }
        }

        public override string AdjustmentString
        {
            get { return string.Format(Cognex.Telvaren.InSight.Strings.DisplayableCrossAdjustmentFormat,
                                        FormatPoint(mCross.Center),
                                        FormatSize(new SizeF(mCross.Width, mCross.Height)),
                                        FormatAngle(mCross.Angle));
                                        }
        }
                
        /// <summary>
        /// Shared base of the drag handles. It keeps the live graphic and, during a drag only, a
        /// clone of the graphic as it was when the drag began.
        /// </summary>
        private abstract class CrossEditHandle : SolmetorEditHandle
        {
            protected readonly SolmetorDisplayableCross mCross;
            protected readonly SolmetorGraphicCross mCrossGraphic;
            protected SolmetorGraphicCross mOriginal;

            public CrossEditHandle(SolmetorDisplayableCross cross)
            {
                mCross = cross;
                mCrossGraphic = cross.CrossGraphic;
            }

            public override void MouseAdjustStart()
            {
                base.MouseAdjustStart();
                // Subclass Adjust methods read mOriginal, so they can only run between
                // MouseAdjustStart and MouseAdjustStop.
                mOriginal = (SolmetorGraphicCross)mCrossGraphic.Clone();
            }

            public override void MouseAdjustStop()
            {
                base.MouseAdjustStop();
                mOriginal = null;
            }

            /// <summary>
            /// Pick radius before it is divided by ImageScale: 5 when both width and height are at
            /// least 20, otherwise 2, so handles on a small cross overlap less.
            /// </summary>
            protected int HandleTolerance
            {
                get
                {
                    return (mCrossGraphic.Width >= 20 && mCrossGraphic.Height >= 20) ? 5 : 2;
                }
            }
        }

        private class MoveEditHandle : CrossEditHandle
        {
            internal MoveEditHandle(SolmetorDisplayableCross cross) : base(cross)
            {
            }

            public override bool MouseTest(SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                // Dividing by ImageScale expresses the display-pixel tolerance in image units
                // before comparing it with the image-space distance.
                return GraphicMath.PointToPointDist(mouse, mCrossGraphic.Center) <= HandleTolerance / context.ImageScale;
            }

            public override string CurrentAdjustmentString
            {
                get
                {
                    return string.Format(Cognex.Telvaren.InSight.Strings.EditableGraphicLocationAdjustmentFormat,
                         FormatPoint(mCrossGraphic.Center));
                }
            }

            public override Cursor GetMouseCursor(ISolmetorDisplayContext context)
            {
                return Cursors.SizeAll;
            }

            public override void Adjust(SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                // New center is the snapshot center plus the total mouse offset since the drag
                // began, not the offset since the last step.
                mCrossGraphic.Center = new SolmetorImageLocation(mOriginal.Center.Row + mouse.Row - originalMouse.Row,
                                                         mOriginal.Center.Column + mouse.Column - originalMouse.Column);
            }

            public override SolmetorEditFlags KeyboardEditMode
            {
                get { return SolmetorEditFlags.Move; }
            }
        }

        private class RotateEditHandle : CrossEditHandle
        {
            private int mLastMouseAngle;

            internal RotateEditHandle(SolmetorDisplayableCross cross) : base(cross)
            {
            }

            /// <summary>
            /// Rotation is grabbed at the arm ends without arrows (points 2 and 0). Points 1 and 3
            /// are left to the size handles.
            /// </summary>
            public override bool MouseTest(SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                PointF[] points = mCross.GetPoints();
                double tolerance = HandleTolerance / context.ImageScale;
                if ((GraphicMath.PointToPointDist(mouse, points[2]) < tolerance)
                    || (GraphicMath.PointToPointDist(mouse, points[0]) < tolerance))
                {
                    // Records the direction from the center to the mouse so GetMouseCursor can
                    // point the cursor across that radius.
                    mLastMouseAngle = (int)GraphicMath.PointToPointAngle(mCrossGraphic.Center, mouse);
                    return true;
                }
                return false;
            }

            public override string CurrentAdjustmentString
            {
                get
                {
                    return string.Format(Cognex.Telvaren.InSight.Strings.EditableGraphicRotationAdjustmentFormat,
                        FormatAngle(mCrossGraphic.Angle));
                }
            }
            
            public override Cursor GetMouseCursor(ISolmetorDisplayContext context)
            {
                return GetAngleCursor(mLastMouseAngle + 90, context);
            }

            public override void Adjust(SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                // Rotates by the change in direction of the mouse as seen from the snapshot
                // center, added to the snapshot angle and normalized. For example, dragging from
                // 10 to 40 degrees around the center turns an original 5 into 35.
                double angle = GraphicMath.PointToPointAngle(mOriginal.Center, mouse) - GraphicMath.PointToPointAngle(mOriginal.Center, originalMouse);
                mCrossGraphic.Angle = (float)GraphicMath.NormalizeAngle(mOriginal.Angle + angle);
            }

            public override SolmetorEditFlags KeyboardEditMode
            {
                get { return SolmetorEditFlags.Rotate; }
            }
        }

        private class SizeEditHandle : CrossEditHandle
        {
            private readonly bool mWidthEditHandle;

            internal SizeEditHandle(SolmetorDisplayableCross cross, bool widthEditHandle) : base(cross)
            {
                mWidthEditHandle = widthEditHandle;
            }

            public override bool MouseTest(SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                // The width handle sits on point 1 and the height handle on point 3, the arrowed
                // ends of each arm.
                int index = (mWidthEditHandle) ? 1 : 3;
                PointF[] points = mCross.GetPoints();
                
                return GraphicMath.PointToPointDist(mouse, points[index]) < HandleTolerance / context.ImageScale;
            }

            public override string CurrentAdjustmentString
            {
                get
                {
                    return string.Format(Cognex.Telvaren.InSight.Strings.EditableGraphicSizeAdjustmentFormat,
                        FormatSize(new SizeF(mCrossGraphic.Width, mCrossGraphic.Height)));
                }
            }

            public override Cursor GetMouseCursor(ISolmetorDisplayContext context)
            {
                return GetAngleCursor((mWidthEditHandle)
                    ? mCrossGraphic.Angle
                    : mCrossGraphic.Angle + 90, context);
            }

            /// <summary>
            /// Projects the total mouse offset onto the arm's own direction, which is (cos, -sin)
            /// for width and (sin, cos) for height in column and row terms. The result is doubled
            /// because the cross stays centered and both ends move. For example, at Angle 0,
            /// dragging the width handle 4 columns right adds 8 to the snapshot width. Values below
            /// zero are clamped to 0.
            /// </summary>
            public override void Adjust(SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                double rad = mCrossGraphic.Angle * Math.PI / 180;
                double s = Math.Sin(rad);
                double c = Math.Cos(rad);
                double columnDif = mouse.Column - originalMouse.Column;
                double rowDif = mouse.Row - originalMouse.Row;

                if (mWidthEditHandle)
                {
                    mCrossGraphic.Width = mOriginal.Width + (float)(2 * ((columnDif * c) - (rowDif * s)));

                    if (mCrossGraphic.Width < 0)
                    {
                        mCrossGraphic.Width = 0;
                    }
                }
                else
                {
                    mCrossGraphic.Height = mOriginal.Height + (float)(2 * ((rowDif * c) + (columnDif * s)));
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
        }
    }
}
