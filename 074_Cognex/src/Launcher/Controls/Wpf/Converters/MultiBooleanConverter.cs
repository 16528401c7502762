/*
 * Combines several bound values into one boolean: for And every value must be true, for Or at
 * least one.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace Cognex.Launcher.Controls.Wpf.Converters
{
    public class MultiBooleanConverter : IMultiValueConverter
    {

        /// <summary>
        /// The property defaults to And, which is the enum's zero value.
        /// </summary>
        public BooleanOperation Operation
        {
            get;
            set;
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Values that are not IConvertible, null among them, are skipped. If no values remain,
            // And gives true and Or gives false. A string other than "True" or "False" makes
            // Convert.ToBoolean throw.
            return Operation == BooleanOperation.And ? values.OfType<IConvertible>().All(System.Convert.ToBoolean) : values.OfType<IConvertible>().Any(System.Convert.ToBoolean);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("Not possible.");
        }

        public enum BooleanOperation
        {
            And,
            Or
        }
    }
}
