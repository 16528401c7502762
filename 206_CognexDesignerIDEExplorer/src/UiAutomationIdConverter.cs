using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace Cognex.Designer.IDE.Explorer
{
    /// <summary>
    /// Turns a text (a header, a name) into a UI automation id: only its letters, digits and
    /// underscores are kept.
    /// </summary>
    public class UiAutomationIdConverter : IValueConverter
    {
        public static UiAutomationIdConverter GetInstance { get; } = new UiAutomationIdConverter();

        public static string RemoveSpecialCharacters(string text)
        {
            return text == null ? null : new string(text.Where(c => char.IsLetterOrDigit(c) || c == '_').ToArray());
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return RemoveSpecialCharacters(value?.ToString());
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
