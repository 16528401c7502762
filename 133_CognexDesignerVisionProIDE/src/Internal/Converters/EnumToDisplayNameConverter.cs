using Cognex.Designer.Core;
using System;
using System.Globalization;
using System.Windows.Data;

namespace Cognex.Designer.VisionPro.IDE.Internal.Converters
{
    /// <summary>
    /// Shows an enum value's DisplayNameAttribute text and falls back to the member name when there
    /// is none.
    /// </summary>
    [ValueConversion(typeof(Enum), typeof(string))]
    public class EnumToDisplayNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null shows as empty text. Any other value that is not an enum throws at the cast.
            if (value == null)
                return string.Empty;

            return GetDisplayName((Enum)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("ConvertBack is not implemented for this converter");
        }

        private string GetDisplayName(Enum value)
        {
            DisplayNameAttribute[] attributes = (DisplayNameAttribute[])value.GetType().GetField(value.ToString())?.GetCustomAttributes(typeof(DisplayNameAttribute), false);

            // Only the first attribute is used. A value that matches no single member, such as a
            // combined flags value, has no field and falls back to its ToString text.
            if (attributes != null && attributes.Length > 0)
                return attributes[0].DisplayName;

            return value.ToString();
        }
    }
}
