/*
 * Returns the first bound value that is neither null nor an empty string, or null when there is
 * none; converting back is not supported.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace Cognex.Launcher.Controls.Wpf.Converters
{
	public class FirstNonEmptyValueMultiConverter : BaseMarkupExtension<FirstNonEmptyValueMultiConverter>, IMultiValueConverter
	{
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
			=> values.FirstOrDefault(v => v != null && !"".Equals(v));

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
			=> null;
	}
}
