/*
 * Combines a ghost-mode flag with a second boolean into a Visibility, so ghost mode hides the
 * element whatever the other value is. The mapping is one-way.
 */
using System;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Cognex.VisionPro.WpfControls.TrevistaSetup.Implementation.Internal
{
	internal class GhostModeAndBoolToVisibilityConverter : IMultiValueConverter
    {
		public Visibility TrueValue { get; set; }
		public Visibility FalseValue { get; set; }

		public GhostModeAndBoolToVisibilityConverter()
        {
			// these are the defaults
			FalseValue = Visibility.Collapsed;
			TrueValue = Visibility.Visible;
		}

		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
			// Expects exactly two bound values, ghost mode first. Any other count, or any non-bool
			// value, gives Collapsed.
			if (values.Length == 2)
            {
				if (values[0] is bool && values[1] is bool)
				{
					bool ghostMode = (bool) values[0];
					bool valueToConvert = (bool)values[1];

					// Ghost mode overrides both TrueValue and FalseValue.
					if (ghostMode)
					{
						return Visibility.Collapsed;
					}

					return valueToConvert ? TrueValue : FalseValue;
				}
			}

			return Visibility.Collapsed;
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
			throw new NotImplementedException();
		}
	}
}
