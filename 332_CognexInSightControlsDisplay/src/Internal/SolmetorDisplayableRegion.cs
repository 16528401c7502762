using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Display.Resources;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// The displayable, editable form of an In-Sight region (SolmetorGraphicRegion): a rectangle
    /// Width long and Height high whose corner 0 sits at Location, turned by Angle degrees
    /// (counter-clockwise) and bent by Curve degrees along its length. Sensor X is the column and
    /// Y the row. Corners run 0 (origin), 1 (end of the top side), 2, 3 (end of the left side).
    /// </summary>
    public class SolmetorDisplayableRegion : SolmetorEditableDisplayGraphic, ISolmetorDisplayableCompositeSubregionGraphic
    {
        /// <summary>
        /// What of the region's axes is drawn: arrows along the X (length) and Y (height) axes
        /// from the origin, their letters, and the origin mark.
        /// </summary>
        [Flags]
        public enum AxisLabel
        {
            None = 0,
            XArrow = 1,
            YArrow = 2,
            XLetter = 4,
            YLetter = 8,
            Origin = 16,
            XAxis = XArrow | XLetter,
            YAxis = YArrow | YLetter,
            ArrowsOnly = XArrow | YArrow,
            YArrowOnly = YArrow,
            All = Origin | XAxis | YAxis,
        }

        private readonly SolmetorGraphicRegion mRegion;
        private readonly SolmetorFont mFont;
        private AxisLabel mDisplayAxisLabels;
        private bool mShowPathLine;

        public SolmetorDisplayableRegion(SolmetorGraphicRegion graphic)
            : this(graphic, null, null)
        {
        }

        public SolmetorDisplayableRegion(SolmetorGraphicRegion graphic, SolmetorCell cell, SolmetorFont font)
            : base(graphic, SolmetorEditFlags.Location | SolmetorEditFlags.Size | SolmetorEditFlags.Rotation | SolmetorEditFlags.Bend)
        {
            mRegion = graphic;
            mFont = font;
            mDisplayAxisLabels = graphic.DisplayAxisLabels ? AxisLabel.All : AxisLabel.None;
        }

        #region Properties

        public SolmetorGraphicRegion Region
        {
            get { return mRegion; }
        }

        public override SolmetorGraphic InSightGraphic
        {
            get { return mRegion; }
        }

        public AxisLabel DisplayAxisLabels
        {
            get { return mDisplayAxisLabels; }
            set { mDisplayAxisLabels = value; }
        }

        /// <summary>
        /// Whether the dashed line along the middle of the region is drawn.
        /// </summary>
        public bool ShowPathLine
        {
            get { return mShowPathLine; }
            set { mShowPathLine = value; }
        }

        public string Label
        {
            get { return mRegion.Label; }
        }

        private RegionDimensions Dimensions
        {
            get { return new RegionDimensions(mRegion); }
        }

        public override RectangleF BoundingBox
        {
            get { return Dimensions.Bounds; }
        }

        public override double Area
        {
            get
            {
                RegionDimensions dim = Dimensions;
                if (!dim.IsBent)
                {
                    return dim.Width * dim.Height;
                }
                RegionDimensions.CurveDimensions curve = dim.GetCurveDimensions();
                double ring = Math.Abs(curve.CurveRadiusTop * curve.CurveRadiusTop - curve.CurveRadiusBottom * curve.CurveRadiusBottom) * Math.PI;
                return ring * Math.Abs(curve.CurveEndAngle - curve.CurveStartAngle) / 360.0;
            }
        }

        public override string AdjustmentString
        {
            get { return Dimensions.AdjustmentString; }
        }

        #endregion Properties

        #region Geometry

        public override bool IsInBounds()
        {
            RectangleF box = BoundingBox;
            // A box that lies on the edge of the bounds counts as inside.
            box.Inflate(-0.01f, -0.01f);
            return EditBounds.Contains(box);
        }

        public override bool IsContainedInRegion(SolmetorDisplayableRegion region)
        {
            return region.BoundingBox.Contains(BoundingBox);
        }

        public override bool Contains(SolmetorImageLocation p, ISolmetorDisplayContext context)
        {
            return Dimensions.Contains(p);
        }

        public Region CreateRegion(ISolmetorDisplayContext context)
        {
            return Dimensions.CreateRegion(context);
        }

        /// <summary>
        /// The corners in client coordinates, in corner order.
        /// </summary>
        public Point[] GetCornerClientPoints(ISolmetorDisplayContext context)
        {
            return Dimensions.GetCornerClientPoints(context);
        }

        public void Translate(float dx, float dy)
        {
            mRegion.Location = new SolmetorImageLocation(mRegion.Location.Row + dy, mRegion.Location.Column + dx);
        }

        /// <summary>
        /// Turns the region about rotationPt by theta degrees (counter-clockwise).
        /// </summary>
        public void Rotate(PointF rotationPt, double theta)
        {
            mRegion.Location = GraphicMath.RotatePoint(rotationPt, mRegion.Location, theta);
            mRegion.Angle = (float)GraphicMath.NormalizeAngle(mRegion.Angle + theta);
        }

        public void SetEditFlags(SolmetorEditFlags flags)
        {
            EditFlags = flags;
        }

        /// <summary>
        /// Keyboard editing: Location moves by dx, dy; Size changes width by dx and height by dy;
        /// Rotation turns by dx degrees; Bend bends by dx degrees (within the largest bend the
        /// region's size allows).
        /// </summary>
        public override void Adjust(SolmetorEditFlags editMode, int dx, int dy)
        {
            RegionDimensions dim = Dimensions;
            switch (editMode)
            {
                case SolmetorEditFlags.Location:
                    Translate(dx, dy);
                    break;
                case SolmetorEditFlags.Size:
                    dim.Width = Math.Max(1, dim.Width + dx);
                    dim.Height = Math.Max(1, dim.Height + dy);
                    break;
                case SolmetorEditFlags.Rotation:
                    dim.Rotation = (float)GraphicMath.NormalizeAngle(dim.Rotation + dx);
                    break;
                case SolmetorEditFlags.Bend:
                    float max = dim.GetPhiMax();
                    dim.Curve = Math.Max(-max, Math.Min(max, dim.Curve + dx));
                    break;
            }
        }

        #endregion Geometry

        #region Painting

        public override void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, Color transparentColor)
        {
            Color color = GetDrawColor(context);
            int lineWidth = GetLineWidth(context);
            RegionDimensions dim = Dimensions;
            Point[] corners = dim.GetCornerClientPoints(context);

            if (!dim.IsBent)
            {
                buffer.DrawPolygon(color, corners, lineWidth);
                if (mShowPathLine)
                {
                    List<SolmetorImageLocation> pts = dim.GetCenterLinePoints();
                    Point a = GraphicMath.RoundPoint(context.SensorToClient(pts[0]));
                    Point b = GraphicMath.RoundPoint(context.SensorToClient(pts[pts.Count - 1]));
                    buffer.DrawLine(color, a.X, a.Y, b.X, b.Y, lineWidth, SolmetorDashStyles.DashDot);
                }
            }
            else
            {
                Point[] outer, inner;
                dim.ApproximateArcs(context, out outer, out inner);
                buffer.DrawLines(color, outer, lineWidth);
                buffer.DrawLines(color, inner, lineWidth);
                buffer.DrawLine(color, corners[1].X, corners[1].Y, corners[2].X, corners[2].Y, lineWidth);
                buffer.DrawLine(color, corners[3].X, corners[3].Y, corners[0].X, corners[0].Y, lineWidth);
                if (mShowPathLine)
                {
                    Point[] middle = new Point[outer.Length];
                    for (int i = 0; i < outer.Length; i++)
                    {
                        middle[i] = GraphicMath.RoundPoint(GraphicMath.MidPoint(outer[i], inner[i]));
                    }
                    buffer.DrawLines(color, middle, lineWidth, SolmetorDashStyles.DashDot);
                }
            }

            PaintAxes(buffer, context, dim, color);
            PaintLabel(buffer, context, dim, mRegion.Label, mFont, LabelForegroundColor.IsEmpty ? color : LabelForegroundColor, LabelBackgroundColor);
        }

        /// <summary>
        /// The label's text colour; empty draws it in the region's colour.
        /// </summary>
        public Color LabelForegroundColor { get; set; }

        /// <summary>
        /// The label's background; empty leaves it transparent.
        /// </summary>
        public Color LabelBackgroundColor { get; set; }

        public void DrawLabel(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, string label, SolmetorFont font, Color color)
        {
            if (color == Color.Empty)
            {
                color = GetDrawColor(context);
            }
            PaintLabel(buffer, context, Dimensions, label, font, color);
        }

        /// <summary>
        /// Draws the label above the topmost corner of the region.
        /// </summary>
        private static void PaintLabel(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, RegionDimensions dim,
            string label, SolmetorFont font, Color color, Color backColor = default(Color))
        {
            if (string.IsNullOrEmpty(label))
            {
                return;
            }
            if (font == null)
            {
                font = buffer.DefaultFont;
            }
            Point[] corners = dim.GetCornerClientPoints(context);
            Point top = corners[0];
            foreach (Point p in corners)
            {
                if (p.Y < top.Y || (p.Y == top.Y && p.X < top.X))
                {
                    top = p;
                }
            }
            SizeF size = buffer.MeasureString(label, font);
            if (!backColor.IsEmpty)
            {
                buffer.FillRectangle(backColor, new Rectangle(top.X, (int)(top.Y - size.Height - 1), (int)Math.Ceiling(size.Width), (int)Math.Ceiling(size.Height)));
            }
            buffer.DrawString(label, font, color, top.X, (int)(top.Y - size.Height - 1));
        }

        /// <summary>
        /// Draws the axis arrows from the origin along the first part of the top side (X) and
        /// of the left side (Y), with their letters and the origin mark as DisplayAxisLabels says.
        /// </summary>
        private void PaintAxes(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, RegionDimensions dim, Color color)
        {
            if (mDisplayAxisLabels == AxisLabel.None)
            {
                return;
            }
            PointF origin = context.SensorToClient(dim.Location);
            // The arrows are a quarter of the side they run along, at least 8 client pixels.
            double xLength = Math.Max(8.0, dim.Width * context.ImageScale / 4);
            double yLength = Math.Max(8.0, dim.Height * context.ImageScale / 4);
            double xAngle = context.TransformClientDirection(dim.Rotation);
            double yAngle = context.TransformClientDirection(dim.Rotation - 90);
            if ((mDisplayAxisLabels & AxisLabel.XArrow) != 0)
            {
                PaintArrow(buffer, origin, xLength, xAngle, color, (mDisplayAxisLabels & AxisLabel.XLetter) != 0 ? "X" : null);
            }
            if ((mDisplayAxisLabels & AxisLabel.YArrow) != 0)
            {
                PaintArrow(buffer, origin, yLength, yAngle, color, (mDisplayAxisLabels & AxisLabel.YLetter) != 0 ? "Y" : null);
            }
            if ((mDisplayAxisLabels & AxisLabel.Origin) != 0)
            {
                buffer.FillEllipse(color, origin.X - 2, origin.Y - 2, 4, 4);
            }
        }

        private static void PaintArrow(ISolmetorImageBuffer buffer, PointF origin, double length, double angle, Color color, string letter)
        {
            Point start = GraphicMath.RoundPoint(origin);
            Point end = GraphicMath.RoundPoint(GraphicMath.OffsetPoint(origin, length, angle));
            buffer.DrawLine(color, start.X, start.Y, end.X, end.Y);
            buffer.DrawArrow(color, end.X, end.Y, angle, false);
            if (letter != null)
            {
                Point at = GraphicMath.RoundPoint(GraphicMath.OffsetPoint(origin, length + 8, angle));
                SizeF size = buffer.MeasureString(letter);
                buffer.DrawString(letter, color, (int)(at.X - size.Width / 2), (int)(at.Y - size.Height / 2));
            }
        }

        public override void PaintOrigin(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, SolmetorEditFlags editMode)
        {
            RegionDimensions dim = Dimensions;
            Point origin = GraphicMath.RoundPoint(context.SensorToClient(dim.Location));
            switch (editMode)
            {
                case SolmetorEditFlags.Location:
                    DrawMoveOrigin(buffer, origin, GraphicMath.Round(dim.Location.Row), GraphicMath.Round(dim.Location.Column));
                    break;
                case SolmetorEditFlags.Size:
                    DrawResizeOrigin(buffer, origin, context.TransformClientDirection(dim.Rotation),
                        GraphicMath.Round(dim.Width), GraphicMath.Round(dim.Height));
                    break;
                case SolmetorEditFlags.Rotation:
                    DrawRotateOrigin(buffer, GraphicMath.RoundPoint(context.SensorToClient(dim.GetRotationCenter())),
                        GraphicMath.Round(dim.Rotation));
                    break;
                case SolmetorEditFlags.Bend:
                    DrawRotateOrigin(buffer, GraphicMath.RoundPoint(context.SensorToClient(dim.GetBendCenter())),
                        GraphicMath.Round(dim.Curve));
                    break;
            }
        }

        #endregion Painting

        #region Edit Handles

        /// <summary>
        /// Handle order decides hit priority: bend and rotate first, then corners and sides, and
        /// the move handle last so it only takes what the others miss.
        /// </summary>
        public override SolmetorEditHandle[] GetEditHandles()
        {
            ArrayList handles = new ArrayList();
            RegionDimensions dim = Dimensions;
            if (CanEdit(SolmetorEditFlags.Bend))
            {
                handles.Add(new RegionBendEditHandle(dim));
            }
            if (CanEdit(SolmetorEditFlags.Rotation))
            {
                handles.Add(new RegionRotateEditHandle(dim));
            }
            if (CanEdit(SolmetorEditFlags.Size))
            {
                for (int i = 0; i < 4; i++)
                {
                    handles.Add(new RegionCornerEditHandle(dim, i));
                }
                for (int i = 0; i < 4; i++)
                {
                    handles.Add(new RegionSideEditHandle(dim, i));
                }
            }
            if (CanEdit(SolmetorEditFlags.Location))
            {
                handles.Add(new RegionMoveEditHandle(dim));
            }
            foreach (RegionEditHandle handle in handles)
            {
                handle.Owner = this;
            }
            return (SolmetorEditHandle[])handles.ToArray(typeof(SolmetorEditHandle));
        }

        /// <summary>
        /// Base of the region's handles. A drag keeps a copy of the region as it was when the
        /// drag started (mOriginalRegion) and computes every step from it; the events let an
        /// owner that builds a region from others (a masked region) follow the edit.
        /// </summary>
        public abstract class RegionEditHandle : SolmetorEditHandle
        {
            protected RegionDimensions mDimensions;
            protected SolmetorGraphicRegion mOriginalRegion;
            protected RegionDimensions mOriginalDimensions;

            public event EventHandler StartMouseAdjust;
            public event EventHandler EndMouseAdjust;
            public event EventHandler Adjusted;

            protected RegionEditHandle(RegionDimensions dimensions)
            {
                mDimensions = dimensions;
            }

            /// <summary>
            /// The displayable region the handle belongs to, when there is one.
            /// </summary>
            internal SolmetorDisplayableRegion Owner { get; set; }

            protected SolmetorGraphicRegion Region
            {
                get { return mDimensions.Region; }
            }

            public override void MouseAdjustStart()
            {
                base.MouseAdjustStart();
                mOriginalRegion = new SolmetorGraphicRegion(mDimensions.Region);
                mOriginalDimensions = new RegionDimensions(mOriginalRegion);
                if (StartMouseAdjust != null)
                {
                    StartMouseAdjust(this, EventArgs.Empty);
                }
            }

            public override void MouseAdjustStop()
            {
                base.MouseAdjustStop();
                if (EndMouseAdjust != null)
                {
                    EndMouseAdjust(this, EventArgs.Empty);
                }
                mOriginalRegion = null;
                mOriginalDimensions = null;
            }

            protected void OnAdjusted()
            {
                if (Adjusted != null)
                {
                    Adjusted(this, EventArgs.Empty);
                }
            }

            /// <summary>
            /// Adjust steps come between MouseAdjustStart and MouseAdjustStop; one that comes
            /// without them starts from the current region.
            /// </summary>
            protected void EnsureOriginal()
            {
                if (mOriginalRegion == null)
                {
                    mOriginalRegion = new SolmetorGraphicRegion(mDimensions.Region);
                    mOriginalDimensions = new RegionDimensions(mOriginalRegion);
                }
            }

            /// <summary>
            /// Corner and side handles are grabbed within 5 client pixels.
            /// </summary>
            protected int HandleTolerance(ISolmetorDisplayContext context)
            {
                return 5;
            }

            /// <summary>
            /// Sides are grabbed within 3 client pixels of the line.
            /// </summary>
            protected int SideHandleTolerance(ISolmetorDisplayContext context)
            {
                return 3;
            }

            /// <summary>
            /// Keeps a height within the region's minimum and maximum size (an empty maximum has
            /// no upper limit; the minimum wins when they conflict).
            /// </summary>
            protected float LimitHeight(float height)
            {
                Size max = Region.MaximumSize;
                Size min = Region.MinimumSize;
                if (!max.IsEmpty && height > max.Height)
                {
                    height = max.Height;
                }
                if (height < min.Height)
                {
                    height = min.Height;
                }
                return height;
            }

            protected float LimitWidth(float width)
            {
                Size max = Region.MaximumSize;
                Size min = Region.MinimumSize;
                if (!max.IsEmpty && width > max.Width)
                {
                    width = max.Width;
                }
                if (width < min.Width)
                {
                    width = min.Width;
                }
                return width;
            }

            public override string CurrentAdjustmentString
            {
                get { return mDimensions.AdjustmentString; }
            }

            public override void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context)
            {
                DrawResizeHandle(buffer, GraphicMath.RoundPoint(context.SensorToClient(GetLocation(context))));
            }
        }

        /// <summary>
        /// Grabs the region anywhere inside and moves it.
        /// </summary>
        public class RegionMoveEditHandle : RegionEditHandle
        {
            public RegionMoveEditHandle(RegionDimensions dimensions)
                : base(dimensions)
            {
            }

            public override ISolmetorHitTestResult HitTest(SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                if (!mDimensions.Contains(mouse))
                {
                    return null;
                }
                return HitTestResult.Interior.Create(this, mouse);
            }

            public override SolmetorImageLocation GetLocation(ISolmetorDisplayContext context)
            {
                return mDimensions.Location;
            }

            public override void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context)
            {
            }

            public override Cursor GetMouseCursor(ISolmetorDisplayContext context)
            {
                return Cursors.SizeAll;
            }

            public override void Adjust(SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                EnsureOriginal();
                mDimensions.Location = new SolmetorImageLocation(
                    mOriginalRegion.Location.Row + (mouse.Row - originalMouse.Row),
                    mOriginalRegion.Location.Column + (mouse.Column - originalMouse.Column));
                OnAdjusted();
            }

            public override SolmetorEditFlags KeyboardEditMode
            {
                get { return SolmetorEditFlags.Location; }
            }
        }

        /// <summary>
        /// Turns the region about its rotation center; the handle sits a quarter of the way
        /// along the bottom side (from corner 3).
        /// </summary>
        public class RegionRotateEditHandle : RegionEditHandle
        {
            private PointF mRotationCenter;

            public RegionRotateEditHandle(RegionDimensions dimensions)
                : base(dimensions)
            {
            }

            public override SolmetorImageLocation GetLocation(ISolmetorDisplayContext context)
            {
                return mDimensions.GetHandlePoint(2);
            }

            public override ISolmetorHitTestResult HitTest(SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                return HitTestPoint(mouse, GetLocation(context), HandleTolerance(context), context);
            }

            public override void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context)
            {
                DrawRotateHandle(buffer, GraphicMath.RoundPoint(context.SensorToClient(GetLocation(context))));
            }

            public override Cursor GetMouseCursor(ISolmetorDisplayContext context)
            {
                return GetAngleCursor(mDimensions.Rotation + mDimensions.Curve / 2, context);
            }

            public override void MouseAdjustStart()
            {
                base.MouseAdjustStart();
                mRotationCenter = mOriginalDimensions.GetRotationCenter();
            }

            public override void Adjust(SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                bool started = mOriginalRegion != null;
                EnsureOriginal();
                if (!started)
                {
                    mRotationCenter = mOriginalDimensions.GetRotationCenter();
                }
                double theta = GraphicMath.PointToPointAngle(mRotationCenter, mouse) -
                    GraphicMath.PointToPointAngle(mRotationCenter, originalMouse);
                mDimensions.Location = GraphicMath.RotatePoint(mRotationCenter, mOriginalRegion.Location, theta);
                mDimensions.Rotation = (float)GraphicMath.NormalizeAngle(mOriginalRegion.Angle + theta);
                OnAdjusted();
            }

            public override SolmetorEditFlags KeyboardEditMode
            {
                get { return SolmetorEditFlags.Rotation; }
            }
        }

        /// <summary>
        /// Bends the region: each degree the handle turns about the bend center changes the
        /// curve by four degrees and the angle by two the other way, so the middle of the region
        /// keeps its direction; the bend center stays where it was when the drag started.
        /// </summary>
        public class RegionBendEditHandle : RegionEditHandle
        {
            private PointF mBendCenter;

            public RegionBendEditHandle(RegionDimensions dimensions)
                : base(dimensions)
            {
            }

            public override SolmetorImageLocation GetLocation(ISolmetorDisplayContext context)
            {
                PointF[] corners = mDimensions.GetCornerSensorPoints();
                return new PointF(corners[1].X * 0.75f + corners[2].X * 0.25f, corners[1].Y * 0.75f + corners[2].Y * 0.25f);
            }

            public override ISolmetorHitTestResult HitTest(SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                return HitTestPoint(mouse, GetLocation(context), HandleTolerance(context), context);
            }

            public override void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context)
            {
                DrawBendHandle(buffer, GraphicMath.RoundPoint(context.SensorToClient(GetLocation(context))));
            }

            public override Cursor GetMouseCursor(ISolmetorDisplayContext context)
            {
                return GetAngleCursor(mDimensions.Rotation + mDimensions.Curve, context);
            }

            public override void MouseAdjustStart()
            {
                base.MouseAdjustStart();
                mBendCenter = mOriginalDimensions.GetBendCenter();
            }

            public override void Adjust(SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                bool started = mOriginalRegion != null;
                EnsureOriginal();
                if (!started)
                {
                    mBendCenter = mOriginalDimensions.GetBendCenter();
                }
                double dragAngle = GraphicMath.PointToPointAngle(mBendCenter, mouse) - GraphicMath.PointToPointAngle(mBendCenter, originalMouse);
                // -180..180, so a drag across the 0/360 seam is a small change.
                double angleChange = GraphicMath.NormalizeAngle(dragAngle + 180) - 180;
                double curve = mOriginalRegion.Curve + 4 * angleChange;
                float maximumCurve = mOriginalDimensions.GetPhiMax();
                if (curve > maximumCurve)
                {
                    angleChange = (maximumCurve - mOriginalRegion.Curve) / 4;
                }
                else if (curve < -maximumCurve)
                {
                    angleChange = (-maximumCurve - mOriginalRegion.Curve) / 4;
                }
                float newAngle = (float)GraphicMath.NormalizeAngle(mOriginalRegion.Angle - 2 * angleChange);
                float newCurve = (float)(mOriginalRegion.Curve + 4 * angleChange);
                // A very small bend snaps to straight, keeping the direction of the middle.
                if (Math.Abs(newCurve) < 1)
                {
                    newAngle = (float)GraphicMath.NormalizeAngle(newAngle + newCurve / 2);
                    newCurve = 0;
                }
                else
                {
                    newCurve = (float)Math.Round(newCurve);
                }
                mDimensions.Rotation = newAngle;
                mDimensions.Curve = newCurve;
                // Moves the region so that its bend center stays where it was.
                PointF center = mDimensions.GetBendCenter();
                mDimensions.Location = new SolmetorImageLocation(
                    mDimensions.Location.Row + (mBendCenter.Y - center.Y),
                    mDimensions.Location.Column + (mBendCenter.X - center.X));
                OnAdjusted();
            }

            public override SolmetorEditFlags KeyboardEditMode
            {
                get { return SolmetorEditFlags.Bend; }
            }
        }

        /// <summary>
        /// Base of the corner and side handles: a drag changes the width (along the length) and
        /// the height, from the side the handle is on; the opposite sides stay in place. A bent
        /// region changes its bend with the width (the radius stays) and its radii with the
        /// height.
        /// </summary>
        public abstract class RegionResizingEditHandle : RegionEditHandle
        {
            private readonly bool mAllowsWidthChange;
            private readonly bool mIsLeftSideHandle;
            private readonly bool mAllowsHeightChange;
            private readonly bool mIsTopSideHandle;
            private PointF mCurveCenter;

            protected RegionResizingEditHandle(RegionDimensions dimensions, bool allowsWidthChange, bool isLeftSideHandle,
                bool allowsHeightChange, bool isTopSideHandle)
                : base(dimensions)
            {
                mAllowsWidthChange = allowsWidthChange;
                mIsLeftSideHandle = isLeftSideHandle;
                mAllowsHeightChange = allowsHeightChange;
                mIsTopSideHandle = isTopSideHandle;
            }

            protected bool IsTopSideHandle
            {
                get { return mIsTopSideHandle; }
            }

            protected bool IsLeftSideHandle
            {
                get { return mIsLeftSideHandle; }
            }

            public override void MouseAdjustStart()
            {
                base.MouseAdjustStart();
                if (mOriginalDimensions.IsBent)
                {
                    mCurveCenter = mOriginalDimensions.GetCurveDimensions().CurveCenter;
                }
            }

            public override Cursor GetMouseCursor(ISolmetorDisplayContext context)
            {
                if (mAllowsWidthChange && mAllowsHeightChange)
                {
                    bool diagonal = mIsLeftSideHandle == mIsTopSideHandle;
                    return GetAngleCursor(mDimensions.Rotation + (diagonal ? 135 : 45), context);
                }
                return GetAngleCursor(mDimensions.Rotation + (mAllowsWidthChange ? mDimensions.Curve : 90), context);
            }

            public override SolmetorEditFlags KeyboardEditMode
            {
                get { return SolmetorEditFlags.Size; }
            }

            public override void Adjust(SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                bool started = mOriginalRegion != null;
                EnsureOriginal();
                if (!started && mOriginalDimensions.IsBent)
                {
                    mCurveCenter = mOriginalDimensions.GetCurveDimensions().CurveCenter;
                }
                if (mOriginalDimensions.IsBent)
                {
                    if (mAllowsWidthChange)
                    {
                        ResizeBentRegionCurve(originalMouse, mouse);
                    }
                    if (mAllowsHeightChange)
                    {
                        ResizeBentRegionRadius(originalMouse, mouse);
                    }
                }
                else
                {
                    ResizeRectRegion(originalMouse, mouse);
                }
                OnAdjusted();
            }

            private void ResizeRectRegion(SolmetorImageLocation originalMouse, SolmetorImageLocation mouse)
            {
                double theta = mOriginalRegion.Angle * Math.PI / 180;
                double sin = Math.Sin(theta);
                double cos = Math.Cos(theta);
                double dx = mouse.Column - originalMouse.Column;
                double dy = mouse.Row - originalMouse.Row;
                double dWidth = 0;
                double dHeight = 0;
                if (mAllowsWidthChange)
                {
                    // The drag projected on the region's length axis (cos, -sin).
                    dWidth = dx * cos - dy * sin;
                    if (mIsLeftSideHandle)
                    {
                        dWidth = -dWidth;
                    }
                }
                if (mAllowsHeightChange)
                {
                    // ... and on its height axis (sin, cos).
                    dHeight = dy * cos + dx * sin;
                    if (mIsTopSideHandle)
                    {
                        dHeight = -dHeight;
                    }
                }
                dWidth = LimitWidth(mOriginalRegion.Width + (float)dWidth) - mOriginalRegion.Width;
                dHeight = LimitHeight(mOriginalRegion.Height + (float)dHeight) - mOriginalRegion.Height;

                float column = mOriginalRegion.Location.Column;
                float row = mOriginalRegion.Location.Row;
                if (mIsLeftSideHandle)
                {
                    column -= (float)(dWidth * cos);
                    row += (float)(dWidth * sin);
                }
                if (mIsTopSideHandle)
                {
                    column -= (float)(dHeight * sin);
                    row -= (float)(dHeight * cos);
                }
                mDimensions.Width = (float)Math.Round(mOriginalRegion.Width + dWidth, 2);
                mDimensions.Height = (float)Math.Round(mOriginalRegion.Height + dHeight, 2);
                mDimensions.Location = new SolmetorImageLocation(Math.Round(row, 2), Math.Round(column, 2));
            }

            /// <summary>
            /// The width of a bent region follows the angle the handle turns about the curve
            /// center; the radius stays.
            /// </summary>
            private void ResizeBentRegionCurve(SolmetorImageLocation originalMouse, SolmetorImageLocation mouse)
            {
                RegionDimensions.CurveDimensions curve = mOriginalDimensions.GetCurveDimensions();
                double middleRadius = Math.Abs((curve.CurveRadiusTop + curve.CurveRadiusBottom) / 2);
                // Screen angles turn the other way round from the curve for a region bent to the
                // left, so the change is taken with the sign of the bend.
                double change = GraphicMath.PointToPointAngle(mCurveCenter, mouse) - GraphicMath.PointToPointAngle(mCurveCenter, originalMouse);
                change = GraphicMath.NormalizeAngle(change + 180) - 180;
                double newCurve = mOriginalRegion.Curve + (mIsLeftSideHandle ? -change : change);
                if (Math.Sign(newCurve) != Math.Sign(mOriginalRegion.Curve))
                {
                    newCurve = 0.001 * Math.Sign(mOriginalRegion.Curve);
                }
                double newWidth = Math.Abs(middleRadius * newCurve * Math.PI / 180);
                double limited = LimitWidth((float)newWidth);
                if (limited != newWidth && middleRadius > 0)
                {
                    newWidth = limited;
                    newCurve = Math.Sign(newCurve) * newWidth / middleRadius * 180 / Math.PI;
                }
                mDimensions.Width = (float)newWidth;
                mDimensions.Curve = (float)newCurve;
                if (mIsLeftSideHandle)
                {
                    // Moving the start of the arc turns the origin about the curve center by the
                    // change of bend.
                    double dCurve = mOriginalRegion.Curve - newCurve;
                    mDimensions.Rotation = (float)GraphicMath.NormalizeAngle(mOriginalRegion.Angle + dCurve);
                    mDimensions.Location = GraphicMath.RotatePoint(mCurveCenter, mOriginalRegion.Location, dCurve);
                }
            }

            /// <summary>
            /// The height of a bent region follows the distance of the handle from the curve
            /// center: the top handle moves the top arc, the bottom handle the bottom arc.
            /// </summary>
            private void ResizeBentRegionRadius(SolmetorImageLocation originalMouse, SolmetorImageLocation mouse)
            {
                RegionDimensions.CurveDimensions curve = mOriginalDimensions.GetCurveDimensions();
                double change = GraphicMath.PointToPointDist(mCurveCenter, mouse) - GraphicMath.PointToPointDist(mCurveCenter, originalMouse);
                // The top arc is the outer one for a region bent one way and the inner one for
                // the other; moving away from the center grows the outer arc.
                bool topIsOuter = Math.Abs(curve.CurveRadiusTop) > Math.Abs(curve.CurveRadiusBottom);
                double dHeight = (mIsTopSideHandle == topIsOuter) ? change : -change;
                float newHeight = LimitHeight(mOriginalRegion.Height + (float)dHeight);
                // The bend never reaches the center: the arc that stays keeps its radius.
                double keptRadius = Math.Abs(mIsTopSideHandle ? curve.CurveRadiusBottom : curve.CurveRadiusTop);
                if (!topIsOuter == mIsTopSideHandle && newHeight >= keptRadius)
                {
                    newHeight = (float)Math.Max(1, keptRadius - 1);
                }
                double bend = mOriginalRegion.Curve * Math.PI / 180;
                double newMiddle = mIsTopSideHandle
                    ? Math.Abs(curve.CurveRadiusBottom) + (topIsOuter ? newHeight / 2.0 : -newHeight / 2.0)
                    : Math.Abs(curve.CurveRadiusTop) + (topIsOuter ? -newHeight / 2.0 : newHeight / 2.0);
                mDimensions.Height = newHeight;
                mDimensions.Width = (float)Math.Abs(newMiddle * bend);
                if (mIsTopSideHandle)
                {
                    // The origin is on the top arc: it moves along the line from the center
                    // through the old origin to the new top radius.
                    double topRadius = Math.Abs(curve.CurveRadiusBottom) + (topIsOuter ? newHeight : -newHeight);
                    PointF o = mOriginalRegion.Location;
                    double d = GraphicMath.PointToPointDist(mCurveCenter, o);
                    if (d > 0)
                    {
                        double f = topRadius / d;
                        mDimensions.Location = new PointF((float)(mCurveCenter.X + (o.X - mCurveCenter.X) * f),
                            (float)(mCurveCenter.Y + (o.Y - mCurveCenter.Y) * f));
                    }
                }
            }
        }

        /// <summary>
        /// A corner handle: changes both the width and the height.
        /// </summary>
        public class RegionCornerEditHandle : RegionResizingEditHandle
        {
            private readonly int mCornerIndex;

            public RegionCornerEditHandle(RegionDimensions dimensions, int cornerIndex)
                : base(dimensions, true, cornerIndex == 0 || cornerIndex == 3, true, cornerIndex == 0 || cornerIndex == 1)
            {
                mCornerIndex = cornerIndex;
            }

            public override SolmetorImageLocation GetLocation(ISolmetorDisplayContext context)
            {
                return mDimensions.GetCornerSensorPoints()[mCornerIndex];
            }

            public override ISolmetorHitTestResult HitTest(SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                return HitTestPoint(mouse, GetLocation(context), HandleTolerance(context), context);
            }
        }

        /// <summary>
        /// A side handle: sides 1 and 3 (the ends) change the width, sides 0 and 2 (top and
        /// bottom) the height. Top and bottom are grabbed along their whole line.
        /// </summary>
        public class RegionSideEditHandle : RegionResizingEditHandle
        {
            private readonly int mSideIndex;

            public RegionSideEditHandle(RegionDimensions dimensions, int side)
                : base(dimensions, side == 1 || side == 3, side == 3, side == 0 || side == 2, side == 0)
            {
                mSideIndex = side;
            }

            public override SolmetorImageLocation GetLocation(ISolmetorDisplayContext context)
            {
                return mDimensions.GetHandlePoint(mSideIndex);
            }

            public override ISolmetorHitTestResult HitTest(SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                return HitTestPoint(mouse, GetLocation(context), HandleTolerance(context), context);
            }
        }

        #endregion Edit Handles

        /// <summary>
        /// The geometry of a region. Built on a region graphic, it reads and writes that graphic
        /// (Location, Width, Height, Rotation = Angle, Curve), so an edit through it edits the
        /// region.
        /// </summary>
        public class RegionDimensions
        {
            /// <summary>
            /// A bent region as the part of a ring between two arcs about CurveCenter: the top
            /// side (through corners 0 and 1) on CurveRadiusTop, the bottom side on
            /// CurveRadiusBottom, from CurveStartAngle to CurveEndAngle (degrees, screen angles).
            /// </summary>
            public class CurveDimensions
            {
                public SolmetorImageLocation CurveCenter;
                public double CurveRadiusTop;
                public double CurveRadiusBottom;
                public double CurveStartAngle;
                public double CurveEndAngle;
            }

            private readonly SolmetorGraphicRegion mRegion;

            public RegionDimensions()
                : this(new SolmetorGraphicRegion())
            {
            }

            public RegionDimensions(SolmetorGraphicRegion region)
            {
                mRegion = region;
            }

            public RegionDimensions(SolmetorImageLocation location, float width, float height)
                : this(new SolmetorGraphicRegion())
            {
                mRegion.Location = location;
                mRegion.Width = width;
                mRegion.Height = height;
            }

            /// <summary>
            /// A straight region whose middle line runs from startPt to endPt, height high.
            /// </summary>
            public RegionDimensions(SolmetorImageLocation startPt, SolmetorImageLocation endPt, float height)
                : this(new SolmetorGraphicRegion())
            {
                double angle = GraphicMath.PointToPointAngle(startPt, endPt);
                mRegion.Width = GraphicMath.PointToPointDist(startPt, endPt);
                mRegion.Height = height;
                mRegion.Angle = (float)angle;
                // Corner 0 is half the height "up" from the start, against the height axis.
                mRegion.Location = GraphicMath.OffsetPoint(startPt, height / 2.0, angle + 90);
            }

            public SolmetorGraphicRegion Region
            {
                get { return mRegion; }
            }

            public SolmetorImageLocation Location
            {
                get { return mRegion.Location; }
                set { mRegion.Location = value; }
            }

            public float Width
            {
                get { return mRegion.Width; }
                set { mRegion.Width = value; }
            }

            public float Height
            {
                get { return mRegion.Height; }
                set { mRegion.Height = value; }
            }

            public float Rotation
            {
                get { return mRegion.Angle; }
                set { mRegion.Angle = value; }
            }

            public float Curve
            {
                get { return mRegion.Curve; }
                set { mRegion.Curve = value; }
            }

            /// <summary>
            /// Bends of 0.1 degree or less count as straight.
            /// </summary>
            public bool IsBent
            {
                get { return Math.Abs(mRegion.Curve) > 0.1; }
            }

            public bool IsRotated
            {
                get { return Math.Abs(mRegion.Angle) > 0.05; }
            }

            /// <summary>
            /// The region's text: origin, size and angle, with the bend when it is bent.
            /// </summary>
            public string AdjustmentString
            {
                get
                {
                    if (IsBent)
                    {
                        return string.Format(InSightDisplay.DisplayableRegionCurveAdjustmentFormat,
                            FormatPoint(Location), FormatSize(new SizeF(Width, Height)), FormatAngle(Rotation), FormatAngle(Curve));
                    }
                    return string.Format(InSightDisplay.DisplayableRegionAdjustmentFormat,
                        FormatPoint(Location), FormatSize(new SizeF(Width, Height)), FormatAngle(Rotation));
                }
            }

            /// <summary>
            /// The center and radii of a bent region. The top arc passes through the origin; its
            /// radius is the length divided by the bend (in radians) plus half the height, and
            /// the center lies on the height axis through the origin.
            /// </summary>
            public CurveDimensions GetCurveDimensions()
            {
                double bend = mRegion.Curve * Math.PI / 180;
                double theta = mRegion.Angle * Math.PI / 180;
                CurveDimensions result = new CurveDimensions();
                if (bend == 0)
                {
                    // A straight region is a ring of infinite radius; the nearest finite form.
                    bend = 1e-6;
                }
                double radiusTop = -(mRegion.Width / bend) + mRegion.Height / 2.0;
                double x = mRegion.Location.Column + radiusTop * Math.Sin(theta);
                double y = mRegion.Location.Row + radiusTop * Math.Cos(theta);
                result.CurveCenter = new SolmetorImageLocation(y, x);
                result.CurveRadiusTop = radiusTop;
                result.CurveRadiusBottom = radiusTop - mRegion.Height;
                result.CurveStartAngle = 90 + mRegion.Angle;
                result.CurveEndAngle = 90 + mRegion.Angle + mRegion.Curve;
                return result;
            }

            /// <summary>
            /// The four corners, X the column and Y the row.
            /// </summary>
            public PointF[] GetCornerSensorPoints()
            {
                float x = mRegion.Location.Column;
                float y = mRegion.Location.Row;
                double theta = mRegion.Angle * Math.PI / 180;
                double sin = Math.Sin(theta);
                double cos = Math.Cos(theta);
                double width = mRegion.Width;
                double height = mRegion.Height;
                PointF[] corners = new PointF[4];
                corners[0] = new PointF(x, y);
                if (!IsBent)
                {
                    corners[1] = new PointF((float)(x + width * cos), (float)(y - width * sin));
                    corners[2] = new PointF((float)(x + width * cos + height * sin), (float)(y - width * sin + height * cos));
                    corners[3] = new PointF((float)(x + height * sin), (float)(y + height * cos));
                    return corners;
                }
                CurveDimensions curve = GetCurveDimensions();
                double start = curve.CurveStartAngle * Math.PI / 180;
                double end = curve.CurveEndAngle * Math.PI / 180;
                PointF c = curve.CurveCenter;
                corners[1] = ArcPoint(c, curve.CurveRadiusTop, end);
                corners[2] = ArcPoint(c, curve.CurveRadiusBottom, end);
                corners[3] = ArcPoint(c, curve.CurveRadiusBottom, start);
                return corners;
            }

            private static PointF ArcPoint(PointF center, double radius, double radians)
            {
                return new PointF((float)(center.X + radius * Math.Cos(radians)), (float)(center.Y - radius * Math.Sin(radians)));
            }

            public Point[] GetCornerClientPoints(ISolmetorDisplayContext context)
            {
                PointF[] corners = GetCornerSensorPoints();
                Point[] points = new Point[4];
                for (int i = 0; i < 4; i++)
                {
                    points[i] = GraphicMath.RoundPoint(context.SensorToClient(corners[i]));
                }
                return points;
            }

            /// <summary>
            /// Points along the middle line from the left side to the right side: its two ends
            /// for a straight region, one point every few degrees of the bend otherwise.
            /// </summary>
            public List<SolmetorImageLocation> GetCenterLinePoints()
            {
                List<SolmetorImageLocation> points = new List<SolmetorImageLocation>();
                PointF[] corners = GetCornerSensorPoints();
                if (!IsBent)
                {
                    points.Add(GraphicMath.MidPoint(corners[0], corners[3]));
                    points.Add(GraphicMath.MidPoint(corners[1], corners[2]));
                    return points;
                }
                CurveDimensions curve = GetCurveDimensions();
                double radius = (curve.CurveRadiusTop + curve.CurveRadiusBottom) / 2;
                int steps = Math.Max(2, (int)Math.Ceiling(Math.Abs(mRegion.Curve) / 5));
                for (int i = 0; i <= steps; i++)
                {
                    double angle = (curve.CurveStartAngle + (curve.CurveEndAngle - curve.CurveStartAngle) * i / steps) * Math.PI / 180;
                    points.Add(ArcPoint(curve.CurveCenter, radius, angle));
                }
                return points;
            }

            /// <summary>
            /// The distance along the middle line, from its start, of the point of the middle
            /// line nearest p.
            /// </summary>
            public float GetOffsetFromPointOnCenter(SolmetorImageLocation p)
            {
                if (!IsBent)
                {
                    List<SolmetorImageLocation> ends = GetCenterLinePoints();
                    PointF start = ends[0];
                    PointF end = ends[1];
                    double dx = end.X - start.X;
                    double dy = end.Y - start.Y;
                    double length = Math.Sqrt(dx * dx + dy * dy);
                    if (length == 0)
                    {
                        return 0;
                    }
                    return (float)(((p.Column - start.X) * dx + (p.Row - start.Y) * dy) / length);
                }
                CurveDimensions curve = GetCurveDimensions();
                double radius = Math.Abs((curve.CurveRadiusTop + curve.CurveRadiusBottom) / 2);
                double angle = GraphicMath.PointToPointAngle(curve.CurveCenter, p);
                // The angle of p from the start, in the direction the region is swept.
                double span = curve.CurveEndAngle - curve.CurveStartAngle;
                double middle = (curve.CurveRadiusTop + curve.CurveRadiusBottom) / 2;
                double startAngle = middle < 0 ? curve.CurveStartAngle + 180 : curve.CurveStartAngle;
                double delta = GraphicMath.NormalizeAngle((angle - startAngle) * Math.Sign(span));
                // Past the end (in the gap of the ring) the nearer end is taken.
                if (delta > Math.Abs(span))
                {
                    delta = (delta - Math.Abs(span) < 360 - delta) ? delta : delta - 360;
                }
                return (float)(radius * delta * Math.PI / 180);
            }

            /// <summary>
            /// The point of the middle line the given distance from its start.
            /// </summary>
            public SolmetorImageLocation GetPointFromOffsetOnCenter(float offset)
            {
                if (!IsBent)
                {
                    List<SolmetorImageLocation> ends = GetCenterLinePoints();
                    double angle = GraphicMath.PointToPointAngle(ends[0], ends[1]);
                    if (mRegion.Width == 0)
                    {
                        angle = mRegion.Angle;
                    }
                    return GraphicMath.OffsetPoint(ends[0], offset, angle);
                }
                CurveDimensions curve = GetCurveDimensions();
                double radius = (curve.CurveRadiusTop + curve.CurveRadiusBottom) / 2;
                double sweep = Math.Abs(radius) > 0 ? offset / Math.Abs(radius) * 180 / Math.PI : 0;
                double a = curve.CurveStartAngle + Math.Sign(curve.CurveEndAngle - curve.CurveStartAngle) * sweep;
                return ArcPoint(curve.CurveCenter, radius, a * Math.PI / 180);
            }

            /// <summary>
            /// Handle points: the middles of the sides 0 (top), 1 (right end), 2 (bottom) and 3
            /// (left end); on a bent region the top and bottom middles lie on their arcs.
            /// </summary>
            public PointF GetHandlePoint(int i)
            {
                PointF[] corners = GetCornerSensorPoints();
                if (!IsBent || (i % 2 == 1))
                {
                    return GraphicMath.MidPoint(corners[i], corners[(i + 1) % 4]);
                }
                CurveDimensions curve = GetCurveDimensions();
                double angle = (curve.CurveStartAngle + mRegion.Curve / 2) * Math.PI / 180;
                return ArcPoint(curve.CurveCenter, i == 0 ? curve.CurveRadiusTop : curve.CurveRadiusBottom, angle);
            }

            /// <summary>
            /// The point a bend turns about: the middle between the middles of top and bottom.
            /// </summary>
            public PointF GetBendCenter()
            {
                return GraphicMath.MidPoint(GetHandlePoint(0), GetHandlePoint(2));
            }

            /// <summary>
            /// The point the region turns about: the bend center, or the curve center once the
            /// region is bent half round or more (then the middle may lie outside it).
            /// </summary>
            public PointF GetRotationCenter()
            {
                if (IsBent && Math.Abs(mRegion.Curve) >= 180)
                {
                    return GetCurveDimensions().CurveCenter;
                }
                return GetBendCenter();
            }

            /// <summary>
            /// The largest bend the size allows (the bottom arc keeps a positive radius), at most
            /// 360 degrees.
            /// </summary>
            public float GetPhiMax()
            {
                if (mRegion.Height <= 1)
                {
                    return 360;
                }
                double result = Math.Min(2 * mRegion.Width / mRegion.Height, 2 * (mRegion.Width - 1) / (mRegion.Height - 1)) * 180 / Math.PI;
                result--;
                return (float)Math.Max(0, Math.Min(360, result));
            }

            /// <summary>
            /// The bounding box in sensor coordinates (X the column): the corners and, for a
            /// bent region, the points where its arcs reach their extremes.
            /// </summary>
            public RectangleF Bounds
            {
                get
                {
                    List<PointF> points = new List<PointF>(GetCornerSensorPoints());
                    if (IsBent)
                    {
                        CurveDimensions curve = GetCurveDimensions();
                        double lo = Math.Min(curve.CurveStartAngle, curve.CurveEndAngle);
                        double hi = Math.Max(curve.CurveStartAngle, curve.CurveEndAngle);
                        for (double a = Math.Ceiling(lo / 90) * 90; a <= hi; a += 90)
                        {
                            double rad = a * Math.PI / 180;
                            points.Add(ArcPoint(curve.CurveCenter, curve.CurveRadiusTop, rad));
                            points.Add(ArcPoint(curve.CurveCenter, curve.CurveRadiusBottom, rad));
                        }
                    }
                    return GraphicMath.GetBoundingBox(points);
                }
            }

            public RectangleF BoundingBox
            {
                get { return Bounds; }
            }

            /// <summary>
            /// Whether p lies inside the region.
            /// </summary>
            public bool Contains(SolmetorImageLocation p)
            {
                if (!Bounds.Contains(p))
                {
                    return false;
                }
                if (!IsBent)
                {
                    // In the region's own axes: along the length 0..Width, along the height
                    // 0..Height.
                    double theta = mRegion.Angle * Math.PI / 180;
                    double dx = p.Column - mRegion.Location.Column;
                    double dy = p.Row - mRegion.Location.Row;
                    double along = dx * Math.Cos(theta) - dy * Math.Sin(theta);
                    double across = dx * Math.Sin(theta) + dy * Math.Cos(theta);
                    return along >= 0 && along <= mRegion.Width && across >= 0 && across <= mRegion.Height;
                }
                CurveDimensions curve = GetCurveDimensions();
                double dist = GraphicMath.PointToPointDist(curve.CurveCenter, p);
                double r1 = Math.Abs(curve.CurveRadiusTop);
                double r2 = Math.Abs(curve.CurveRadiusBottom);
                if (dist < Math.Min(r1, r2) || dist > Math.Max(r1, r2))
                {
                    return false;
                }
                // The angles the region covers, seen from the center: a negative radius puts the
                // arc on the far side.
                double start = curve.CurveStartAngle;
                double end = curve.CurveEndAngle;
                if (curve.CurveRadiusTop < 0)
                {
                    start += 180;
                    end += 180;
                }
                double angle = GraphicMath.PointToPointAngle(curve.CurveCenter, p);
                return GraphicMath.AngleInRange(Math.Min(start, end), angle, Math.Max(start, end));
            }

            /// <summary>
            /// The two arcs of a bent region as client polylines, top first, with the same number
            /// of points each (one every few degrees).
            /// </summary>
            public void ApproximateArcs(ISolmetorDisplayContext context, out Point[] outer, out Point[] inner)
            {
                CurveDimensions curve = GetCurveDimensions();
                int steps = Math.Max(2, (int)Math.Ceiling(Math.Abs(mRegion.Curve) / 3));
                outer = new Point[steps + 1];
                inner = new Point[steps + 1];
                for (int i = 0; i <= steps; i++)
                {
                    double angle = (curve.CurveStartAngle + (curve.CurveEndAngle - curve.CurveStartAngle) * i / steps) * Math.PI / 180;
                    outer[i] = GraphicMath.RoundPoint(context.SensorToClient(ArcPoint(curve.CurveCenter, curve.CurveRadiusTop, angle)));
                    inner[i] = GraphicMath.RoundPoint(context.SensorToClient(ArcPoint(curve.CurveCenter, curve.CurveRadiusBottom, angle)));
                }
            }

            /// <summary>
            /// The area of the region in client coordinates.
            /// </summary>
            public Region CreateRegion(ISolmetorDisplayContext context)
            {
                GraphicsPath path = new GraphicsPath();
                if (!IsBent)
                {
                    Point[] corners = GetCornerClientPoints(context);
                    path.AddPolygon(corners);
                }
                else
                {
                    Point[] outer, inner;
                    ApproximateArcs(context, out outer, out inner);
                    Point[] outline = new Point[outer.Length + inner.Length];
                    outer.CopyTo(outline, 0);
                    for (int i = 0; i < inner.Length; i++)
                    {
                        outline[outer.Length + i] = inner[inner.Length - 1 - i];
                    }
                    path.AddPolygon(outline);
                }
                Region region = new Region(path);
                path.Dispose();
                return region;
            }
        }
    }
}
