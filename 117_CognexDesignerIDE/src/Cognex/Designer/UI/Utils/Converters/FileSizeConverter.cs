using System;
using System.Globalization;
using System.Windows.Data;

namespace Cognex.Designer.UI.Utils.Converters
{
    /// <summary>
    /// Shows a size in bytes in the largest unit of 1024 that it reaches, with up to two decimals: 1536 gives "1.5 KB",
    /// 1023 gives "1023 B" (the units and format of part 081's drive sizes). Part 050's file views show file sizes with it.
    /// </summary>
    public class FileSizeConverter : IValueConverter
    {
        private static readonly string[] Units = { "B", "KB", "MB", "GB", "TB" };

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return string.Empty;
            double size = System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
            int unit = 0;
            while (unit < Units.Length - 1 && size >= 1024)
            {
                size /= 1024;
                unit++;
            }
            return size.ToString("0.##", culture ?? CultureInfo.CurrentCulture) + " " + Units[unit];
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
