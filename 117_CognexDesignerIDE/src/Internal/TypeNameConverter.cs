using System;
using System.Globalization;
using System.Windows.Data;
using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.IDE.Internal
{
    /// <summary>
    /// Converts a <see cref="Type"/> to the name C# writes for it (List&lt;Int32&gt;, Int32[]);
    /// anything that is not a type gives null.
    /// </summary>
    public class TypeNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var type = value as Type;
            return type == null ? null : TypeHelper.GetFriendlyName(type);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
