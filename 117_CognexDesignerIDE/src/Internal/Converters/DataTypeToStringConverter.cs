/*
 * Turns a data type, given as a Type or a type-name string, into display text for WPF bindings,
 * using the resolver's short name when one exists. Only the forward direction yields a value:
 * ConvertBack returns null.
 */
namespace Cognex.Designer.IDE.Internal.Converters
{
    using Cognex.Designer.Core.ObjectModel.Internal;
    using System;
    using System.Windows.Data;

    internal class DataTypeToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return "";
            }
            // Strings go through the resolver by name; a name it can't resolve is shown as its
            // original text.
            Type sourceType = value is Type ? ((Type) value) : SystemTypeResolver.TypeFromName(value.ToString());
            if (sourceType == null)
            {
                return value.ToString();
            }
            // Types without a short name fall back to Type.Name, which drops the namespace.
            if (!SystemTypeResolver.HasShortName(sourceType))
            {
                return sourceType.Name;
            }
            return SystemTypeResolver.TypeToName(sourceType);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
