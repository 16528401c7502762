/*
 * Draws a single-axis line plot of graph data inside the view's client area. InternalDraw fills
 * the background and then calls Draw1AxisGraph only when Data is set. Draw1AxisGraph places the
 * max and min labels on the left, draws two horizontal rules and a vertical axis, writes the
 * caption and the latest value, and then joins the samples with line segments. Data is a typed
 * view over the base Content, which ValidateContent limits to graph data or null. Samples are
 * spaced by MaxSamples slots and right-aligned so the newest one ends just before the axis end,
 * with each value clamped to the data's range.
 */
using System;
using System.Globalization;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Data;

namespace Cognex.Telvaren.View.Implementation
{
    /// <summary>
    /// View used to display a graph value.
    /// </summary>
    public class TelvarenGraphView : TelvarenView
    {
        #region Private fields

        /// <summary>
        /// When non-null this replaces Data.Title as the caption; null falls back to the title at
        /// draw time.
        /// </summary>
        private string _caption;

        #endregion

        #region Construction

        /// <summary>
        /// Constructs an instance.
        /// </summary>
        /// <param name="name">Name to associate with the view.</param>
        public TelvarenGraphView(ITelvarenNamedItem name)
            : base(name)
        {
            // Matches the 100 height that ComputePreferredSize returns at scale 1.
            MinHeight = 100.0f;
        }
        #endregion

        #region Public properties

        /// <summary>
        /// Data.
        /// </summary>
        public ITelvarenGraphData Data
        {
            // Yields null for any Content that is not graph data.
            get { return Content as ITelvarenGraphData; }
            set { Content = value; }
        }

        /// <summary>
        /// The view caption.
        /// </summary>
        public string Caption
        {
            get { return _caption; }
            set { _caption = value; }
        }
        #endregion

        #region Protected methods

        /// <summary>
        /// Validates the content object.
        /// </summary>
        /// <param name="value">The object to validate.</param>
        /// <returns><b>True</b> if the object is valid.</returns>
        protected override bool ValidateContent(object value)
        {
            // Null is accepted so the content can be cleared.
            return value == null || value is ITelvarenGraphData;
        }

        /// <summary>
        /// Computes the preferred size of this element.
        /// </summary>
        /// <param name="scale">Size scaling factor.</param>
        /// <returns>Preferred vector size.</returns>
        protected override TelvarenVector2F ComputePreferredSize(float scale)
        {
            // Very wide and 100 high, both scaled; for example, scale 1.5 gives 15000 by 150.
            return new TelvarenVector2F(10000.0f, 100.0f) * scale;
        }

        protected override void InternalDraw(ITelvarenSurface surface)
        {
            // The view's own brush takes precedence over the drawing format's background; if
            // neither yields a brush, nothing is filled.
            ITelvarenBrush backBrush = BackBrush;

            if (backBrush == null)
            {
                backBrush = TelvarenBrush.Get(GetDrawingFormat().Background);
            }

            if(backBrush != null)
            {
                surface.FillRectangle(backBrush, ClientBounds);
            }

            // Without data only the background is drawn.
            if (Data != null)
            {
                Draw1AxisGraph(surface);
            }
        }

        #endregion

        #region Private methods

