/*
 * Flattens multi-line strings for one-line display, chosen by a StringFlatMode converter
 * parameter; non-string values pass through unchanged.
 */
namespace Cognex.Designer.IDE.Internal.Converters
{
	using System;
	using System.Globalization;
	using System.Linq;
	using System.Windows.Data;

	public class ToFlatStringConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (!(value is string strValue))
			{
				return value;
			}
			// Ellipse is used when the parameter is missing or not a StringFlatMode.
			StringFlatMode desiredMode = StringFlatMode.Ellipse;
			if (parameter is StringFlatMode)
			{
				desiredMode = (StringFlatMode)parameter;
			}
			if (desiredMode == StringFlatMode.Combine)
			{
				return strValue.Replace(Environment.NewLine, " ");
			}
			if (desiredMode != StringFlatMode.Ellipse)
			{
				// Any mode other than Combine or Ellipse produces null.
				return null;
			}
			// Empty lines are dropped, so with a newline between each part, "a", "", "b" splits to
			// ["a","b"] and returns "a...".
			string[] lines = strValue.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
			int lineCount = lines.Count<string>();
			if (lineCount == 1)
			{
				return lines[0];
			}
			else if (lineCount > 1)
			{
				return lines[0] + "...";
			}
			// Reached only when every line was empty, for example an empty string or one made only
			// of newlines.
			return null;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
