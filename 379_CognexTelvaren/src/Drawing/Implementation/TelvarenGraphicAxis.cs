using System;
using System.Drawing;
using clr = System.ComponentModel;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Geometry;

namespace Cognex.Telvaren.Drawing.Implementation
{
    /// <summary>
    /// Abstract Graphic representation of a TELVAREN object that has a X axis and a Y Axis.
    /// </summary>
    public abstract class TelvarenGraphicAxis : TelvarenGraphicBase
    {
        private string _axisLabelX;
        private string _axisLabelY;

        /// <summary>
        /// This cache is built lazily by GetDimensions and cleared when Shape is assigned. If
        /// _shape is changed directly, the cache is stale.
        /// </summary>
        internal TelvarenFlexRegionDimensions _shapeDimensions;
        internal TelvarenFlexRegion _shape;
        private DrawAxis _drawAxis;

        /// <summary>
        /// Gets the axis-aligned client-coordinate bounding rectangle of this graphic.
        /// </summary>
        /// <param name="surface">The surface.</param>
        /// <returns>A bounding rectangle in client coordinates.</returns>
        public abstract override TelvarenRectangleF GetBoundingBox(ITelvarenSurface surface);

        /// <summary>
        /// Initializes a new instance of the TelvarenGraphicAxis class from the specified pen, brush, and axis drawing mode.
        /// </summary>
        /// <param name="brush">The brush used to fill the graphic.</param>
        /// <param name="pen">The pen used to outline the graphic.</param>
        /// <param name="drawAxis">Specifies whether to draw the X and Y labels</param>
        protected TelvarenGraphicAxis(ITelvarenBrush brush, ITelvarenPen pen, DrawAxis drawAxis)
            : base(brush, pen)
        {
            _drawAxis = drawAxis;
            AxisLabelX = "X";
            AxisLabelY = "Y";
        }

        /// <summary>
        /// Initializes a new instance of the TelvarenGraphicAxis class.
        /// </summary>
        protected TelvarenGraphicAxis()
        {
            AxisLabelX = "X";
            AxisLabelY = "Y";
            _drawAxis = DrawAxis.None;
        }

