namespace Cognex.VisionProUI.MiroDor.OCR.Controls;

using System;
using System.Globalization;
using System.Windows.Data;

/// <summary>
/// Converter class that decides whether the tooltip for ClassNameListStateColumns is shown, based on <see cref="InvalidClass"/>.
/// </summary>
public class ClassNameListStateTooltipVisibilityConverter : IValueConverter
{
    /// <summary>
    /// Returns a bool, so the binding needs a bool-to-visibility step or a bool target; any value
    /// that is not an InvalidClass hides the tooltip.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is InvalidClass invalidClass)
        {
            return invalidClass != InvalidClass.Valid;
        }

        return false;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // One-way only; the tooltip state is never written back.
        throw new NotSupportedException();
    }
}
