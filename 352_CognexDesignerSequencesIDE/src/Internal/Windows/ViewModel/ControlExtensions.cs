/*
 * Defines an attached WPF property, CustomSelectedItems, that any element can carry, with the
 * static Set and Get accessor pair that XAML attached-property syntax resolves by name.
 */
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.Sequences.IDE.Internal.Windows.ViewModel
{
    public class ControlExtensions
    {
        /// <summary>
        /// Typed as object with a null default, and it binds two-way by default, so bindings
        /// without an explicit Mode also write changes back to their source.
        /// </summary>
        public static readonly DependencyProperty CustomSelectedItemsProperty =
          DependencyProperty.RegisterAttached("CustomSelectedItems",
                                              typeof(object),
                                              typeof(ControlExtensions),
                                              new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static void SetCustomSelectedItems(DependencyObject obj, object value)
        {
            obj.SetValue(CustomSelectedItemsProperty, value);
        }
        public static object GetCustomSelectedItems(DependencyObject obj)
        {
            return obj.GetValue(CustomSelectedItemsProperty);
        }
    }
}
