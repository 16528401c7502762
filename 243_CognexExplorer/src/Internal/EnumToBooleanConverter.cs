namespace Cognex.Explorer.Internal
{
	using System;
	using System.Globalization;
	using System.Windows.Data;
	using Cognex.Explorer.ViewModels.Network;

	/// <summary>
	/// This is a XAML-Bindable converter that is used to bind <see cref="bool" /> properties to <see cref="Enum"/> values.
	/// </summary> 
	[ValueConversion(typeof(NetworkAdapterSettingType), typeof(bool))]
	public class EnumToBooleanConverter : IValueConverter
	{
		/// <summary>
		/// This method converts from an enum to a boolean.
		/// </summary>
		/// <param name="value">The object to convert.</param>
		/// <param name="targetType">The type of the binding destination.</param>
		/// <param name="parameter">The converter parameter.</param>
		/// <param name="culture">The current culture information.</param>
		/// <returns>The object converted to a boolean.</returns>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null || parameter == null)
			{
				return false;
			}

			// The comparison is done on names, ignoring case, so the parameter can be a plain
			// string from XAML or an enum value.
			var enumStringValue = value.ToString();
			var parameterString = parameter.ToString();

			return enumStringValue.Equals(parameterString, StringComparison.InvariantCultureIgnoreCase);
		}

		/// <summary>
		/// This method converts from a boolean to an enum value.
		/// </summary>
		/// <param name="value">The object to convert.</param>
		/// <param name="targetType">The type of the binding destination.</param>
		/// <param name="parameter">The converter parameter.</param>
		/// <param name="culture">The current culture information.</param>
		/// <returns>The object converted to an enum value.</returns>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// A null value or parameter returns null. Callers must treat null
			// as "no change" and not as an enum value. False returns Binding.DoNothing.
			if (value == null || parameter == null)
			{
				return null;
			}

			// This cast throws if the value is not a bool.
			var boolValue = (bool)value;
			var parameterString = parameter.ToString();

			// Enum.Parse throws if the parameter does not name a member of targetType.
			return boolValue ? Enum.Parse(targetType, parameterString) : Binding.DoNothing;
		}
	}
}
