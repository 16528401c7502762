/*
 * Draws and edits a draggable band between two values on a one-dimensional OxyPlot graph. Each
 * render turns the value pair and the full extent of the cross axis into a screen rectangle and
 * two edge lines, stores them in fields, and draws the fill, an optional label, the edge lines and
 * the handles. Hit testing and drag start read those stored shapes, so they match the last render.
 * Mouse handlers registered in AttachMouseEventsForInteractive share captured locals: a press
 * chooses an edge or the whole band, each move clamps and writes new values, and release ends the
 * drag and restores the label.
 */
using System;
using System.Collections.Generic;
using Cognex.Designer.Profiler.Display.Graphics.Common;
using Cognex.Designer.Profiler.Display.Graphics.RangeGraphic;
using OxyPlot;

namespace RangeGraphicControls
{
    /// <summary>
    /// Range graphic for a 1D graph.
    /// </summary>
    internal partial class RangeGraphicElement : InteractiveAnnotation
    {

        /// <summary>
        /// Screen rectangle of the band, rebuilt on every render and read by hit testing and by
        /// handle placement.
        /// </summary>
        private OxyRect EdgeRect;
        /// <summary>
        /// Passed by ref to zVExbpSCuL together with the handle at the value minimum.
        /// </summary>
        private OxyRect RightEdgeRect;
        private OxyRect LeftEdgeRect;

        /// <summary>
        /// Two screen points of the line at the value minimum, refilled on every render; the list
        /// must be non-null before OnRender runs.
        /// </summary>
        private List<ScreenPoint> rangeLinePoints;
        /// <summary>
        /// Two screen points of the line at the value maximum, refilled on every render.
        /// </summary>
        private List<ScreenPoint> centerLinePoints;

        /// <summary>
        /// Chooses which bounds a drag is clamped to: the value axis's actual range,
        /// rangeMinimum/rangeMaximum, or no bounds for any other option.
        /// </summary>
        private RangeGraphicLimitsOptions limits;

        /// <summary>
        /// Bounds used only when the limits option is XAxisLimit.
        /// </summary>
        private double rangeMinimum;

        private double rangeMaximum;

        /// <summary>
        /// Smallest gap RestrictMinDistance tries to keep between the two values after a drag.
        /// </summary>
        private double minimumSpan;

        /// <summary>
        /// Band edges in data units along the value axis.
        /// </summary>
        private double valueMinimum;

        private double valueMaximum;

        /// <summary>
        /// Horizontal puts the values on the X axis and stretches the band over the whole Y range;
        /// Vertical does the reverse.
        /// </summary>
        private Orientation orientation;

        /// <summary>
        /// When true, the two edge lines are not drawn, but the filled rectangle still is.
        /// </summary>
        private bool showsBand;

        internal RangeGraphicLimitsOptions GetLimitsOptions()
        {
            return limits;
        }

        internal void SetLimitsOptions(RangeGraphicLimitsOptions value)
        {
            limits = value;
        }

        internal double GetRangeMinimum()
        {
            return rangeMinimum;
        }

        internal void SetRangeMinimum(double value)
        {
            rangeMinimum = value;
        }

        internal double GetRangeMaximum()
        {
            return rangeMaximum;
        }

        internal void SetRangeMaximum(double value)
        {
            rangeMaximum = value;
        }

        internal double GetMinimumSpan()
        {
            return minimumSpan;
        }

        internal void SetMinimumSpan(double value)
        {
            minimumSpan = value;
        }

        internal double GetValueMinimum()
        {
            return valueMinimum;
        }

        internal void SetValueMinimum(double value)
        {
            valueMinimum = value;
        }

        internal double GetValueMaximum()
        {
            return valueMaximum;
        }

        internal void SetValueMaximum(double value)
        {
            valueMaximum = value;
        }

        internal Orientation Orientation
        {
            get
            {
                return orientation;
            }
            set
            {
                orientation = value;
            }
        }

        internal bool GetShowsBand()
        {
            return showsBand;
        }

        internal void SetShowsBand(bool value)
        {
            showsBand = value;
        }

