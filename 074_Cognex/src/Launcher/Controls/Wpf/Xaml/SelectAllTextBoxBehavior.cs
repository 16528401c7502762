/*
 * Selects all text in a TextBox or PasswordBox whenever it gains focus. A left click on an
 * unfocused element is marked handled and replaced by a Focus call, so the control does not
 * process that click itself and the selection made on focus stays in place. Subclasses supply only
 * the type-specific SelectAll.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace Cognex.Launcher.Controls.Wpf.Xaml
{
    public abstract class SelectAllTextBehavior<T> : Behavior<UIElement> where T : UIElement
    {
        protected override void OnAttached()
        {
            base.OnAttached();

            AssociatedObject.PreviewMouseLeftButtonDown += ElementPreviewMouseLeftButtonDown;
            AssociatedObject.GotFocus += OnGotFocus;
            AssociatedObject.GotKeyboardFocus += OnGotFocus;
        }

        protected virtual void OnGotFocus(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            // If the attached element is not a T, the cast yields null and the subclasses'
            // null-conditional SelectAll does nothing.
            SelectText(AssociatedObject as T);
        }

        protected abstract void SelectText(T control);

        private void ElementPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Clicks made once focus is already inside pass through untouched, so the user can
            // still place the caret or drag a selection.
            if (AssociatedObject.IsKeyboardFocusWithin == false)
            {
                e.Handled = true;
                AssociatedObject.Focus();
            }
        }
    }

    public class SelectAllTextBoxBehavior : SelectAllTextBehavior<TextBox>
    {
        protected override void SelectText(TextBox control) => control?.SelectAll();
    }

    public class SelectAllPasswordBoxBehavior : SelectAllTextBehavior<PasswordBox>
    {
        protected override void SelectText(PasswordBox control) => control?.SelectAll();
    }
}
