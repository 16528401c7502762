/*
 * Base for graphics that outline a flexible, possibly curved region and mark it with X and Y
 * arrows, axis labels and a text label. GetDimensions computes the region's dimensions on first
 * use and caches them until Shape is assigned again. OutlineWithAxis draws the polygon and then
 * calls DrawAxisLabels, which draws the arrows and labels and returns their rectangles.
 * DrawRegionLabel uses those rectangles to lift the region label clear of them. The colour starts
 * from the given pen, or LabelForeColor without one, and falls back to the graphic's own Pen and
 * then its Brush whenever the current choice is fully transparent.
 */
using System;
using System.Drawing;
using Cognex.Telvaren.Errors;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Data.Serialization;
using Cognex.Telvaren.Data.XPath;

namespace Cognex.Telvaren.Drawing.Implementation
{
    /// <summary>
    /// TelvarenGraphicAxis : A region shape drawn with labelled axes.
    /// </summary>
    public abstract class TelvarenGraphicAxis : TelvarenGraphicBase
    {
        /// <summary>
        /// Either label may be null; DrawAxisLabels skips all axis drawing only when both are null.
        /// </summary>
        private string _axisLabelX = null;
        private string _axisLabelY = null;

        /// <summary>
        /// Cache of the dimensions derived from _shape. Null means not yet computed, and the Shape
        /// setter resets it so that the next GetDimensions rebuilds it.
        /// </summary>
        internal TelvarenFlexRegionDimensions _shapeDimensions;

        internal TelvarenFlexRegion _shape;

        /// <summary>
        /// Which arrows to draw; None suppresses every arrow and axis label.
        /// </summary>
        private DrawAxis _drawAxis = DrawAxis.None;

        /// <summary>
        /// Gets the bounding box for the graphic's shape, mapping it into client coordinates
        /// </summary>
        /// <param name="surface"></param>
        /// <returns></returns>
        public abstract override TelvarenRectangleF GetBoundingBox(ITelvarenSurface surface);

        protected TelvarenGraphicAxis(ITelvarenBrush brush, ITelvarenPen pen, DrawAxis drawAxis)
          : base(brush, pen)
        {
            _drawAxis = drawAxis;
            AxisLabelX = "X";
            AxisLabelY = "Y";
        }

        /// <summary>
        /// Parameterless constructor for subclasses; it sets the same default labels and draws no
        /// axes.
        /// </summary>
        protected TelvarenGraphicAxis() {
            AxisLabelX = "X";
            AxisLabelY = "Y";
            _drawAxis = DrawAxis.None;
        }

        /// <summary>
        /// determines whether the object's axis point resides inside the shape or in the quadrant
        /// </summary>
        public bool AxisPointToQuater { get; set; }

