/*
 * Registers two attached boolean properties on ContentStateBehavior, ShowContent defaulting to
 * true and HasError defaulting to false. Each has the static Get/Set pair that XAML uses to read
 * and write it on any DependencyObject.
 */
namespace ControlStateProperties
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;

    /// <summary>
    /// Attached properties that mark whether an element shows its content
    /// and whether it is in an error state.
    /// </summary>
    internal class ContentStateBehavior
    {
        /// <summary>
        /// Defaults to true, so an element that never sets it counts as showing its content.
        /// </summary>
        public static readonly DependencyProperty ShowContentProperty =
            DependencyProperty.RegisterAttached("ShowContent", typeof(bool), typeof(ContentStateBehavior), new PropertyMetadata(true));

        // Attached Properties
        public static bool GetShowContent(DependencyObject obj)
        {
            // The unboxing cast holds because the property is registered with type bool.
            return (bool)obj.GetValue(ShowContentProperty);
        }

        public static void SetShowContent(DependencyObject obj, bool value)
        {
            obj.SetValue(ShowContentProperty, value);
        }

        /// <summary>
        /// Defaults to false, so an element is in error only after something sets it.
        /// </summary>
        public static readonly DependencyProperty HasErrorProperty =
            DependencyProperty.RegisterAttached("HasError", typeof(bool), typeof(ContentStateBehavior), new PropertyMetadata(false));

        public static bool GetHasError(DependencyObject obj)
        {
            return (bool)obj.GetValue(HasErrorProperty);
        }

        public static void SetHasError(DependencyObject obj, bool value)
        {
            obj.SetValue(HasErrorProperty, value);
        }
    }
}
