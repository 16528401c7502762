/*
 * Binds a boolean to a list SelectionMode, with true giving Multiple and false giving Single, and
 * maps those two modes back.
 */
using System;
using System.Windows.Controls;
using System.Windows.Data;

namespace Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.Converters
{
	[ValueConversion(typeof(bool), typeof(SelectionMode))]
	internal class BooleanToSelectionModeConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// Convert.ToBoolean turns null into false, so an unset value selects Single.
			if (System.Convert.ToBoolean(value))
			{
				return SelectionMode.Multiple;
			}
			return SelectionMode.Single;
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			if (value != null)
			{
				SelectionMode selectionMode = (SelectionMode)value;
				if (selectionMode == SelectionMode.Single)
				{
					return false;
				}
				if (selectionMode == SelectionMode.Multiple)
				{
					return true;
				}
			}
			// A null value, or any mode other than Single and Multiple, such as Extended, cannot
			// map back and throws.
			throw new InvalidOperationException(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(9022));
		}
	}
}