        /// <summary>
        /// Gets or sets the label used on the X axis
        /// </summary>
        public string AxisLabelX
        {
            get { return _axisLabelX; }
            set
            {
                if (_axisLabelX != value)
                {
                    _axisLabelX = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the label used on the Y axis
        /// </summary>
        public string AxisLabelY
        {
            get { return _axisLabelY; }
            set
            {
                if (_axisLabelY != value)
                {
                    _axisLabelY = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Get or sets the shape for this graphic.
        /// </summary>
        public TelvarenFlexRegion Shape
        {
            get { return _shape; }
            set
            {
                if (_shape != value)
                {
                    _shape = value;
                    // Dropping the cache here keeps the outline and the axes in step with the new
                    // region.
                    _shapeDimensions = null;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Get or sets the Axis of this graphic.
        /// </summary>
        public DrawAxis DrawAxis
        {
            get { return _drawAxis; }
            set
            {
                if (_drawAxis != value)
                {
                    _drawAxis = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Draws the region polygon, then the axes, then the label. The label must come last
        /// because it is placed using the rectangles the axis labels occupy.
        /// </summary>
        internal void OutlineWithAxis(ITelvarenSurface surface, ITelvarenPen pen, string label, bool axisPointToQuater, DrawAxis drawAxis)
        {
            TelvarenFlexRegionDimensions dimensions = GetDimensions();

            surface.DrawPolygon(
                null,
                pen,
                surface.FrameToClientTransform,
                dimensions.ToPolygon(0.5f));

            TelvarenRectangleF[] axisBounds = DrawAxisLabels(surface, pen, axisPointToQuater, drawAxis);

            DrawRegionLabel(surface, axisBounds, pen, label);
        }

        public TelvarenFlexRegionDimensions GetDimensions()
        {
            // Built on first use from the current _shape; a later Shape assignment clears it.
            if (_shapeDimensions == null)
                _shapeDimensions = new TelvarenFlexRegionDimensions(_shape);
            return _shapeDimensions;
        }

        internal TelvarenRectangleF[] DrawAxisLabels(ITelvarenSurface surface, bool axisPointToQuater)
        {
            // Draws with no pen, so the colour starts from LabelForeColor, and uses the graphic's
            // own DrawAxis setting.
            return DrawAxisLabels(surface, null, axisPointToQuater, DrawAxis);
        }

        internal TelvarenRectangleF[] DrawAxisLabels(ITelvarenSurface surface, ITelvarenPen pen, bool axisPointToQuater, DrawAxis drawAxis)
        {
            TelvarenFlexRegionDimensions dimensions = GetDimensions();
            // Two slots, [0] for the Y label and [1] for the X label. Slots for labels that are
            // not drawn keep their default value, and every path returns the array.
            TelvarenRectangleF[] axisBounds = new TelvarenRectangleF[2];

            if (drawAxis == DrawAxis.None || (_axisLabelX == null && _axisLabelY == null))
                return axisBounds;

            // determine the origin
            TelvarenVector2F axisPoint = dimensions.GetAxisPoint(3, axisPointToQuater);
            TelvarenVector2F origin = surface.FrameToClientTransform.MapPoint(axisPoint);

            // map the upper-left point and use that as the origin
            TelvarenVector2F upperLeft;
            TelvarenVector2F upperLeftAxis;

            if (!dimensions.IsCurved)
            {
                upperLeftAxis = dimensions.GetAxisPoint(0, axisPointToQuater);
                upperLeft = surface.FrameToClientTransform.MapPoint(upperLeftAxis);
            }
            else
            {
                // For a curved region, the mapped point 0 is offset by -0.5 along an angle built
                // from the region angle plus 90 degrees plus half the curve. That angle is negated
                // and passed through TransformClientDirection, and the point is then rounded to
                // whole client coordinates.
                TelvarenVector2F upperLeftCurve = dimensions.GetAxisPoint(0, axisPointToQuater);
                TelvarenVector2F upperLeftCurveAxis = surface.FrameToClientTransform.MapPoint(upperLeftCurve);
                double angle = TransformClientDirection(
                    surface,
                    -(dimensions.Region.Angle + 90f + (dimensions.Region.Curve / 2)));

                upperLeft = (TelvarenVector2F)TelvarenMath.OffsetPoint(upperLeftCurveAxis, -.5f, (float)angle).Round();
            }

            // Use first pen color if there is one
            TelvarenColor color = pen == null ? LabelForeColor : pen.Color;
            // A fully transparent choice falls back to the graphic's Pen colour and then its Brush
            // colour; if all of them are transparent, the arrows and labels are drawn with that
            // transparent colour.
            if (color.A == 0 && Pen != null)
                color = Pen.Color;
            if (color.A == 0 && Brush != null)
                color = Brush.Color;

            // draw the axes
            int width = 4;
            // Angles are in degrees: the X arrow points 90 degrees from the negated region angle
            // and the Y arrow along the negated angle less half the curve. Each goes through
            // TransformClientDirection to follow the surface's orientation.
            double xAngle = TransformClientDirection(surface, -dimensions.Region.Angle + 90f);
            double yAngle = TransformClientDirection(surface, -dimensions.Region.Angle - dimensions.Region.Curve / 2);
            if (drawAxis == DrawAxis.Y || drawAxis == DrawAxis.Both)
            {
                using (ITelvarenPen p = TelvarenPen.Get(color))
                    surface.DrawArrow(p, (int)upperLeft.X, (int)upperLeft.Y, yAngle, width >= 3);
            }
            // When this returns, at most the Y arrow has been drawn; both axis labels are drawn
            // only on the path below, after the X arrow.
            if (_axisLabelX == null || drawAxis == DrawAxis.Y || drawAxis == DrawAxis.None)
            {
                return axisBounds;
            }
            using (ITelvarenPen p = TelvarenPen.Get(color))
                surface.DrawArrow(p, (int)origin.X, (int)origin.Y, xAngle, width >= 3);

            // figure out the axes' label text orientation
            ITelvarenFont font = GetScaledFont(surface, LabelFont);
            // Label directions are converted from degrees to radians for Math.Cos and Math.Sin.
            double yFontAngle = TransformClientDirection(surface, -dimensions.Region.Angle - dimensions.Region.Curve / 2 + 90f) * Math.PI / 180.0;
            SizeF sizeY = surface.MeasureString(AxisLabelY, font);
            // The Y label's height is used as the offset distance for both labels.
            float metrics = sizeY.Height;

            // draw the axes' labels beside the arrows
            TelvarenVector2F yLabelPosition = new TelvarenVector2F(
                (float)(upperLeft.X - metrics * Math.Cos(yFontAngle) - sizeY.Width / 2.0f),
                (float)(upperLeft.Y - metrics * Math.Sin(yFontAngle) - sizeY.Height / 2.0f));
            // The label's centre sits that distance from the arrow start, opposite the label
            // direction, and subtracting half the size turns the centre into the top-left corner:
            // start (100, 50), height 12, angle 0 and a label 10 wide give centre (88, 50) and
            // corner (83, 44).
            axisBounds[0] = new TelvarenRectangleF(yLabelPosition.Round(), sizeY);

            using (ITelvarenBrush br = TelvarenBrush.Get(color))
                surface.DrawString(AxisLabelY, font, br, axisBounds[0], TelvarenStringFormat.Default);

            // The X label repeats the same steps around origin, with its direction along the
            // negated region angle.
            yFontAngle = TransformClientDirection(surface, -dimensions.Region.Angle) * Math.PI / 180.0;
            sizeY = surface.MeasureString(AxisLabelX, font);
            yLabelPosition = new TelvarenVector2F(
                (float)(origin.X - metrics * Math.Cos(yFontAngle) - sizeY.Width / 2.0f),
                (float)(origin.Y - metrics * Math.Sin(yFontAngle) - sizeY.Height / 2.0f));
            axisBounds[1] = new TelvarenRectangleF(yLabelPosition.Round(), sizeY);

            using (ITelvarenBrush bw = TelvarenBrush.Get(color))
                surface.DrawString(AxisLabelX, font, bw, axisBounds[1], TelvarenStringFormat.Default);

            return axisBounds;
        }

        /// <summary>
        /// Uses LabelText and no pen.
        /// </summary>
        internal void DrawRegionLabel(
            ITelvarenSurface surface,
            TelvarenRectangleF[] axisBounds)
        {
            DrawRegionLabel(surface, axisBounds, null, LabelText);
        }

        internal void DrawRegionLabel(
            ITelvarenSurface surface,
            TelvarenRectangleF[] axisBounds,
            string label
        )
        {
            DrawRegionLabel(surface, axisBounds, null, label);
        }

        internal void DrawRegionLabel(
            ITelvarenSurface surface,
            TelvarenRectangleF[] axisBounds,
            ITelvarenPen pen,
            string label)
        {
            // A null or empty label draws nothing, not even the background.
            if (string.IsNullOrEmpty(label))
                return;

            // ContentScale is saved here and restored in finally, so the temporary scale of 1 set
            // below never persists, even when drawing throws.
            float contentScale = surface.ContentScale;
            try
            {
                ITelvarenFont font = GetScaledFont(surface, LabelFont);
                // Measured before ContentScale is set to 1, so this height of the Y axis label
                // reflects the surface's own scale. It sets the background padding and the
                // clearance kept from the axis labels.
                TelvarenVector2F sizeZero = surface.MeasureString(AxisLabelY, font).Ceiling();
                surface.ContentScale = 1;

                // The label is measured at scale 1 and widened by 4 for side padding.
                TelvarenVector2F size = surface.MeasureString(label, font);
                size.X += 4.0f;
                TelvarenVector2F labelPosition = GetLabelPoint(surface);

                // Moves the rectangle so that its lower edge sits 4 units above the label point
                // (toward smaller Y) and it is centred across the point horizontally.
                labelPosition.Y -= size.Y + 4.0f;
                labelPosition.X -= size.X / 2.0f;

                TelvarenRectangleF textBounds = new TelvarenRectangleF(labelPosition, size);
                // The background rectangle adds half the axis label height above and below, and
                // only this padded rectangle is tested against the axis labels.
                TelvarenRectangleF backgroundBounds = TelvarenRectangleF.Inflate(
                    textBounds,
                    new TelvarenThickness(0, sizeZero.Y / 2, 0, sizeZero.Y / 2));

                // Each overlapping axis label pushes the label up to at least the measured height
                // above that label's top: text at Y 40, an axis label at Y 45 and a height of 12
                // give min(40, 33) = 33. The background rectangle moves too, so later axis labels
                // are tested against the new position.
                for (var i = 0; i < axisBounds.Length; i++)
                {
                    if (!TelvarenRectangleF.Intersect(backgroundBounds, axisBounds[i]).IsZeroSize)
                        textBounds.Y = backgroundBounds.Y = Math.Min(textBounds.Y, axisBounds[i].Y - (sizeZero.Y));
                }

                // The back colour fills only the text rectangle, not the padded one, and only when
                // it is not fully transparent.
                if (LabelBackColor.A != 0)
                    using (ITelvarenBrush brush = TelvarenBrush.Get(LabelBackColor))
                        surface.FillRectangle(brush, textBounds);

                // Use first pen color if there is one
                TelvarenColor color = pen == null ? LabelForeColor : pen.Color;
                if (color.A == 0 && Pen != null)
                    color = Pen.Color;
                if (color.A == 0 && Brush != null)
                    color = Brush.Color;

                // The text is drawn centred in its rectangle, and only when the resolved colour
                // has some opacity.
                if (color.A > 0)
                    using (ITelvarenBrush brush = TelvarenBrush.Get(color))
                        surface.DrawString(
                            label,
                            font,
                            brush,
                            textBounds,
                            new TelvarenStringFormat(TelvarenHorizontalAlignment.Center, TelvarenVerticalAlignment.Center, TelvarenStringFormatFlags.Default));
            }
            finally
            {
                surface.ContentScale = contentScale;
            }
        }

        /// <summary>
        /// Snaps the surface's orientation to a quarter turn: the frame's unit X vector is mapped
        /// to client space, and its larger component decides whether 0, 180, 90 or 270 degrees is
        /// added. A mirrored X axis that maps (1, 0) to (-1, 0) turns an angle of 30 into 210, and
        /// a rotation smaller than 45 degrees leaves the angle unchanged.
        /// </summary>
        private double TransformClientDirection(ITelvarenSurface surface, double angle)
        {
            // actually apply the angle transform
            TelvarenVector2F transformedAngleXVector = surface.FrameToClientTransform.MapVector(new TelvarenVector2F(1.0f, 0.0f));
            if (Math.Abs(transformedAngleXVector.X) > Math.Abs(transformedAngleXVector.Y))
            {
                if (transformedAngleXVector.X > 0.0f)
                    return angle;
                else
                    return 180.0f + angle;
            }
            else
            {
                if (transformedAngleXVector.Y > 0.0f)
                    return 90.0f + angle;
                else
                    return 270.0f + angle;
            }
        }
    }
}