        /// <summary>
        /// To determine if the Axis Arrow is pointed to quarter
        /// </summary>
        public bool AxisPointToQuater
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the X Axis Label.
        /// </summary>
        /// <value>The X Axis Label.</value>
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
        /// Gets or sets the Y Axis Label.
        /// </summary>
        /// <value>The Y Axis Label.</value>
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
        /// Gets or sets the region.
        /// </summary>
        /// <value>The member value.</value>
        public TelvarenFlexRegion Shape
        {
            get { return _shape; }
            set
            {
                if (_shape != value)
                {
                    _shape = value;
                    _shapeDimensions = null;	// invalidate cached dimensions
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the draw axis.
        /// </summary>
        /// <value>The draw axis.</value>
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

        internal void OutlineWithAxis(ITelvarenSurface surface, ITelvarenPen pen, string label, bool axisPointToQuater, DrawAxis drawAxis)
        {
                TelvarenFlexRegionDimensions data = GetDimensions();
                // The outline is drawn first because the axis label bounds it returns decide where
                // the caption goes.
                surface.DrawPolygon(null, pen, surface.FrameToClientTransform, data.ToPolygon(0.5f));
                TelvarenRectangleF[] axisBounds = DrawAxisLabels(surface, pen, axisPointToQuater, drawAxis);
                DrawRegionLabel(surface, axisBounds, pen, label);
        }

        /// <summary>
        /// Gets the dimensions of the region.
        /// </summary>
        /// <returns>The dimensions to retrieve.</returns>
        public TelvarenFlexRegionDimensions GetDimensions()
        {
            // The dimensions are built once for each shape and reused until Shape is replaced.
            if (_shapeDimensions == null)
                _shapeDimensions = new TelvarenFlexRegionDimensions(_shape);
            return _shapeDimensions;
        }

        /// <summary>
        /// Draws the X and Y axis arrows of the region.
        /// </summary>
        /// <param name="surface">The client to use in drawing the region.</param>
        /// <param name="axisPointToQuater">if set to <c>true</c> [axis point to quater].</param>
        /// <returns>The axis bounds.</returns>
        internal TelvarenRectangleF[] DrawAxisLabels(ITelvarenSurface surface, bool axisPointToQuater)
        {
            return DrawAxisLabels(surface, null, axisPointToQuater, DrawAxis);
        }

        /// <summary>
        /// Draws the X and Y axis arrows of the region.
        /// </summary>
        /// <param name="surface">The client to use in drawing the region.</param>
        /// <param name="pen">The pen.</param>
        /// <param name="axisPointToQuater">if set to <c>true</c> [axis point to quater].</param>
        /// <returns>The axis bounds</returns>
        internal TelvarenRectangleF[] DrawAxisLabels(ITelvarenSurface surface, ITelvarenPen pen, bool axisPointToQuater, DrawAxis drawAxis)
        {
            TelvarenFlexRegionDimensions dims = GetDimensions();
            // Both entries stay empty (zero size) when no labels are drawn. DrawRegionLabel then
            // finds no overlap for them.
            TelvarenRectangleF[] axisBounds = new TelvarenRectangleF[2];  // NOTE: This is also the return array
            if (drawAxis == DrawAxis.None || (_axisLabelX == null && _axisLabelY == null))
                return axisBounds;

            // Axis point 3 is the origin of the X arrow and axis point 0 is the origin of the Y
            // arrow.
            TelvarenVector2F axisReference = dims.GetAxisPoint(3, axisPointToQuater);
            TelvarenVector2F axisReferenceClient = surface.FrameToClientTransform.MapPoint(axisReference);

            TelvarenVector2F axisY;
            if (!dims.IsCurved)
            {
                TelvarenVector2F startY = dims.GetAxisPoint(0, axisPointToQuater);
                axisY = surface.FrameToClientTransform.MapPoint(startY);
            }
            else
            {
                TelvarenVector2F start = dims.GetAxisPoint(0, axisPointToQuater);
                TelvarenVector2F startF = surface.FrameToClientTransform.MapPoint(start);
                // On a curved region the Y arrow follows the middle of the arc: angle + 90 +
                // curve/2 in degrees. It then moves half a pixel along that direction and is
                // rounded.
                double startYDirection = TransformClientDirection(surface, -(dims.Region.Angle + 90 + dims.Region.Curve / 2));
                axisY = TelvarenMath.OffsetPoint(startF, -0.5f, (float)startYDirection).Round();
            }            

            TelvarenColor labelForeColor = pen == null ? LabelForeColor : pen.Color;
            // The label color falls back in this order: pen argument or LabelForeColor, then Pen,
            // then Brush, skipping any that is fully transparent.
            if (labelForeColor.A == 0 && Pen != null)
                labelForeColor = Pen.Color;        // use the pen's color
            if (labelForeColor.A == 0 && Brush != null)
                labelForeColor = Brush.Color;        // use the brush's color

            int axisArrowHead = 4;

            double directionX, directionY;
            // These angles are in degrees and are negated for the flipped Y of the client.
            // TransformClientDirection adds the rotation of the view.
            directionX = TransformClientDirection(surface, -dims.Region.Angle + 90);
            directionY = TransformClientDirection(surface, -dims.Region.Angle - dims.Region.Curve / 2);


            if (drawAxis == DrawAxis.Y || drawAxis == DrawAxis.Both)
            {
                using (ITelvarenPen myPen = TelvarenPen.Get(labelForeColor))
                {
                    surface.DrawArrow(myPen, (int)axisY.X, (int)axisY.Y, directionY, (axisArrowHead >= 3));
                }
            }

            // Y-only mode returns here, so the Y arrow is drawn without text. Both labels are
            // drawn only when the X arrow is drawn too.
            if (null == AxisLabelX || drawAxis == DrawAxis.Y || drawAxis == DrawAxis.None)
                return axisBounds;

            using (ITelvarenPen myPen = TelvarenPen.Get(labelForeColor))
            {
                surface.DrawArrow(myPen, (int)axisReferenceClient.X, (int)axisReferenceClient.Y, directionX, (axisArrowHead >= 3));
            }

            ITelvarenFont labelFont = GetScaledFont(surface, LabelFont);

            double axisYTextAngle = (TransformClientDirection(surface, -dims.Region.Angle - dims.Region.Curve / 2) + 90) * System.Math.PI / 180;
            SizeF axisYTextSize = surface.MeasureString(AxisLabelY, labelFont);
            // The gap from each arrow to its label is one line height of the Y label. The X label
            // uses this same gap.
            float axisYTextMargin = axisYTextSize.Height;
            // The label center is moved back along the arrow by that gap, then offset by half the
            // text size so the text is centered there.
            TelvarenVector2F axisYTextPosition = new TelvarenVector2F((float)(axisY.X - axisYTextMargin * System.Math.Cos(axisYTextAngle) - axisYTextSize.Width / 2), (float)(axisY.Y - axisYTextMargin * System.Math.Sin(axisYTextAngle) - axisYTextSize.Height / 2));
            axisBounds[0] = new TelvarenRectangleF(axisYTextPosition.Round(), axisYTextSize);
            using (ITelvarenBrush myBrush = TelvarenBrush.Get(labelForeColor))
            {
                surface.DrawString(AxisLabelY, labelFont, myBrush, axisBounds[0], TelvarenStringFormat.Default);
            }

            double axisXTextAngle = (TransformClientDirection(surface, -dims.Region.Angle)) * System.Math.PI / 180;
            SizeF axisXTextSize = surface.MeasureString(AxisLabelX, labelFont);
            TelvarenVector2F axisXTextPosition = new TelvarenVector2F((float)(axisReferenceClient.X - axisYTextMargin * System.Math.Cos(axisXTextAngle) - axisXTextSize.Width / 2), (float)(axisReferenceClient.Y - axisYTextMargin * System.Math.Sin(axisXTextAngle) - axisXTextSize.Height / 2));
            axisBounds[1] = new TelvarenRectangleF(axisXTextPosition.Round(), axisXTextSize);
            using (ITelvarenBrush myBrush = TelvarenBrush.Get(labelForeColor))
            {
                surface.DrawString(AxisLabelX, labelFont, myBrush, axisBounds[1], TelvarenStringFormat.Default);
            }

            return axisBounds;
        }

        /// <summary>
        /// Draws the region label.
        /// </summary>
        /// <param name="surface">The client with which to draw the region label.</param>
        /// <param name="axisBounds">The axis bounds.</param>
        internal void DrawRegionLabel(ITelvarenSurface surface, TelvarenRectangleF[] axisBounds)
        {
            DrawRegionLabel(surface, axisBounds, null, LabelText);
        }

        /// <summary>
        /// Draws the region label.
        /// </summary>
        /// <param name="surface">The client with which to draw the region label.</param>
        /// <param name="axisBounds">The axis bounds.</param>
        /// <param name="label">The label.</param>
        internal void DrawRegionLabel(ITelvarenSurface surface, TelvarenRectangleF[] axisBounds, string label)
        {
            DrawRegionLabel(surface, axisBounds, null, label);
        }

        /// <summary>
        /// Draws the region label.
        /// </summary>
        /// <param name="surface">The client with which to draw the region label.</param>
        /// <param name="axisBounds">The axis bounds.</param>
        /// <param name="pen">The pen.</param>
        /// <param name="label">The label.</param>
        internal void DrawRegionLabel(ITelvarenSurface surface, TelvarenRectangleF[] axisBounds, ITelvarenPen pen, string label)
        {
            if (!string.IsNullOrEmpty(label))
            {
                float contentScale = surface.ContentScale;
                try
                {
                    ITelvarenFont labelFont = GetScaledFont(surface, LabelFont);
                    // The height of the Y label sets how much the caption must clear the axis
                    // labels.
                    TelvarenVector2F axisLabelSize = surface.MeasureString(AxisLabelY, labelFont).Ceiling();

                    // The caption is measured and drawn at scale 1. The finally block always
                    // restores the original scale.
                    surface.ContentScale = 1f;  // NOTE: this is changed temporarily
                    TelvarenVector2F textSize = surface.MeasureString(label, labelFont);
                    textSize.X += 4;
                    TelvarenVector2F point = GetLabelPoint(surface);
                    // The caption sits above the label point with a 4-pixel gap. It is 4 pixels
                    // wider than the text and centered horizontally.
                    point.Y -= textSize.Y + 4;
                    point.X -= textSize.X / 2;
                    TelvarenRectangleF textBounds = new TelvarenRectangleF(point, textSize);
                    // The test area grows by half a label height above and below, so near misses
                    // also count as overlaps.
                    TelvarenRectangleF clippingArea = TelvarenRectangleF.Inflate(textBounds, new TelvarenThickness(0, axisLabelSize.Y / 2, 0, axisLabelSize.Y / 2));
                    for (int i = 0; i < axisBounds.Length; ++i)
                    {
                        if (!TelvarenRectangleF.Intersect(clippingArea, axisBounds[i]).IsZeroSize)
                            textBounds.Y = clippingArea.Y = System.Math.Min(textBounds.Y, axisBounds[i].Y - axisLabelSize.Y);
                    }

                    if (LabelBackColor.A != 0)
                    {
                        using (ITelvarenBrush myBrush = TelvarenBrush.Get(LabelBackColor))
                        {
                            surface.FillRectangle(myBrush, textBounds);
                        }
                    }

                    TelvarenColor labelForeColor = pen == null ? LabelForeColor : pen.Color;
                    if (labelForeColor.A == 0 && Pen != null)
                        labelForeColor = Pen.Color;        // use the pen's color
                    if (labelForeColor.A == 0 && Brush != null)
                        labelForeColor = Brush.Color;        // use the brush's color
                    if (labelForeColor.A > 0)
                    {
                        using (ITelvarenBrush myBrush = TelvarenBrush.Get(labelForeColor))
                        {
                            surface.DrawString(label, labelFont, myBrush, textBounds, new TelvarenStringFormat(TelvarenHorizontalAlignment.Center, TelvarenVerticalAlignment.Center, TelvarenStringFormatFlags.None));
                        }
                    }
                }
                finally
                {
                    surface.ContentScale = contentScale;
                }
            }
        }

        /// <summary>
        /// The result is in degrees. It adds 0, 90, 180 or 270 depending on where the frame's X
        /// unit vector points in the client, which is the view's rotation in quarter turns.
        /// </summary>
        private double TransformClientDirection(ITelvarenSurface surface, double angle)
        {
            TelvarenVector2F xVector = surface.FrameToClientTransform.MapVector(new TelvarenVector2F(1, 0));
            // When |x| equals |y|, the vertical branch is used.
            if (System.Math.Abs(xVector.X) > System.Math.Abs(xVector.Y))
            {
                if (!(xVector.X > 0))
                    return angle + 180;
                else
                    return angle;
            }
            else
            {
                if (!(xVector.Y > 0))
                    return angle + 270;
                else
                    return angle + 90;
            }
        }
    }
}
