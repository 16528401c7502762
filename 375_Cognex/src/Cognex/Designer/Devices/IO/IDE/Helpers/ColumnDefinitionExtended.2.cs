/*
 * Adds a Visible flag to a WPF grid column that hides the column by coercing Width and MinWidth to
 * zero. The static constructor attaches coercion callbacks to the inherited Width and MinWidth
 * properties and makes the default width one star. Changing Visible re-runs both coercions.
 */
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.Devices.IO.IDE.Helpers
{
    public class ColumnDefinitionExtended : ColumnDefinition
    {
        /// <summary>
        /// Defaults to true, so a column is shown until Visible is set to false.
        /// </summary>
        public static DependencyProperty VisibleProperty = DependencyProperty.Register("Visible",
        typeof(bool), typeof(ColumnDefinitionExtended), new PropertyMetadata(true,
        new PropertyChangedCallback(OnVisibleChanged)));

        static ColumnDefinitionExtended()
        {
            WidthProperty.OverrideMetadata(typeof(ColumnDefinitionExtended),
            new FrameworkPropertyMetadata(new GridLength(1, GridUnitType.Star), null,
            new CoerceValueCallback(CoerceWidth)));

            MinWidthProperty.OverrideMetadata(typeof(ColumnDefinitionExtended),
            new FrameworkPropertyMetadata(0.0, null, new CoerceValueCallback(CoerceMinWidth)));
        }

        public bool Visible
        {
            get
            {
                return (bool)GetValue(VisibleProperty);
            }
            set
            {
                SetValue(VisibleProperty, value);
            }
        }

        public static void SetVisible(DependencyObject obj, bool nVisible)
        {
            obj.SetValue(VisibleProperty, nVisible);
        }

        public static bool GetVisible(DependencyObject obj)
        {
            return (bool)obj.GetValue(VisibleProperty);
        }

        private static void OnVisibleChanged(DependencyObject column, DependencyPropertyChangedEventArgs e)
        {
            // Coercion leaves the base values untouched, so when Visible turns true again,
            // re-running it restores the width and minimum width set before hiding.
            column.CoerceValue(WidthProperty);
            column.CoerceValue(MinWidthProperty);
        }

        private static object CoerceWidth(DependencyObject column, object baseValue)
        {
            if (!((ColumnDefinitionExtended)column).Visible)
                return new GridLength(0);
            return baseValue;
        }

        private static object CoerceMinWidth(DependencyObject column, object baseValue)
        {
            if (!((ColumnDefinitionExtended)column).Visible)
                return 0.0;
            return baseValue;
        }
    }
}
