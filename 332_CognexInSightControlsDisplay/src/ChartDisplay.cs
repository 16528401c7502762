/*
 * Fits a chart's bounds into a client area without changing its width-to-height ratio. Both public
 * methods compute the display size, then the per-axis scale, then the screen origin, and return
 * either a rectangle or a chart-to-client Matrix.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Cognex.InSight.Controls.Display
{
    public static class ChartDisplay
    {
        public const float SizeOffset = 10;
        public const float EdgeOffset = 5;
        public const float MaxHeightPercent = .8f;

        public static SizeF CalcChartDisplaySize(RectangleF chartBounds, RectangleF clientRect)
        {
            // figure out desired display size
            float aspect = chartBounds.Width / chartBounds.Height;
            float dispWidth = clientRect.Width - SizeOffset;
            float dispHeight = dispWidth / aspect;

            // reduce if height too big
            float maxDispHeight = clientRect.Height * MaxHeightPercent;
            // Sizing starts from the full width less SizeOffset, and height is limited to
            // MaxHeightPercent of the client height.
            if (dispHeight > maxDispHeight)
            {
                // ok to set height to maximum because we are keeping width-height ratio constant
                dispHeight = maxDispHeight;
                // The width is re-derived from the capped height less SizeOffset, so the final
                // height falls below the cap. Example: client 200x100 and a square chart give
                // width 190 and height 190, which exceeds the cap of 80; the width becomes 70 and
                // the height 70.
                dispWidth = dispHeight * aspect - SizeOffset;
                dispHeight = dispWidth / aspect;
            }

            return (new SizeF(dispWidth, dispHeight));
        }

        public static RectangleF CalcChartDisplayRectangle(RectangleF chartBounds, RectangleF clientRect)
        {
            SizeF dispSize = CalcChartDisplaySize(chartBounds, clientRect);
            float[] scale = CalcChartScale(chartBounds.Size, dispSize);
            PointF dispOrigin = CalcChartDisplayOrigin(chartBounds, clientRect, dispSize, scale);
            RectangleF chartRect = new RectangleF(dispOrigin, dispSize);
            return (chartRect);
        }

        public static Matrix CalcChartDisplayTransform(RectangleF chartBounds, RectangleF clientRect)
        {
            SizeF dispSize = CalcChartDisplaySize(chartBounds, clientRect);
            float[] scale = CalcChartScale(chartBounds.Size, dispSize);
            float xscale = scale[0];
            float yscale = scale[1];
            PointF dispOrigin = CalcChartDisplayOrigin(chartBounds, clientRect, dispSize, scale);
            // Scales and translates only: chart point (x, y) maps to (x*xscale + origin.X,
            // y*yscale + origin.Y).
            Matrix m = new Matrix(xscale, 0, 0, yscale, dispOrigin.X, dispOrigin.Y);
            return (m);
        }

        private static float[] CalcChartScale(SizeF chartSize, SizeF dispSize)
        {
            // Because the size keeps the chart's aspect ratio, both factors come out equal.
            float[] scale = new float[] { dispSize.Width / chartSize.Width, dispSize.Height / chartSize.Height };
            return (scale);
        }

        private static PointF CalcChartDisplayOrigin(RectangleF chartBounds, RectangleF clientRect, SizeF dispSize, float[] scale)
        {
            float xscale = scale[0];
            float yscale = scale[1];
            // The chart's X maps to EdgeOffset inside the client's left edge, and its Y maps to
            // the client bottom less the display height, which bottom-aligns the chart.
            PointF dispOrigin = new PointF(clientRect.X + EdgeOffset - chartBounds.X * xscale,
                                           clientRect.Y + clientRect.Height - dispSize.Height - chartBounds.Y * yscale);
            return (dispOrigin);
        }
    }
}
