/*
 * Gives a TextBox an attached boolean property that selects all of its text whenever it gets
 * keyboard focus. When the property is true, a mouse click on an unfocused box only focuses it and
 * does not place the caret. Setting it to false removes the same two handlers. On anything other
 * than a TextBox the value is stored but does nothing. The mouse handler walks up the visual tree
 * from the clicked element, so clicks that land on parts inside the box's template still find the
 * box.
 */
namespace Cognex.VisionProUI.Controls.Internal.AttachedProperties
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;

    public class SelectAllFocusBehavior : DependencyObject
    {
        public static readonly DependencyProperty EnabledProperty =
            DependencyProperty.RegisterAttached(
                name: "Enabled",
                propertyType: typeof(bool),
                ownerType: typeof(SelectAllFocusBehavior),
                defaultMetadata: new PropertyMetadata(defaultValue: false, propertyChangedCallback: EnabledPropertyChanged));

        private static void EnabledPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is not TextBox newValue)
            {
                return;
            }

            // Any value that is not a bool, including null, counts as false, so the handlers are
            // detached.
            bool hook = e.NewValue as bool? ?? false;
            if (hook)
            {
                newValue!.GotKeyboardFocus += OnKeyboardFocusSelectText;
                newValue.PreviewMouseLeftButtonDown += OnMouseLeftButtonDown;
            }
            else
            {
                newValue!.GotKeyboardFocus -= OnKeyboardFocusSelectText;
                newValue.PreviewMouseLeftButtonDown -= OnMouseLeftButtonDown;
            }
        }

        /// <summary>
        /// The press is marked handled only while focus is outside the box. This stops the normal
        /// caret placement from collapsing the selection that OnKeyboardFocusSelectText has just
        /// made. Once the box has focus, later clicks pass through as usual.
        /// </summary>
        private static void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DependencyObject parent = GetParentFromVisualTree(e.OriginalSource);

            if (parent == null)
            {
                return;
            }

            TextBox textBox = (TextBox)parent;

            if (!textBox.IsKeyboardFocusWithin)
            {
                textBox.Focus();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Returns the nearest TextBox at or above the source. It returns null when the source is
        /// not a UIElement or has no TextBox above it.
        /// </summary>
        private static DependencyObject GetParentFromVisualTree(object source)
        {
            DependencyObject parent = source as UIElement;
            while (parent != null && parent is not TextBox)
            {
                parent = VisualTreeHelper.GetParent(parent);
            }

            return parent;
        }

        /// <summary>
        /// The text is selected only when the box itself is the original source. The event is
        /// always marked handled, so ancestors do not see it.
        /// </summary>
        private static void OnKeyboardFocusSelectText(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (e.OriginalSource is TextBox textBox)
            {
                textBox.SelectAll();
            }
            e.Handled = true;
        }

        [AttachedPropertyBrowsableForChildren(IncludeDescendants = false)]
        [AttachedPropertyBrowsableForType(typeof(TextBox))]
        public static bool GetEnabled(DependencyObject @object) => (bool)@object.GetValue(EnabledProperty);

        public static void SetEnabled(DependencyObject @object, bool value) => @object.SetValue(EnabledProperty, value);
    }
}