        protected override void OnRender(IRenderContext rc)
        {
            base.OnRender(rc);

            double xS, xE, yS, yE; // The starting and ending coordinates

            // Corner coordinates in data units; the cross axis uses its actual minimum and maximum
            // so the band spans the visible plot.
            if (Orientation == Orientation.Horizontal)
            {
                xS = GetValueMinimum();
                xE = GetValueMaximum();
                yS = YAxis.ActualMinimum;
                yE = YAxis.ActualMaximum;
            }
            else
            {
                xS = XAxis.ActualMinimum;
                xE = XAxis.ActualMaximum;
                yS = GetValueMinimum();
                yE = GetValueMaximum();
            }

            // Stored here because OnHitTest and DrawEdgeHandles use this rectangle later.
            EdgeRect = new OxyRect(Transform(xS, yS), Transform(xE, yE));

            //Start and end of the lines at the minimum and at the maximum
            ScreenPoint minStart, minEnd, maxStart, maxEnd;

            // Vertical orientation gives horizontal lines at yS and yE; horizontal orientation
            // gives vertical lines at xS and xE.
            if (Orientation == Orientation.Vertical)
            {
                minStart = Transform(xS, yS);
                minEnd = Transform(xE, yS);
                maxStart = Transform(xS, yE);
                maxEnd = Transform(xE, yE);
            }
            else
            {
                minStart = Transform(xS, yS);
                minEnd = Transform(xS, yE);
                maxStart = Transform(xE, yS);
                maxEnd = Transform(xE, yE);
            }

            rangeLinePoints.Clear();
            rangeLinePoints.Add(minStart);
            rangeLinePoints.Add(minEnd);

            centerLinePoints.Clear();
            centerLinePoints.Add(maxStart);
            centerLinePoints.Add(maxEnd);

            var clippingRect = GetClippingRect();

            // The filled rectangle is clipped to the plot area, with fill, stroke and stroke
            // thickness taken from the selectable-color helpers and SaTUZEP5ET().
            RenderingExtensions.DrawClippedRectangle(
                rc, clippingRect, EdgeRect,
                GetSelectableFillColor(npUUtEkQwd(), -1), GetSelectableColor(MbyUhFh0Ve(), -1), SaTUZEP5ET());

            // The label defaults to the band center unless GetActualTextPosition supplies another
            // position.
            if (!string.IsNullOrEmpty(Text))
            {
                RenderingExtensions.DrawClippedText(
                    rc, clippingRect, GetActualTextPosition(() => EdgeRect.Center), Text, ActualTextColor, ActualFont,
                    ActualFontSize, ActualFontWeight, TextRotation, HorizontalAlignment.Center, VerticalAlignment.Middle);
            }

            // Alpha is forced to 255, so the edge lines are opaque even when the selectable color
            // is translucent.
            var lineColor = OxyColor.FromAColor(255, GetSelectableColor(MbyUhFh0Ve(), -1));

            if (!GetShowsBand())
            {
                RenderingExtensions.DrawClippedLineSegments(
                    rc, clippingRect, rangeLinePoints,
                    lineColor, SaTUZEP5ET(), null,
                    LineJoin.Miter, true);

                RenderingExtensions.DrawClippedLineSegments(
                    rc, clippingRect, centerLinePoints,
                    lineColor, SaTUZEP5ET(), null,
                    LineJoin.Miter, true);
            }

            // Handles are drawn only while QrLsdIF5G1() returns true.
            if (QrLsdIF5G1())
            {
                DrawEdgeHandles(rc);
            }
        }

        /// <summary>
        /// When QrLsdIF5G1() is true, the minimum line is tested first, then the maximum line, and
        /// the hit snaps to the nearest point on that line; otherwise, or on a miss, any point
        /// inside the rectangle hits at the pointer position.
        /// </summary>
        protected override HitTestResult OnHitTest(HitTestArguments args)
        {
            if (QrLsdIF5G1())
            {
                var result = Hit(args.Point, rangeLinePoints, args.Tolerance);

                if (result == null)
                {
                    result = Hit(args.Point, centerLinePoints, args.Tolerance);
                }

                if (result != null)
                {
                    return result;
                }
            }

            if (EdgeRect.Contains(args.Point))
            {
                return new HitTestResult(this, args.Point);
            }

            return null;
        }

        /// <summary>
        /// Returns a hit at the nearest point of the polyline when the pointer is strictly closer
        /// than the tolerance, otherwise null.
        /// </summary>
        private HitTestResult Hit(ScreenPoint p, IList<ScreenPoint> pts, double tol)
        {
            var spn = ScreenPointHelper.FindNearestPointOnPolyline(p, pts);
            if ((p - spn).Length < tol)
            {
                return new HitTestResult(this, spn);
            }
            return null;
        }

