/*
 * Wraps a circle graphic so the display can hit-test, paint, label and edit it. Geometry lives in
 * sensor coordinates (Row, Column, Radius); painting converts the center with
 * context.SensorToClient and scales the radius by ImageScale. Keyboard editing goes through
 * Adjust, which moves the center or steps the radius. Mouse editing goes through the nested move
 * and resize handles from GetEditHandles. Those handles clone the circle in MouseAdjustStart and
 * measure each Adjust against that clone, so MouseAdjustStart must run before their Adjust.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Display.Resources;

namespace Cognex.InSight.Controls.Display.Internal
{

    public class SolmetorDisplayableCircle : SolmetorEditableDisplayGraphic, ISolmetorDisplayableCompositeSubregionGraphic
    {
        public SolmetorDisplayableCircle(SolmetorGraphicCircle graphic) : this(graphic, null)
        {
        }

        public SolmetorDisplayableCircle(SolmetorGraphicCircle graphic, SolmetorFont font)
            : base(graphic, SolmetorEditFlags.Move | SolmetorEditFlags.Size)
        {
            // The same graphic is also handed to the base constructor, so edits made here or by
            // the handles change the object the base class holds.
            mCircle = graphic;
            Font = font;
        }

        public SolmetorFont Font
        {
            get { return mFont; }
            set { mFont = value; }
        }

        public override SolmetorGraphic InSightGraphic
        {
            get { return mCircle; }
        }

        public SolmetorGraphicCircle CircleGraphic
        {
            get { return mCircle; }
        }

        /// <summary>
        /// The edge counts as inside. With center (row 10, column 10) and radius 5, the point (row
        /// 10, column 15) is at distance 5 and is contained. The context is not consulted.
        /// </summary>
        public override bool Contains(SolmetorImageLocation p, ISolmetorDisplayContext context)
        {
            double distance = GraphicMath.PointToPointDist(p, mCircle.Center);
            return distance <= mCircle.Radius;
        }

        public override double Area
        {
            get
            {
                double area = Math.PI * mCircle.Radius * mCircle.Radius;
                return area;
            }
        }

        /// <summary>
        /// Only the four axis-extreme points are tested (left, top, right, bottom), with column
        /// passed first. For center column 10, row 20 and radius 5, the tested points are (5,20),
        /// (10,15), (15,20) and (10,25).
        /// </summary>
        public override bool IsInBounds()
        {
            return EditBounds.Contains(mCircle.Center.Column - mCircle.Radius, mCircle.Center.Row)
                && EditBounds.Contains(mCircle.Center.Column, mCircle.Center.Row - mCircle.Radius)
                && EditBounds.Contains(mCircle.Center.Column + mCircle.Radius, mCircle.Center.Row)
                && EditBounds.Contains(mCircle.Center.Column, mCircle.Center.Row + mCircle.Radius);
        }

        /// <summary>
        /// Compares axis-aligned bounding boxes of the region and of this circle, not their shapes.
        /// </summary>
        public override bool IsContainedInRegion(SolmetorDisplayableRegion region)
        {
            return region.BoundingBox.Contains(this.BoundingBox);
        }

        /// <summary>
        /// The radius is scaled by ImageScale so the region matches the circle as drawn on screen.
        /// The GraphicsPath is disposed once the Region is built from it, and the returned Region
        /// is a new disposable object.
        /// </summary>
        public Region CreateRegion(ISolmetorDisplayContext context)
        {
            PointF center = context.SensorToClient(mCircle.Center);
            float r = (float)(mCircle.Radius * context.ImageScale);

            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddEllipse(center.X - r, center.Y - r, 2 * r, 2 * r);

                return new Region(path);
            }
        }

        /// <summary>
        /// Width and height are the diameter plus one. Center column 10, row 20, radius 5 gives X
        /// 5, Y 15 and a size of 11 by 11.
        /// </summary>
        public override RectangleF BoundingBox
        {
            get
            {
                return new RectangleF(
                    mCircle.Center.Column - mCircle.Radius,
                    mCircle.Center.Row - mCircle.Radius,
                    mCircle.Radius * 2f + 1f,
                    mCircle.Radius * 2f + 1f);
            }
        }

        /// <summary>
        /// A new location is built and assigned, so the graphic sees a change to Center itself
        /// rather than to fields of its existing value.
        /// </summary>
        public void Translate(float dx, float dy)
        {
            SolmetorImageLocation newCenter = new SolmetorImageLocation();
            newCenter.Column = this.mCircle.Center.Column + dx;
            newCenter.Row = this.mCircle.Center.Row + dy;
            this.mCircle.Center = newCenter;
        }

        /// <summary>
        /// Only the center moves about rotationPoint; the radius is unchanged, since a circle looks
        /// the same at any angle.
        /// </summary>
        public void Rotate(PointF rotationPoint, double theta)
        {
            PointF center = new PointF();
            center.X = this.mCircle.Center.Column;
            center.Y = this.mCircle.Center.Row;

            center = GraphicMath.RotatePoint(rotationPoint, center, theta);
            // SolmetorImageLocation takes (row, column), so Y goes first here; swapping the arguments
            // would mirror the centre across the diagonal.
            this.mCircle.Center = new SolmetorImageLocation(center.Y, center.X);
        }

        public void SetEditFlags(SolmetorEditFlags flags)
        {
            this.EditFlags = flags;
        }

        /// <summary>
        /// Color.Empty means no colour was chosen, so the colour the context gives for normal
        /// drawing is used instead.
        /// </summary>
        public void DrawLabel(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, String label, SolmetorFont font, Color color)
        {
            if (color == Color.Empty)
            {
                color = GetDrawColor(context);
            }
            PaintLabel(buffer, context, label, font, color);
        }

        /// <summary>
        /// Move shifts the center by dx columns and dy rows. Size uses only the sign of dx + dy, so
        /// each call changes the radius by exactly one. For example, dx 3 and dy -1 sum to 2,
        /// giving +1. The radius is clamped at 0, so radius 0.4 with a sum of -1 becomes 0. Any
        /// other mode changes nothing.
        /// </summary>
        public override void Adjust(SolmetorEditFlags editMode, int dx, int dy)
        {
            switch (editMode)
            {
                case SolmetorEditFlags.Move:
                    mCircle.Center = new SolmetorImageLocation(mCircle.Center.Row + dy, mCircle.Center.Column + dx);
                    return;
                case SolmetorEditFlags.Size:
                    int radiusAdjustment = dx + dy;
                    if (radiusAdjustment < 0)
                        radiusAdjustment = -1;
                    else if (radiusAdjustment > 0)
                        radiusAdjustment = 1;
                    float radius = mCircle.Radius + radiusAdjustment;
                    if (radius < 0)
                        radius = 0;
                    mCircle.Radius = radius;
                    return;
            }
        }

        public override String AdjustmentString
        {
            get
            {
                return String.Format(
                    InSightDisplay.DisplayableCircleAdjustmentFormat,
                    FormatPoint(mCircle.Center),
                    mCircle.Radius
                );
            }
        }

        /// <summary>
        /// Null or empty labels draw nothing, and a null font falls back to the buffer default. The
        /// label is centered horizontally over the circle, with its bottom on the top of the drawn
        /// outline. For a client center of (100,100), scale 1 and radius 10, r is 9.5. A 40 by 12
        /// label then lands at x 80 and y (int)78.5, which is 78.
        /// </summary>
        private void PaintLabel(
            ISolmetorImageBuffer buffer,
            ISolmetorDisplayContext context,
            string label,
            SolmetorFont font,
            Color color)
        {
            if (String.IsNullOrEmpty(label))
            {
                return;
            }

            if (font == null)
            {
                font = buffer.DefaultFont;
            }

            System.Drawing.SizeF labelSz = buffer.MeasureString(label, font);
            Point pt = GraphicMath.RoundPoint(context.SensorToClient(mCircle.Center));
            // Subtracts the same half pixel as Paint, so the label sits on the outline that Paint
            // draws.
            float r = (float)(mCircle.Radius * context.ImageScale) - 0.5f;

            buffer.DrawString(
                label,
                font,
                color,
                (int)(pt.X - (labelSz.Width / 2)),
                (int)(pt.Y - r - labelSz.Height));
        }

        /// <summary>
        /// The center is rounded to a whole client pixel before the half-pixel-reduced radius is
        /// subtracted, giving the ellipse's top-left corner and a box of 2r on each side.
        /// </summary>
        public override void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, Color transparentColor)
        {
            Color drawColor = GetDrawColor(context);
            int lineWidth = GetLineWidth(context);

            Point pt = GraphicMath.RoundPoint(context.SensorToClient(mCircle.Center));
            float r = (float)(mCircle.Radius * context.ImageScale) - 0.5f;
            float x = pt.X - r;
            float y = pt.Y - r;

            // The label is drawn inside the same try block, so if DrawEllipse throws an
            // OverflowException neither the outline nor the label is drawn for this paint, and the
            // exception does not propagate.
            try
            {
                buffer.DrawEllipse(drawColor, x, y, r * 2, r * 2, lineWidth);
                PaintLabel(buffer, context, mCircle.Label, Font, drawColor);
            }
            catch (OverflowException)
            {
                ;
            }
        }

        /// <summary>
        /// Move shows the rounded center row and column. Size passes angle 0 and the radius
        /// truncated by the int cast as both width and height. Any other mode draws nothing.
        /// </summary>
        public override void PaintOrigin(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, SolmetorEditFlags editMode)
        {
            Point pt = GraphicMath.RoundPoint(context.SensorToClient(mCircle.Center));

            if (editMode == SolmetorEditFlags.Move)
            {
                DrawMoveOrigin(buffer, pt, GraphicMath.Round(this.mCircle.Center.Row), GraphicMath.Round(this.mCircle.Center.Column));
                return;
            }

            if (editMode == SolmetorEditFlags.Size)
            {
                DrawResizeOrigin(buffer, pt, 0, (int)this.mCircle.Radius, (int)this.mCircle.Radius);
                return;
            }
        }

        /// <summary>
        /// The resize handle is added before the move handle, so a caller walking the array in
        /// order tests the outline before the interior. The array is empty when neither flag is
        /// editable.
        /// </summary>
        public override SolmetorEditHandle[] GetEditHandles()
        {
            ArrayList handles = new ArrayList();

            if (CanEdit(SolmetorEditFlags.Size))
            {
                handles.Add(new ResizeEditHandle(this));
            }

            if (CanEdit(SolmetorEditFlags.Move))
            {
                handles.Add(new MoveEditHandle(this));
            }

            return (SolmetorEditHandle[])handles.ToArray(typeof(SolmetorEditHandle));
        }

        /// <summary>
        /// mOriginal is set only between MouseAdjustStart and MouseAdjustStop. The subclasses'
        /// Adjust methods read it, so they depend on MouseAdjustStart having run first.
        /// </summary>
        private abstract class CircleEditHandle : SolmetorEditHandle
        {
            protected readonly SolmetorDisplayableCircle mCircle;
            protected readonly SolmetorGraphicCircle mCircleGraphic;
            protected SolmetorGraphicCircle mOriginal;

            internal CircleEditHandle(SolmetorDisplayableCircle circle)
            {
                mCircle = circle;
                mCircleGraphic = mCircle.CircleGraphic;
            }

            public override void MouseAdjustStart()
            {
                base.MouseAdjustStart();
                // The clone taken here is what each subclass's Adjust measures against, instead of
                // the live graphic that changes during the drag.
                mOriginal = (SolmetorGraphicCircle)mCircleGraphic.Clone();
            }

            public override void MouseAdjustStop()
            {
                base.MouseAdjustStop();
                mOriginal = null;
            }
        }

        private class MoveEditHandle : CircleEditHandle
        {
            internal MoveEditHandle(SolmetorDisplayableCircle circle)
                : base(circle)
            {
            }

            /// <summary>
            /// Any point inside the disk or on its edge hits, via the outer Contains. Points
            /// outside it return null.
            /// </summary>
            public override ISolmetorHitTestResult HitTest(
                SolmetorImageLocation mouse,
                ISolmetorDisplayContext context)
            {
                return mCircle.Contains(mouse, context) ?
                    HitTestResult.Interior.Create(this, mouse) : null;
            }

            public override String CurrentAdjustmentString
            {
                get
                {
                    return String.Format(
                        InSightDisplay.EditableGraphicCenterAdjustmentFormat,
                        FormatPoint(mCircleGraphic.Center)
                    );
                }
            }

            public override Cursor GetMouseCursor(ISolmetorDisplayContext context)
            {
                return Cursors.SizeAll;
            }

            /// <summary>
            /// The new center is the original center plus the total mouse movement since the drag
            /// began. An original center of (row 50, column 40) dragged from (10,10) to (13,15)
            /// becomes (53,45).
            /// </summary>
            public override void Adjust(
                SolmetorImageLocation originalMouse,
                SolmetorImageLocation mouse,
                ISolmetorDisplayContext context)
            {
                mCircleGraphic.Center = new SolmetorImageLocation(
                    mOriginal.Center.Row + mouse.Row - originalMouse.Row,
                    mOriginal.Center.Column + mouse.Column - originalMouse.Column
                );
            }

            public override SolmetorEditFlags KeyboardEditMode
            {
                get { return SolmetorEditFlags.Move; }
            }
        }

        private class ResizeEditHandle : CircleEditHandle
        {
            /// <summary>
            /// Written by HitTest and read by GetMouseCursor, so the cursor reflects the position
            /// of the last hit test.
            /// </summary>
            private int mLastMouseAngle;

            internal ResizeEditHandle(SolmetorDisplayableCircle circle)
                : base(circle)
            {
            }

            private int HandleTolerance
            {
                get
                {
                    // The tolerance is 2 for circles with a radius under 20 and 5 otherwise.
                    return (mCircleGraphic.Radius < 20) ? 2 : 5;
                }
            }

            public override ISolmetorHitTestResult HitTest(
                SolmetorImageLocation mouse,
                ISolmetorDisplayContext context)
            {
                // The bearing is truncated to an int and recorded on every hit test, whether or
                // not the outline was hit.
                mLastMouseAngle = (int)GraphicMath.PointToPointAngle(mCircleGraphic.Center, mouse);
                return HitTestCircle(mouse, mCircleGraphic.Center, mCircleGraphic.Radius, HandleTolerance, context);
            }

            public override string CurrentAdjustmentString
            {
                get
                {
                    return String.Format(
                        InSightDisplay.DisplayableCircleResizeAdjustmentFormat,
                        mCircleGraphic.Radius
                    );
                }
            }

            public override Cursor GetMouseCursor(ISolmetorDisplayContext context)
            {
                return GetAngleCursor(mLastMouseAngle, context);
            }

            /// <summary>
            /// The radius becomes the distance from the original center to the mouse, so the
            /// outline follows the pointer and originalMouse is not used. With the center at (0,0)
            /// and the mouse at (3,4), the radius becomes 5.
            /// </summary>
            public override void Adjust(
                SolmetorImageLocation originalMouse,
                SolmetorImageLocation mouse,
                ISolmetorDisplayContext context)
            {
                mCircleGraphic.Radius = GraphicMath.PointToPointDist(
                    mOriginal.Center,
                    mouse
                );
            }

            public override SolmetorEditFlags KeyboardEditMode
            {
                get { return SolmetorEditFlags.Size; }
            }
        }

        private readonly SolmetorGraphicCircle mCircle;
        /// <summary>
        /// May be null; PaintLabel then falls back to the buffer's default font.
        /// </summary>
        private SolmetorFont mFont;
    }


}
