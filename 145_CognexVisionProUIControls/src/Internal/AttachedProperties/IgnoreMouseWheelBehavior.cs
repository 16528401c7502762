namespace Cognex.VisionProUI.Controls.Internal.AttachedProperties
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;

    /// <summary>
    /// Ignores the mouse wheel on a control/container and sends it to parent control/window.
    /// </summary>
    public class IgnoreMouseWheelBehavior : DependencyObject
    {
        public static readonly DependencyProperty EnabledProperty =
            DependencyProperty.RegisterAttached(
                name: "Enabled",
                propertyType: typeof(bool),
                ownerType: typeof(IgnoreMouseWheelBehavior),
                defaultMetadata: new PropertyMetadata(defaultValue: false, propertyChangedCallback: EnabledPropertyChanged));

        private static void EnabledPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is not UIElement element)
            {
                return;
            }

            // The callback runs only on an actual change, so setting true again does not subscribe
            // twice.
            bool won = e.NewValue as bool? ?? false;
            if (won)
            {
                element.PreviewMouseWheel += AssociatedObject_PreviewMouseWheel;
            }
            else
            {
                element.PreviewMouseWheel -= AssociatedObject_PreviewMouseWheel;
            }
        }

        /// <summary>
        /// Marking the preview handled stops the original wheel event, which started at the element
        /// under the pointer. The copy starts at the parent of the element that carries the behaviour,
        /// so neither that element nor its descendants see the wheel while its ancestors still do.
        /// </summary>
        private static void AssociatedObject_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            e.Handled = true;
            var eventArg = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta)
            {
                RoutedEvent = UIElement.MouseWheelEvent,
                Source = sender
            };
            var parent = sender is DependencyObject current ? VisualTreeHelper.GetParent(current) as UIElement : null;
            parent?.RaiseEvent(eventArg);
        }

        [AttachedPropertyBrowsableForChildren(IncludeDescendants = false)]
        [AttachedPropertyBrowsableForType(typeof(UIElement))]
        public static bool GetEnabled(DependencyObject @object) => (bool)@object.GetValue(EnabledProperty);

        public static void SetEnabled(DependencyObject @object, bool value) => @object.SetValue(EnabledProperty, value);
    }
}