        /// <summary>
        /// Recomputes the same corners as OnRender and then places one handle on each value line,
        /// halfway across the band.
        /// </summary>
        private void DrawEdgeHandles(IRenderContext rc)
        {
            double xS, xE, yS, yE;

            if (Orientation == Orientation.Horizontal)
            {
                xS = GetValueMinimum();
                xE = GetValueMaximum();
                yS = YAxis.ActualMinimum;
                yE = YAxis.ActualMaximum;
            }
            else
            {
                xS = XAxis.ActualMinimum;
                xE = XAxis.ActualMaximum;
                yS = GetValueMinimum();
                yE = GetValueMaximum();
            }

            ScreenPoint atMinimum = Transform(xS, yS);
            // The maximum-side point moves along Y for Vertical and along X for Horizontal,
            // matching the line layout in OnRender.
            ScreenPoint atMaximum = Orientation == Orientation.Vertical ? Transform(xS, yE) : Transform(xE, yS);

            var lineColor = OxyColor.FromAColor(255, GetSelectableColor(MbyUhFh0Ve(), -1));

            // Handles sit on the value lines, centered across the plot.
            var origin = EdgeRect.Center;
            var maximumHandle = Orientation == Orientation.Vertical ? new ScreenPoint(origin.X, atMaximum.Y) : new ScreenPoint(atMaximum.X, origin.Y);
            var minimumHandle = Orientation == Orientation.Vertical ? new ScreenPoint(origin.X, atMinimum.Y) : new ScreenPoint(atMinimum.X, origin.Y);

            // Each handle rectangle is passed by ref, so zVExbpSCuL can replace the stored
            // rectangle.
            zVExbpSCuL(ref RightEdgeRect, rc, minimumHandle, lineColor);
            zVExbpSCuL(ref LeftEdgeRect, rc, maximumHandle, lineColor);
        }

