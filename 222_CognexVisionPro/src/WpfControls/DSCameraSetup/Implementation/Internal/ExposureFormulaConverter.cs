/*
 * Maps an exposure value to a fraction in 0..1 for a 200-tick slider and back, using a piecewise
 * scale that gives small values fine steps and large values coarse ones. Below 2 the scale is
 * linear in five segments; above 2 each tick multiplies the value by 1.08521. Converting back
 * rounds to a whole tick, so a value can come back slightly different from the one sent out.
 */
namespace Cognex.VisionPro.WpfControls.DSCameraSetup.Implementation.Internal {
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Ink;
    using System.Windows.Shell;

    using Cognex.VisionPro.ImageProcessing;
    using Cognex.VisionPro.WpfControls.Common.Implementation.Internal;

    [ValueConversion(typeof(double), typeof(double))]
    public class ExposureFormulaConverter : StrongTypedConverterBase<double, double>
    {
        /// <summary>
        /// Number of slider ticks; the segment boundaries fall on ticks 30, 55, 79, 109 and 124,
        /// and tick 200 corresponds to about 1000.
        /// </summary>
        const int TICK_COUNT = 200;

        protected override double ConvertValue(double value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value <= 0.03)
            {
                // Segment steps per tick are 0.001, 0.002, 0.005, 0.01 and 0.1; e.g. 0.05 lies in
                // the second segment, giving (30 + 0.02 / 0.002) / 200 = 40 / 200 = 0.2.
                return value / 0.001 / TICK_COUNT;
            }
            else if (value <= 0.08)
            {
                return (30 + (value - 0.03) / 0.002) / TICK_COUNT;
            }
            else if (value <= 0.2)
            {
                return (55 + (value - 0.08) / 0.005) / TICK_COUNT;
            }
            else if (value <= 0.5)
            {
                return (79 + (value - 0.2) / 0.01) / TICK_COUNT;
            }
            else if (value <= 2)
            {
                return (109 + (value - 0.5) / 0.1) / TICK_COUNT;
            }
            else
            {
                // Above 2 the tick count grows with the logarithm; e.g. 4 gives 124 + ln 2 / ln
                // 1.08521, about 132.48 ticks, so 0.6624. Values above about 1000 give fractions
                // above 1, since nothing caps this side.
                return (124 + Math.Log(value / 2) / Math.Log(1.08521)) / TICK_COUNT;
            }
        }

        protected override double ConvertValueBack(double value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Math.Round rounds halves to even and only the top is capped at 200; a negative
            // fraction gives a negative t and so a negative value from the first segment. E.g.
            // 0.6624 rounds to tick 132.
            int t = (int)Math.Min(Math.Round(value * TICK_COUNT), TICK_COUNT);
            if (t <= 30)
            {
                return 0.001 * t;
            }
            else if (t <= 55)
            {
                return 0.03 + (t - 30) * 0.002;
            }
            else if (t <= 79)
            {
                return 0.08 + (t - 55) * 0.005;
            }
            else if (t <= 109)
            {
                return 0.2 + (t - 79) * 0.01;
            }
            else if (t <= 124)
            {
                return 0.5 + (t - 109) * 0.1;
            }
            else
            {
                // Tick 132 gives 2 * 1.08521^8, about 3.85, not 4, which shows the rounding loss;
                // at tick 200 the formula gives about 1000.4, which Math.Min caps at 1000.
                return Math.Min(2 * Math.Pow(1.08521, t - 124), 1000);
            }
        }
    }
}