        private void Draw1AxisGraph(ITelvarenSurface surface)
        {
            // Both range labels use three decimals in the current culture.
            string minString = String.Format(CultureInfo.CurrentCulture, "{0:F3}", Data.MinValue);
            string maxString = String.Format(CultureInfo.CurrentCulture, "{0:F3}", Data.MaxValue);

            ITelvarenDrawingFormat drawingFormat = GetDrawingFormat();

            ITelvarenFont font = drawingFormat.Font;
            TelvarenVector2F minSize = surface.MeasureString(minString, font);
            TelvarenVector2F maxSize = surface.MeasureString(maxString, font);
            // Both labels are measured with the same font, so the min label's height serves as the
            // line height.
            float textHeight = minSize.Y;
            TelvarenStringFormat strFormat = new TelvarenStringFormat(
                TelvarenHorizontalAlignment.Left, TelvarenVerticalAlignment.Top,
                (TelvarenStringFormatFlags)0);

            // Stays empty when there are no samples, so a blank current value is drawn.
            string currentValue = "";
            if (Data.Values != null && Data.Values.Length > 0)
            {
                currentValue = String.Format(CultureInfo.CurrentCulture, "{0:F3}", Data.Values[Data.Values.Length - 1]);
            }

            ITelvarenBrush textBrush = TelvarenBrush.Get(drawingFormat.Foreground);
            // The max label sits at the top-left and the min label at the bottom-left, both inset
            // 4 from the left edge.
            surface.DrawString(maxString, font, textBrush, new TelvarenRectangleF(ClientBounds.Location.X + 4, ClientBounds.Location.Y, ClientBounds.Size.X - 4, ClientBounds.Size.Y), strFormat);
            surface.DrawString(minString, font, textBrush, new TelvarenRectangleF(ClientBounds.Location.X + 4, ClientBounds.LastLocation.Y - textHeight - 4, ClientBounds.Size.X - 4, textHeight), strFormat);

            // The rules start 6 past the wider label so the labels stay clear of the plot.
            float axisStart = ClientBounds.Location.X + Math.Max(minSize.X, maxSize.X) + 6;
            float axisTopY = ClientBounds.Location.Y + 2;
            float axisEnd = ClientBounds.LastLocation.X - 2;
            float axisBottomY = ClientBounds.LastLocation.Y - 3;
            ITelvarenPen pen = TelvarenPen.Get(drawingFormat.Foreground);

            surface.DrawLine(pen, new TelvarenLineSegment(axisStart, axisTopY, axisEnd, axisTopY));
            surface.DrawLine(pen, new TelvarenLineSegment(axisStart, axisBottomY, axisEnd, axisBottomY));

            // The vertical axis stands 4 to the right of where the horizontal rules begin.
            axisStart += 4;
            surface.DrawLine(pen, new TelvarenLineSegment(axisStart, axisTopY, axisStart, axisBottomY));

            float captionX = axisStart + 4;
            float captionY = axisTopY + 1;
            TelvarenRectangleF captionRect = new TelvarenRectangleF(captionX, captionY, ClientBounds.LastLocation.X - captionX, ClientBounds.LastLocation.Y - captionY);
            string caption;

            if (_caption != null)
            {
                caption = _caption;
            }
            else
            {
                caption = Data.Title;
            }

            surface.DrawString(caption, font, textBrush, captionRect, strFormat);

            // The current value sits just above the bottom rule, right of the axis.
            TelvarenRectangleF currentValueRect = new TelvarenRectangleF(axisStart + 4, axisBottomY - textHeight - 3, ClientBounds.LastLocation.X - (axisStart + 4), ClientBounds.LastLocation.Y - (axisBottomY - textHeight - 3));
            surface.DrawString(currentValue, font, textBrush, currentValueRect, strFormat);

            if (Data.Values != null && Data.Values.Length > 0)
            {
                float ix, iy;
                float lastx = 0;
                float lasty = 0;

                float width = axisEnd - axisStart + 1;
                float xOffset;
                float yOffset;

                // paddedx is the width of one sample slot. xOffset starts n+1 slots back from the
                // right so that, after n increments, sample i lands at width - (n - i) * paddedx.
                // For example, width 101, MaxSamples 10 and 3 samples give offsets 70.7, 80.8 and
                // 90.9.
                float paddedx = width / Data.MaxSamples;
                xOffset = width - ((Data.Values.Length + 1) * paddedx);

                // The factor is negative because screen y grows downward: MinValue maps to
                // axisBottomY and MaxValue to axisTopY. For example, top 2, bottom 97 and range
                // 0..10 give -9.5, so the value 5 lands at y 49.5.
                float yfactor = (axisTopY - axisBottomY) / (Data.MaxValue - Data.MinValue);

                for (int i = 0; i < Data.Values.Length; i++)
                {
                    xOffset += paddedx;
                    yOffset = (Math.Min(Math.Max(Data.Values[i], Data.MinValue), Data.MaxValue) - Data.MinValue) * yfactor;

                    ix = axisStart + xOffset;
                    iy = axisBottomY + yOffset;

                    // The first sample only sets the starting point of the polyline.
                    if (i > 0)
                    {
                        surface.DrawLine(pen, new TelvarenLineSegment(lastx, lasty, ix, iy));
                    }

                    lastx = ix;
                    lasty = iy;
                }
            }
        }


        #endregion
    }
}