        /// <summary>
        /// The locals below are captured by all three handlers, which share them as drag state from
        /// press, through moves, to release.
        /// </summary>
        protected override void AttachMouseEventsForInteractive()
        {
            base.AttachMouseEventsForInteractive();

            // Grab distance, in screen pixels, for picking an edge line on press.
            double toleranceInPixels = 10;
            double startX = 0;
            double startMin = 0;
            double startMax = 0;
            double startY = 0;
            DragAction currentAction = DragAction.None;
            string originalText = null;

            // On press, records the start values and pointer position, then tests the minimum
            // line, the maximum line and the band body in that order; if QrLsdIF5G1() is false,
            // nothing is recorded and the drag state stays as it was.
            bt7srP4xmk((s, e) =>
            {
                if (!QrLsdIF5G1())
                {
                    return;
                }

                // Saved so that release can restore the label that the moves replace.
                originalText = Text;

                startX = e.Position.X;

                startMin = GetValueMinimum();

                startMax = GetValueMaximum();

                startY = e.Position.Y;

                if (Hit(PointAdapter.AEAYNCnKs5(e.ScreenPosition), rangeLinePoints, toleranceInPixels) != null)
                {
                    currentAction = DragAction.LeftEdge;
                }
                else if (Hit(PointAdapter.AEAYNCnKs5(e.ScreenPosition), centerLinePoints, toleranceInPixels) != null)
                {
                    currentAction = DragAction.RightEdge;
                }
                else
                {
                    currentAction = DragAction.Move;
                }

                // Marks the event handled, so the press is not processed further as a plot action.
                e.Handled = true;
            });

            // On move, does nothing unless a press chose an action.
            rs9spSt42e((s, e) =>
            {
                if (currentAction == DragAction.None)
                {
                    return;
                }

                // The delta is taken from e.Position on the value axis and added directly to the
                // stored values, so it must be in data units.
                double mouseX = e.Position.X;
                double mouseY = e.Position.Y;

                //Delta between the start position and the new one
                double delta = Orientation == Orientation.Horizontal ? mouseX - startX : mouseY - startY;

                double newMin = startMin;
                double newMax = startMax;

                // The value axis is X for Horizontal and Y for Vertical, and these bounds come
                // from its current visible range.
                double minAxisValue = Orientation == Orientation.Horizontal ? XAxis.ActualMinimum : YAxis.ActualMinimum;
                double maxAxisValue = Orientation == Orientation.Horizontal ? XAxis.ActualMaximum : YAxis.ActualMaximum;

                // update the min/max according to the current action
                if (currentAction == DragAction.LeftEdge)
                {
                    newMin = startMin + delta;

                    // Dragging one edge clamps only that edge; for example, on an axis of 0 to
                    // 100, a minimum of 20 dragged by -30 becomes 0.
                    if (GetLimitsOptions() == RangeGraphicLimitsOptions.YAxisLimit)
                    {
                        Restrict(ref newMin, minAxisValue, maxAxisValue);
                    }
                    else if (GetLimitsOptions() == RangeGraphicLimitsOptions.XAxisLimit)
                    {
                        Restrict(ref newMin, GetRangeMinimum(), GetRangeMaximum());
                    }
                }
                else if (currentAction == DragAction.RightEdge)
                {
                    newMax = startMax + delta;

                    if (GetLimitsOptions() == RangeGraphicLimitsOptions.YAxisLimit)
                    {
                        Restrict(ref newMax, minAxisValue, maxAxisValue);
                    }
                    else if (GetLimitsOptions() == RangeGraphicLimitsOptions.XAxisLimit)
                    {
                        Restrict(ref newMax, GetRangeMinimum(), GetRangeMaximum());
                    }
                }
                else if (currentAction == DragAction.Move)
                {
                    // A move clamps the delta rather than the edges, so the width is kept: on an
                    // axis of 0 to 100 with a band of 20 to 30, a delta of 80 is limited to 70,
                    // giving 90 to 100.
                    if (GetLimitsOptions() == RangeGraphicLimitsOptions.YAxisLimit)
                    {
                        Restrict(ref delta, minAxisValue - startMin, maxAxisValue - startMax);
                    }
                    else if (GetLimitsOptions() == RangeGraphicLimitsOptions.XAxisLimit)
                    {
                        Restrict(ref delta, GetRangeMinimum() - startMin, GetRangeMaximum() - startMax);
                    }

                    newMin = startMin + delta;
                    newMax = startMax + delta;
                }

                // Lets an edge be dragged past the other one: a band of 20 to 30 with its minimum
                // dragged by +15 gives 35 and 30, which are stored as 30 to 35.
                double minimum = Math.Min(newMin, newMax);
                double maximum = Math.Max(newMin, newMax);
                RestrictMinDistance(ref minimum, ref maximum);

                SetValueMinimum(minimum);
                SetValueMaximum(maximum);

                // While dragging, the label shows both values through the resource format.
                Text = string.Format(ResourceStrings.DCo5LZU1LE(4302), GetValueMinimum(), GetValueMaximum());

                PointAdapter.l0uYWlK9nd(this);
                e.Handled = true;

                hjexjKPqEa();
            });

            // On release, clears the action so later moves are ignored, and puts back the label
            // saved at press.
            httsBIptT2((s, e) =>
            {
                currentAction = DragAction.None;
                Text = originalText;
                PointAdapter.l0uYWlK9nd(this);
            });
        }

        /// <summary>
        /// Checks the maximum first and the minimum last, so when min exceeds max the result is
        /// min.
        /// </summary>
        private void Restrict(ref double x, double min, double max)
        {
            if (x > max)
            {
                x = max;
            }

            if (x < min)
            {
                x = min;
            }
        }

        /// <summary>
        /// Widens a span smaller than the minimum span by moving one edge by the full minimum span.
        /// </summary>
        private void RestrictMinDistance(ref double min, ref double max)
        {
            // Both values non-negative: the minimum moves down; with a span of 5, values of 30 and
            // 32 become 25 and 32.
            if (max >= 0 && min >= 0)
            {
                if ((max - min) < GetMinimumSpan())
                {
                    min = min - GetMinimumSpan();
                }
            }
            else if (max < 0 && min < 0)
            {
                // Both values negative: the maximum moves up; with a span of 5, values of -10 and
                // -8 become -10 and -3.
                if ((max - min) < GetMinimumSpan())
                {
                    max = max + GetMinimumSpan();
                }
            }
            else if (max >= 0 && min < 0)
            {
                // A range that crosses zero also moves the maximum up; with a span of 5, values of
                // -1 and 2 become -1 and 7.
                if (Math.Abs(max - min) < GetMinimumSpan())
                {
                    max = max + GetMinimumSpan();
                }
            }
        }
    }
}
