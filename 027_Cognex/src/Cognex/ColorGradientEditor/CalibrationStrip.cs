/*
 * CalibrationStrip draws a vertical scale: an axis line down its centre, with labelled ticks at
 * evenly spaced rounded values running from Value1 at the top edge to Value2 at the bottom edge. A
 * change to any of its dependency properties triggers a redraw. Each OnRender call first runs
 * ComputeTickRange, which uses NiceNumber, the current values and ActualHeight, so the tick fields
 * only hold meaning during a render. A separate static helper turns a gradient adapter's colour
 * stops into items built by the caller, keeping their order, and passes the adapter's scale range
 * through.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using Cognex.ColorGradientEditor.Interfaces;
using ColorGradientEditor.Structs;

namespace Cognex.ColorGradientEditor
{
    /// <summary>
    /// Interaction logic for CalibrationStrip.xaml
    /// </summary>
    public partial class CalibrationStrip
    {
        private readonly CalibrationStripViewModelImpl viewModel;

        /// <summary>
        /// Pen for the central axis line; it defaults to white and 3 wide, and, like the other pen
        /// and value properties, a change to it redraws the strip.
        /// </summary>
        public static readonly DependencyProperty AxisPenDependencyProperty = DependencyProperty.Register(
            PropertyNames.AxisPen, typeof(Pen), typeof(CalibrationStrip),
            new PropertyMetadata(new Pen(new SolidColorBrush(Colors.White), 3),
                                 DataContextChanged));

        /// <summary>
        /// Pen for the short tick marks; it defaults to white and 1 wide.
        /// </summary>
        public static readonly DependencyProperty TickPenDependencyProperty = DependencyProperty.Register(
            PropertyNames.TickPen, typeof(Pen), typeof(CalibrationStrip),
            new PropertyMetadata(new Pen(new SolidColorBrush(Colors.White), 1),
                                 DataContextChanged));

        /// <summary>
        /// Font family name for the tick labels; its callback rebuilds TickTypeFace from the new
        /// name before invalidating.
        /// </summary>
        public static readonly DependencyProperty TickTypeFaceNameDependencyProperty = DependencyProperty.Register(
            PropertyNames.TickTypeFaceName, typeof(string), typeof(CalibrationStrip),
            new PropertyMetadata(string.Empty, OnTickTypeFaceNameChanged));

        private Typeface tickTypeFace = new Typeface(string.Empty);

        /// <summary>
        /// Scale value drawn at the top edge (y = 0); the default is 900.
        /// </summary>
        public static readonly DependencyProperty Value1DependencyProperty = DependencyProperty.Register(
            PropertyNames.Value1, typeof(double), typeof(CalibrationStrip),
            new PropertyMetadata(900.0,
                                 DataContextChanged));

        /// <summary>
        /// Backs Value2, the scale value at the bottom edge; the default is 800, so by default
        /// values fall going down.
        /// </summary>
        public static readonly DependencyProperty RangeDependencyProperty = DependencyProperty.Register(
            PropertyNames.Value2, typeof(double), typeof(CalibrationStrip),
            new PropertyMetadata(800.0,
                                 DataContextChanged));

        /// <summary>
        /// Smallest wanted spacing between ticks in device-independent pixels, which caps how many
        /// ticks fit into the control's height.
        /// </summary>
        private const double TickMinimumPixelSeparation = 48;
        /// <summary>
        /// Step and bounds of the tick sequence, rewritten by ComputeTickRange at the start of
        /// every render.
        /// </summary>
        private double tickStep;
        private double tickMinimum;
        private double tickMaximum;

        public CalibrationStrip()
        {
            InitializeComponent();
            viewModel = new CalibrationStripViewModelImpl();
        }

        public Pen AxisPen
        {
            get => (Pen)GetValue(AxisPenDependencyProperty);
            set => SetValue(AxisPenDependencyProperty, value);
        }

        public Pen TickPen
        {
            get => (Pen)GetValue(TickPenDependencyProperty);
            set => SetValue(TickPenDependencyProperty, value);
        }

        private static void OnTickTypeFaceNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var c = (CalibrationStrip)d;
            c.TickTypeFace = new Typeface((string)e.NewValue);
            c.InvalidateVisual();
        }

        public string TickTypeFaceName
        {
            get => (string)GetValue(TickTypeFaceNameDependencyProperty);
            set => SetValue(TickTypeFaceNameDependencyProperty, value);
        }

        public Typeface TickTypeFace
        {
            get => tickTypeFace;
            private set => tickTypeFace = value;
        }

        public double Value1
        {
            get => (double)GetValue(Value1DependencyProperty);
            set => SetValue(Value1DependencyProperty, value);
        }

        public double Value2
        {
            get => (double)GetValue(RangeDependencyProperty);
            set => SetValue(RangeDependencyProperty, value);
        }

        /// <summary>
        /// Shared change callback for the pens and both scale values: it only requests a new
        /// OnRender, which reads the properties afresh.
        /// </summary>
        private static void DataContextChanged(DependencyObject d, DependencyPropertyChangedEventArgs o)
        {
            var c = (CalibrationStrip)d;
            c.InvalidateVisual();
        }

        private double ScaleStart => Value1;
        private double ScaleEnd => Value2;
        /// <summary>
        /// The floor of 2 keeps the divisor MaximumTickCount - 1 at 1 or more, also before layout
        /// when ActualHeight is 0; a height of 480 px gives 10.
        /// </summary>
        private double MaximumTickCount => Math.Max(ActualHeight / TickMinimumPixelSeparation, 2);

        /// <summary>
        /// Picks a rounded step so that about MaximumTickCount ticks span the scale, then widens
        /// the bounds outward to multiples of that step. Example: values 900 and 800 at 480 px give
        /// a span of 100, a rounded span of 100, and 100 / 9 ≈ 11.1, rounded to a step of 10, with
        /// bounds 800 to 900. Value1 and Value2 must differ, since a zero span has no logarithm.
        /// </summary>
        private void ComputeTickRange()
        {
            double relativeRange = Math.Abs(ScaleEnd - ScaleStart);
            double x = NiceNumber(relativeRange, false);
            tickStep = NiceNumber(x / (MaximumTickCount - 1), true);
            double y = Math.Floor(ScaleStart / tickStep) * tickStep;
            double z = Math.Ceiling(ScaleEnd / tickStep) * tickStep;
            // Min and Max keep tickMinimum below tickMaximum whether the scale runs up or down.
            tickMinimum = Math.Min(y, z);
            tickMaximum = Math.Max(y, z);
        }

        /// <summary>
        /// Splits range into a mantissa in [1, 10) and a power of ten, then snaps the mantissa to
        /// 1, 2, 5 or 10. With round the nearest choice wins, so 11.1 has mantissa 1.11 and becomes
        /// 10; without it the next value up is taken, so 130 becomes 200.
        /// </summary>
        private double NiceNumber(double range, bool round)
        {
            double multiplier, logary, exponent;
            exponent = Math.Floor(Math.Log10(range));
            logary = range / Math.Pow(10, exponent);

            if (round)
            {
                if (logary < 1.5)
                    multiplier = 1.0;
                else if (logary < 3.0)
                    multiplier = 2.0;
                else if (logary < 7.0)
                    multiplier = 5.0;
                else
                    multiplier = 10.0;
            }
            else if (logary <= 1.0)
                multiplier = 1.0;
            else if (logary <= 2.0)
                multiplier = 2.0;
            else if (logary <= 5.0)
                multiplier = 5.0;
            else
                multiplier = 10.0;

            return multiplier * Math.Pow(10, exponent);
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            // The axis runs the full height at the horizontal centre.
            double axisX = ActualWidth / 2, axisTop = 0, axisBottom = ActualHeight;
            drawingContext.DrawLine(AxisPen, new Point(axisX, axisTop), new Point(axisX, axisBottom));

            ComputeTickRange();

            double tickElementWidth = 12;
            // Each tick is 12 wide and starts 9 left of the axis, so 3 of it crosses to the right.
            double tickWidth = tickElementWidth / 4, tickLineWidth = axisX - tickElementWidth + tickWidth;
            // Each tick is computed from its index and rounded to the step's decimal places, so
            // no error accumulates and labels stay short.
            double tickCount = Math.Round((tickMaximum - tickMinimum) / tickStep);
            // Decimal places of the step, clamped to 0..15, the range Math.Round accepts; a step
            // of 0.05 gives 2 and a step of 10 gives 0.
            int tickDecimals = Math.Max(0, Math.Min(15, (int)-Math.Floor(Math.Log10(tickStep))));
            for (int tickIndex = 0; tickIndex <= tickCount; tickIndex++)
            {
                double tickValue = Math.Round(tickMinimum + tickIndex * tickStep, tickDecimals);
                // Maps a value linearly so that ScaleStart lands at the top and ScaleEnd at the
                // bottom; with 900 to 800 over 480 px, 850 lands at 240. Ticks on widened bounds
                // beyond the scale values fall outside the control.
                double tickY = axisTop + (tickValue - ScaleStart) * ActualHeight / (ScaleEnd - ScaleStart);
                drawingContext.DrawLine(TickPen, new Point(tickLineWidth, tickY), new Point(tickLineWidth + tickElementWidth, tickY));
                double pixelsPerDip = VisualTreeHelper.GetDpi(this).PixelsPerDip;
                var formattedText = new FormattedText(tickValue.ToString(),
                                                      System.Globalization.CultureInfo.CurrentUICulture,
                                                      FlowDirection.LeftToRight,
                                                      TickTypeFace,
                                                      10.0,
                                                      new SolidColorBrush(Colors.White),
                                                      null,
                                                      pixelsPerDip);

                double textOffsetTop = tickY;
                // A label sits above its tick when there is room and below it otherwise, so labels
                // at the top edge stay visible.
                if (tickY >= (axisTop + formattedText.Height))
                    textOffsetTop -= formattedText.Height;

                drawingContext.DrawText(formattedText, new Point(0, textOffsetTop));
            }

            base.OnRender(drawingContext);
        }
    }

    public class CalibrationStripViewModelImpl
    {
    }

}

namespace ColorGradientEditorAdapters
{
    internal class GradientColorProjector
    {
        /// <summary>
        /// Builds a new list by calling createFun with each colour stop's colour and offset, in the
        /// adapter's order; an adapter with no stops gives an empty list.
        /// </summary>
        public static IList<T> ProjectColorOffsets<T>(
            IColorGradientEditorAdapter adapter, Func<Color, double, T> createFun)
        {
            var result = new List<T>();

            foreach (var colorOffset in adapter.Colors)
            {
                result.Add(createFun(colorOffset.Color, colorOffset.Offset));
            }
            return result;
        }
        /// <summary>
        /// Returns the adapter's ScaleRange as it is.
        /// </summary>
        public static Range GetScaleRange(IColorGradientEditorAdapter adapter)
        {
            return adapter.ScaleRange;
        }
    }
}
