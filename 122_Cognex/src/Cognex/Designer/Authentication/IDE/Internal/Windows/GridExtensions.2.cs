/*
 * Attached properties let a DataGrid report whether any of its generated row containers has a
 * validation error. Setting IsValidationAttached to true hooks selection-change and lost-focus
 * handlers that rescan the rows and store the result in IsValid, and setting it false unhooks
 * them. IsValid defaults to true and only changes when one of those events fires.
 */
namespace Cognex.Designer.Authentication.IDE.Internal.Windows
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    public abstract class GridExtensions
    {
        public static readonly DependencyProperty IsValidationAttachedProperty =
            DependencyProperty.RegisterAttached(
                "IsValidationAttached",
                typeof(bool),
                typeof(GridExtensions),
                new FrameworkPropertyMetadata(OnIsValidationAttachedChanged));

        public static readonly DependencyProperty IsValidProperty =
            DependencyProperty.RegisterAttached(
                "IsValid",
                typeof(bool),
                typeof(GridExtensions),
                new UIPropertyMetadata(true));


        public static void OnIsValidationAttachedChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            // Targets other than a DataGrid are ignored, so attaching the property elsewhere has
            // no effect.
            if (obj is DataGrid dataGrid)
            {
                if (e.NewValue != e.OldValue)
                {
                    if (Convert.ToBoolean(e.NewValue))
                    {
                        dataGrid.SelectionChanged += UpdateIsValidProperty;
                        dataGrid.LostFocus += UpdateIsValidProperty;
                    }
                    else
                    {
                        dataGrid.SelectionChanged -= UpdateIsValidProperty;
                        dataGrid.LostFocus -= UpdateIsValidProperty;
                    }
                }
            }
        }

        public static bool GetIsValid(DataGrid obj, bool value)
        {
            return Convert.ToBoolean(obj.GetValue(IsValidProperty));
        }

        public static bool GetIsValidationAttached(DataGrid obj, bool value)
        {
            return Convert.ToBoolean(obj.GetValue(IsValidationAttachedProperty));
        }

        public static void SetIsValidationAttached(DataGrid obj, bool value)
        {
            obj.SetValue(IsValidationAttachedProperty, value);
        }

        private static void UpdateIsValidProperty(object sender, EventArgs args)
        {
            // The cast holds because this handler is only subscribed on DataGrid instances.
            DataGrid dataGrid = (DataGrid)sender;
            for (int i = 0; i < dataGrid.Items.Count; i++)
            {
                // Rows without a generated container, such as virtualized rows off screen, return
                // null and are skipped, so their errors never affect IsValid.
                DependencyObject dependencyObject = dataGrid.ItemContainerGenerator.ContainerFromIndex(i);
                if (dependencyObject == null)
                {
                    continue;
                }

                // The first row with an error ends the scan; with five rows and an error in row 2,
                // rows 3 and 4 are never checked.
                if (Validation.GetHasError(dependencyObject))
                {
                    SetIsValid(dataGrid, false);
                    return;
                }
            }

            // Reached when no generated row has an error, including an empty grid.
            SetIsValid(dataGrid, true);
        }

        private static void SetIsValid(DataGrid dataGrid, bool isValid)
        {
            dataGrid.SetValue(IsValidProperty, isValid);
        }
    }
}
