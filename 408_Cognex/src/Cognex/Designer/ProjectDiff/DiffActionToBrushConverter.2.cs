/*
 * Maps each ReflectionRecordDiffAction to a solid brush for WPF bindings and maps such a brush
 * back to an action, so diff results can be shown by color.
 */
namespace Cognex.Designer.ProjectDiff;

using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;


using System.ComponentModel;
using System.Runtime.CompilerServices;
using Cognex.Diff.UI;




using ReflectionRecordDiffAction = Cognex.Diff.UI.ReflectionRecord.ReflectionRecordDiffAction;


[ValueConversion(typeof(ReflectionRecordDiffAction), typeof(Brush))]
public class DiffActionToBrushConverter : IValueConverter
{
    /// <summary>
    /// Returns a new SolidColorBrush on every call, and any value that is not a
    /// ReflectionRecordDiffAction, null included, gets gray.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter,
        System.Globalization.CultureInfo culture)
    {
        if (value is ReflectionRecordDiffAction action)
        {
            // NoChange, ClassChanged and any unlisted action all get gray, so only ValueChanged,
            // Equal and Unequal get a color of their own.
            switch (action)
            {
                case ReflectionRecordDiffAction.NoChange:
                  return new SolidColorBrush(Colors.Gray);
                case ReflectionRecordDiffAction.ValueChanged:
                  return new SolidColorBrush(Colors.LightGoldenrodYellow);
                case ReflectionRecordDiffAction.Equal:
                  return new SolidColorBrush(Colors.LightGreen);
                case ReflectionRecordDiffAction.ClassChanged:
                  return new SolidColorBrush(Colors.Gray);
                case ReflectionRecordDiffAction.Unequal:
                  return new SolidColorBrush(Colors.OrangeRed);
                default:
                  return new SolidColorBrush(Colors.Gray);
            }
        }
        return new SolidColorBrush(Colors.Gray); // Default color
    }

    /// <summary>
    /// Only the brush color is compared, so a gray brush always gives NoChange even when it came
    /// from ClassChanged; any other color, or a value that is not a SolidColorBrush, also falls
    /// back to NoChange.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter,
        System.Globalization.CultureInfo culture)
    {
        if (value is SolidColorBrush brush)
        {
            if (brush.Color == Colors.LightGreen)
              return ReflectionRecordDiffAction.Equal;
            if (brush.Color == Colors.OrangeRed)
              return ReflectionRecordDiffAction.Unequal;
            if (brush.Color == Colors.LightGoldenrodYellow)
              return ReflectionRecordDiffAction.ValueChanged;
            if (brush.Color == Colors.Gray)
              return ReflectionRecordDiffAction.NoChange;
        }
        return ReflectionRecordDiffAction.NoChange; // Default behavior
    }
}
