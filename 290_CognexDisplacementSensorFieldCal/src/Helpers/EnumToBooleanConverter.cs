/*
 * Converts between an enum value and a bool that is true when the value equals the member named by
 * ConverterParameter.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Cognex.DisplacementSensorFieldCalibrator.Helpers
{
    public class EnumToBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string parameterString = parameter as string;

            if (parameterString == null)
            {
                return DependencyProperty.UnsetValue;
            }

            if (!Enum.IsDefined(value.GetType(), value))
            {
                return DependencyProperty.UnsetValue;
            }
         
            // For a bound value Fast, the parameter "Fast" yields true and "Slow" yields false; an
            // unknown name throws ArgumentException.
            return Enum.Parse(value.GetType(), parameterString).Equals(value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string parameterString = parameter as string;

            // Returning UnsetValue for false leaves the source unchanged, so only a control that
            // is turned on writes its member back.
            if (parameterString == null || value.Equals(false))
            {
                return DependencyProperty.UnsetValue;
            }

            return Enum.Parse(targetType, parameterString);
        }
    }
}
