/*
 * Turns a DiagnosticState into Visible when it equals any of the state names listed in the
 * converter parameter, and into Collapsed in every other case. The conversion is one-way, so
 * ConvertBack throws.
 */
using System;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Cognex.VisionPro.WpfControls.TrevistaSetup.ViewModels;

namespace Cognex.VisionPro.WpfControls.TrevistaSetup.Converters
{
    public class DiagnosticStateToVisibilityConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string valueToConvert = value != null ? value.ToString() : null;
            // The parameter is a pipe-separated list of state names, e.g. "Started|Instruction",
            // and empty entries are dropped.
            string selector = parameter != null ? parameter.ToString() : null;

            if (string.IsNullOrWhiteSpace(valueToConvert) || string.IsNullOrWhiteSpace(selector))
                return Visibility.Collapsed;

            DiagnosticState currentState;
            if (Enum.TryParse(valueToConvert, true, out currentState) == false)
                return Visibility.Collapsed;

            string[] values = selector.Split(new[] {'|'}, StringSplitOptions.RemoveEmptyEntries);

            // A string that parses as a state is still rejected here, so only a real
            // DiagnosticState value can become Visible.
            if (value is DiagnosticState == false)
                return Visibility.Collapsed;

            bool isSelected = false;
            foreach (string state in values)
            {
                DiagnosticState sel;
                // One unknown name collapses the result even if another name matched; e.g.
                // Instruction with "Instruction|Foo" gives Collapsed.
                if (Enum.TryParse(state, true, out sel) == false)
                    return Visibility.Collapsed;
                isSelected |= (currentState == sel);
            }

			return isSelected ? Visibility.Visible : Visibility.Collapsed;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
			throw new NotImplementedException();
		}
	}
}
