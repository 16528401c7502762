using System;
using System.Collections.Generic;
using System.Windows.Data;
using System.Windows.Markup;

namespace Cognex.VisionProUI.LineMax.Implementation.Internal
{
    /// <summary>Applies a sequence of <see cref="IArithmeticOperation"/>s as converters.</summary>
    [ContentProperty("Operations")]
    public class ArithmeticValueConverter : IValueConverter
    {
        /// <summary>The collection of <see cref="IArithmeticOperation"/>s to be applied in
        /// sequence.</summary>
        private List<IArithmeticOperation> _operations = new List<IArithmeticOperation>();

        /// <summary>Gets the collection of <see cref="IArithmeticOperation"/>s to be applied in
        /// sequence.</summary>
        public List<IArithmeticOperation> Operations
        {
            get
            {
                // This is the live list that XAML fills through the ContentProperty. Items added
                // later also apply to later conversions.
                return _operations;
            }
        }

        /// <summary>Converts a value.</summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value.  If the method returns null, the valid null value is used.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Operations run in list order, each taking the previous result. With an empty list
            // the input passes straight through to the type conversion below.
            foreach (var operation in _operations)
            {
                value = operation.Operate(value);
            }

            // A result already of the target type, or any value when the target is object, is
            // returned as is. Otherwise Convert.ChangeType is used, so a long 5 bound to a double
            // becomes 5.0.
            return value == null || targetType.IsAssignableFrom(value.GetType()) ?
                value :
                System.Convert.ChangeType(value, targetType);
        }

        /// <summary>Converts a value.</summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value.If the method returns null, the valid null value is used.
        /// </returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
