/*
 * A grid column that a Visible flag can hide: while Visible is false, coercion forces Width and
 * MinWidth to zero, and once it turns true again the values the column was given take effect
 * again. The static constructor attaches the coerce callbacks to this type's Width and MinWidth
 * metadata. Each change of Visible re-runs both coercions.
 */
namespace Cognex.Designer.Devices.IO.IDE.Helpers
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    public class ColumnDefinitionExtended : ColumnDefinition
    {
        public static DependencyProperty VisibleProperty =
            DependencyProperty.Register("Visible", typeof(Boolean), typeof(ColumnDefinitionExtended),
            new PropertyMetadata(true, OnVisibleChanged));

        /// <summary>
        /// The overridden metadata also sets this type's defaults: one star for Width and 0 for
        /// MinWidth.
        /// </summary>
        static ColumnDefinitionExtended()
        {
            //These 2 lines are "standard practice" to ensure that our coerce callbacks always get called.
            WidthProperty.OverrideMetadata(typeof(ColumnDefinitionExtended),
                         new FrameworkPropertyMetadata(new GridLength(1, GridUnitType.Star), null, CoerceWidth));
            MinWidthProperty.OverrideMetadata(typeof(ColumnDefinitionExtended),
                         new FrameworkPropertyMetadata((Double)0, null, CoerceMinWidth));
        }

        public Boolean Visible
        {
            get { return (Boolean)GetValue(VisibleProperty); }
            set { SetValue(VisibleProperty, value); }
        }

        public static void SetVisible(DependencyObject obj, bool nVisible)
        {
            obj.SetValue(VisibleProperty, nVisible);
        }

        public static bool GetVisible(DependencyObject obj)
        {
            return (bool)obj.GetValue(VisibleProperty);
        }

        /// <summary>
        /// Re-running both coercions makes the new Visible value apply at once, rather than only at
        /// the next Width or MinWidth assignment.
        /// </summary>
        private static void OnVisibleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.CoerceValue(ColumnDefinition.WidthProperty);
            d.CoerceValue(ColumnDefinition.MinWidthProperty);
        }

        private static Object CoerceWidth(DependencyObject d, Object value)
        {
            // Example: with Width set to 2* and Visible false, the column is 0 wide; setting
            // Visible back to true returns 2*.
            return ((ColumnDefinitionExtended)d).Visible ? value : new GridLength(0);
        }

        private static Object CoerceMinWidth(DependencyObject d, Object value)
        {
            // MinWidth must drop to 0 too, or a nonzero minimum would keep the hidden column open.
            return ((ColumnDefinitionExtended)d).Visible ? value : (Double)0;
        }
    }
}
