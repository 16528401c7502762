/*
 * Two WPF converters for editor dropdowns. The multi-value converter returns true only when it
 * gets a ComboBox and a RestrictedRedToolParametersViewModel, supervised modes are not allowed,
 * and the combo holds exactly the single available training mode. The single-value converter binds
 * the passed element's parent Visibility to that element's own Visibility, and returns Collapsed
 * in every case.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows;
using System.Windows.Data;
using System.Diagnostics.Contracts;
using System.Windows.Controls;
using static ToolParameters.ToolParametersFactory;

namespace Cognex.Designer.Spreadsheet.ViDi.Editor.EditorRestrictions
{
    public class IsComboboxARestrictedUnsupervisedDropdownConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Anything other than exactly two bound values, or values of the wrong types, yields
            // false instead of throwing.
            if (values.Length != 2)
            {
                return false;
            }
            var toolParamombobox = values[0] as ComboBox;
            var restrictedInputParameters = values[1] as RestrictedRedToolParametersViewModel;
            if (toolParamombobox == null || restrictedInputParameters == null)
            {
                return false;
            }

            if (restrictedInputParameters.IsSupervisedAllowed)
            {
                return false;
            }

            var supervisedComboBoxItems = toolParamombobox.ItemsSource as Dictionary<string, string>;
            // SequenceEqual compares key/value pairs in enumeration order, so with one item
            // {"A":"B"} the result is true only if AvailableTrainingModes enumerates exactly that
            // one pair.
            if (supervisedComboBoxItems != null && supervisedComboBoxItems.Count == 1 && supervisedComboBoxItems.SequenceEqual(restrictedInputParameters.AvailableTrainingModes))
                return true;
            return false;
            
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    public class TieComboBoxParentsVisibilityToComboBoxConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var child = value as FrameworkElement;
            FrameworkElement parent = child?.Parent as FrameworkElement;
            if (parent == null)
                return System.Windows.Visibility.Collapsed;

            // The binding is set only the first time, so repeated conversions keep the existing
            // link rather than rebinding the parent on every update.
            if (parent.GetBindingExpression(System.Windows.UIElement.VisibilityProperty) == null)
            {
                parent.SetBinding(System.Windows.UIElement.VisibilityProperty,
                new System.Windows.Data.Binding("Visibility") { Source = child });
            }

            // Whether or not the binding was just created, the converter's own target always
            // receives Collapsed.
            return System.Windows.Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
