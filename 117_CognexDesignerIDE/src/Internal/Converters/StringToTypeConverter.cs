/*
 * Converts between type-name strings and Type objects in both binding directions, delegating name
 * lookup and naming to SystemTypeResolver.
 */
namespace Cognex.Designer.IDE.Internal.Converters
{
	using Cognex.Designer.Core.ObjectModel.Internal;
	using System;
	using System.Globalization;
	using System.Windows.Data;

	[ValueConversion(typeof(string), typeof(Type))]
	public class StringToTypeConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			string inputStringValue = value as string;
			if (string.IsNullOrEmpty(inputStringValue))
			{
				// A null, empty or non-string source value yields typeof(void) rather than null,
				// so the target always receives a Type.
				return (typeof(void));
			}

			return SystemTypeResolver.TypeFromName(inputStringValue);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Any value that is not a Type, null included, maps back to an empty string.
			if (!(value is Type inputTypeValue))
			{
				return string.Empty;
			}

			return SystemTypeResolver.TypeToName(inputTypeValue);
		}
	}
}
