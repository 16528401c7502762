/*
 * Same 200-tick piecewise exposure scale as the plain double version, but the source side is a
 * MinMaxDoubleProperty. Forward conversion reads only the Value of that property; backward
 * conversion builds a new property from the tick value, so any minimum or maximum the source had
 * is not carried back through this converter.
 */
namespace Cognex.VisionPro.WpfControls.DSCameraSetup.Implementation.Internal {
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Ink;
    using System.Windows.Shell;

    using Cognex.VisionPro.WpfControls.Common.Implementation.Internal;
    
    [ValueConversion(typeof(MinMaxDoubleProperty), typeof(double))]
    public class ExposureFormulaConverterMinMax : StrongTypedConverterBase<MinMaxDoubleProperty, double>
    {
        const int TICK_COUNT = 200;

        protected override double ConvertValue(MinMaxDoubleProperty value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only Value feeds the scale; e.g. a Value of 0.05 becomes 0.2 as in the double
            // converter, whatever the other parts of the property hold.
            double v = value.Value;
            if (v <= 0.03)
            {
                // Segment steps per tick are 0.001, 0.002, 0.005, 0.01 and 0.1, with boundaries at
                // ticks 30, 55, 79, 109 and 124; e.g. 0.3 gives (79 + 0.1 / 0.01) / 200 = 0.445.
                return v / 0.001 / TICK_COUNT;
            }
            else if (v <= 0.08)
            {
                return (30 + (v - 0.03) / 0.002) / TICK_COUNT;
            }
            else if (v <= 0.2)
            {
                return (55 + (v - 0.08) / 0.005) / TICK_COUNT;
            }
            else if (v <= 0.5)
            {
                return (79 + (v - 0.2) / 0.01) / TICK_COUNT;
            }
            else if (v <= 2)
            {
                return (109 + (v - 0.5) / 0.1) / TICK_COUNT;
            }
            else
            {
                // Above 2 each tick multiplies the value by 1.08521, so the tick count is a
                // logarithm; nothing caps the forward result, so values above about 1000 exceed 1.
                return (124 + Math.Log(v / 2) / Math.Log(1.08521)) / TICK_COUNT;
            }
        }

        protected override MinMaxDoubleProperty ConvertValueBack(double value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The fraction is rounded to a whole tick, halves to even, and capped at 200 but not
            // at 0; e.g. 0.445 gives tick 89, which the fourth segment maps to 0.2 + 10 * 0.01 =
            // 0.3.
            int t = (int)Math.Min(Math.Round(value * TICK_COUNT), TICK_COUNT);
            double v = 0;
            if (t <= 30)
            {
                v = 0.001 * t;
            }
            else if (t <= 55)
            {
                v = 0.03 + (t - 30) * 0.002;
            }
            else if (t <= 79)
            {
                v = 0.08 + (t - 55) * 0.005;
            }
            else if (t <= 109)
            {
                v = 0.2 + (t - 79) * 0.01;
            }
            else if (t <= 124)
            {
                v = 0.5 + (t - 109) * 0.1;
            }
            else
            {
                // Beyond tick 124 the value grows geometrically; at tick 200 it would be about
                // 1000.4, so Math.Min holds it to 1000.
                v = Math.Min(2 * Math.Pow(1.08521, t - 124), 1000);
            }

            // The same number goes into all three constructor arguments, so the returned property
            // carries nothing from the original beyond this value.
            return new MinMaxDoubleProperty(v, v, v);
        }
    }
}
