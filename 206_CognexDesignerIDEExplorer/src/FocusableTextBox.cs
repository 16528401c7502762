/*
 * Lets a binding move keyboard focus into this text box: when the TakeFocus dependency property
 * changes to true, the change callback focuses the box and, if it already holds text, selects all
 * of that text.
 */
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.IDE.Explorer
{
    public class FocusableTextBox : TextBox
    {
        public static readonly DependencyProperty TakeFocusProperty =
            DependencyProperty.Register("TakeFocus", typeof (bool), typeof (FocusableTextBox),
                new FrameworkPropertyMetadata(false,
                    (c, e) =>
                    {
                        var box = c as FocusableTextBox;
                        // WPF runs this callback only when the value actually changes, so focus is
                        // taken on each false-to-true change, and a change to false does nothing.
                        if (box == null || !box.TakeFocus)
                            return;

                        if (string.IsNullOrEmpty(box.Text))
                            box.Focus();
                        else
                        {
                            box.CaretIndex = box.Text.Length;
                            box.SelectAll();
                            box.Focus();
                        }
                    }));

        public bool TakeFocus
        {
            get { return (bool) GetValue(TakeFocusProperty); }
            set { SetValue(TakeFocusProperty, value); }
        }
    }
}
