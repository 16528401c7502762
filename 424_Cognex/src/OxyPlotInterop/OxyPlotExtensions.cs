/*
 * Extension helpers that join Cognex geometry and graphic settings to OxyPlot. They convert points
 * between the two libraries and map line-style and marker enums, with fallbacks for unmapped
 * values. They also clamp data points into the axes' visible range. The two drawing methods
 * compute the same point list from a rectangle, a start and an end value. DrawClipped uses the
 * render context's clipping when it is available and clips the geometry itself when it is not.
 * Both return the points they drew.
 */
namespace OxyPlotInterop
{
    using Cognex.Designer.EZ.Geometry;
    using Cognex.Designer.Profiler.Display.Graphics;
    using OxyPlot;
    using OxyPlot.Annotations;
    using OxyPlot.Axes;
    using Vd0n7Uq3THIeK7KCNHp;

    internal static class OxyPlotExtensions
    {
        internal static void InvalidateAnnotationPlot(this Annotation annotation)
        {
            // Passing false redraws the plot without updating its data; a PlotModel of null throws
            // here.
            annotation.PlotModel.InvalidatePlot(false);
        }

        internal static ScreenPoint ToScreenPoint(this Point point)
        {
            return new ScreenPoint(point.X, point.Y);
        }

        internal static DataPoint ToDataPoint(this Point point)
        {
            return new DataPoint(point.X, point.Y);
        }

        internal static Point ToCognexPoint(this ScreenPoint point)
        {
            return new Point(point.X, point.Y);
        }

        internal static LineStyle ToOxyLineStyle(this GraphicLineStyles style)
        {
            LineStyle result;
            // Any value without its own case, including one added to the enum later, draws as a
            // solid line.
            switch (style)
            {
                case GraphicLineStyles.Dash:
                    result = LineStyle.Dash;
                    break;
                case GraphicLineStyles.Solid:
                    result = LineStyle.Solid;
                    break;
                case GraphicLineStyles.Dot:
                    result = LineStyle.Dot;
                    break;
                case GraphicLineStyles.DashDot:
                    result = LineStyle.DashDot;
                    break;
                default:
                    result = LineStyle.Solid;
                    break;
            }
            return result;
        }

        internal static MarkerType ToOxyMarkerType(this MarkerTypes markerType)
        {
            MarkerType result;
            // Values other than Star, Cross and Circle map to None, so no marker is drawn for
            // them.
            switch (markerType)
            {
                case MarkerTypes.Star:
                    result = MarkerType.Star;
                    break;
                case MarkerTypes.Cross:
                    result = MarkerType.Cross;
                    break;
                case MarkerTypes.Circle:
                    result = MarkerType.Circle;
                    break;
                default:
                    result = MarkerType.None;
                    break;
            }
            return result;
        }

        internal static DataPoint ClampToAxes(this DataPoint point, Axis xAxis, Axis yAxis)
        {
            double x = point.X;
            double y = point.Y;
            // A null axis leaves that coordinate as it was. Each coordinate is pulled into the
            // axis's actual minimum and maximum. With an x axis of 0 to 10 and the point (12, 5),
            // the result is (10, 5).
            if (xAxis != null)
            {
                if (x < xAxis.ActualMinimum)
                {
                    x = xAxis.ActualMinimum;
                }
                else if (x > xAxis.ActualMaximum)
                {
                    x = xAxis.ActualMaximum;
                }
            }
            if (yAxis != null)
            {
                if (y < yAxis.ActualMinimum)
                {
                    y = yAxis.ActualMinimum;
                }
                else if (y > yAxis.ActualMaximum)
                {
                    y = yAxis.ActualMaximum;
                }
            }
            return new DataPoint(x, y);
        }

        internal static ScreenPoint[] DrawClipped(this IRenderContext rc, OxyRect clippingRect, OxyRect rect, double start, double end, OxyColor fill, OxyColor stroke, double thickness, int pointCount = 100, LineStyle lineStyle = LineStyle.Solid, LineJoin lineJoin = LineJoin.Miter, bool aliased = false)
        {
            // SetClip returns false when the context cannot clip. When it returns true,
            // DrawUnclipped draws inside the clip, which must be reset afterwards so later drawing
            // is not clipped.
            if (rc.SetClip(clippingRect))
            {
                ScreenPoint[] drawn = rc.DrawUnclipped(rect, start, end, fill, stroke, thickness, pointCount, lineStyle, lineJoin, aliased);
                rc.ResetClip();
                return drawn;
            }

            // Fallback: the points are computed here and clipped geometrically against
            // clippingRect. The 4.0 is the squared minimum distance between kept points.
            ScreenPoint[] result = RCcDpGqMkEpqEGWifst.DkEuLO86qG(rect, start, end, fill, pointCount);
            // A transparent fill draws only the stroke as an open line instead of a filled
            // polygon.
            if (fill != OxyColors.Transparent)
            {
                rc.DrawClippedPolygon(clippingRect, result, 4.0, fill, stroke, thickness, lineStyle, lineJoin, aliased);
            }
            else
            {
                // The dash array is derived from lineStyle here, because this overload takes
                // dashes rather than a LineStyle.
                rc.DrawClippedLine(clippingRect, result, 4.0, stroke, thickness, lineStyle.GetDashArray(), lineJoin, aliased);
            }
            return result;
        }

        internal static ScreenPoint[] DrawUnclipped(this IRenderContext rc, OxyRect rect, double start, double end, OxyColor fill, OxyColor stroke, double thickness, int pointCount = 100, LineStyle lineStyle = LineStyle.Solid, LineJoin lineJoin = LineJoin.Miter, bool aliased = false)
        {
            // The points come from the same generator as in DrawClipped, so both paths draw and
            // return identical geometry for the same inputs.
            ScreenPoint[] result = RCcDpGqMkEpqEGWifst.DkEuLO86qG(rect, start, end, fill, pointCount);
            // A transparent fill draws only the outline as a line; any other fill draws a filled,
            // stroked polygon.
            if (fill != OxyColors.Transparent)
            {
                rc.DrawPolygon(result, fill, stroke, thickness, lineStyle.GetDashArray(), lineJoin, aliased);
            }
            else
            {
                rc.DrawLine(result, stroke, thickness, lineStyle.GetDashArray(), lineJoin, aliased);
            }
            return result;
        }
    }
}
