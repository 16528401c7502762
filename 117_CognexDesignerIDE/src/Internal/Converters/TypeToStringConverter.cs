/*
 * Turns a Type, or a string naming one, into display text, preferring SystemTypeResolver's short
 * name and otherwise TypeHelper's friendly name.
 */
namespace Cognex.Designer.IDE.Internal.Converters
{
	using System;
	using System.Globalization;
	using System.Windows.Data;
	using Cognex.Designer.Core.Internal;
	using Cognex.Designer.Core.ObjectModel.Internal;

	[ValueConversion(typeof(Type), typeof(string))]
	public class TypeToStringConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null)
			{
				return "";
			}
			Type inputTypeValue = value as Type;
			if (inputTypeValue == null)
			{
				// Non-Type values are read as type names, so strings are normalised through the
				// same naming.
				Type type = SystemTypeResolver.TypeFromName(value.ToString());
				if (type == null)
				{
					// Text that does not resolve to a type is shown as given.
					return value.ToString();
				}
				return Convert(type);
			}

			return Convert(inputTypeValue);
		}

		public static string Convert(Type valueType)
		{
			if (SystemTypeResolver.HasShortName(valueType))
			{
				return SystemTypeResolver.TypeToName(valueType);
			}
			return TypeHelper.GetFriendlyName(valueType);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// The reverse direction always gives null.
			return null;
		}
	}
}
