using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.IDE.Explorer
{
    /// <summary>
    /// A textbox which adds TakeFocus property which set the focus to it.
    /// When entering rename mode, actively takes the focus so it can receive Return key.
    /// </summary>
    public class FocusableTextBox : TextBox
    {
        /// <summary>
        ///     Take Focus Property
        /// </summary>
        public static readonly DependencyProperty TakeFocusProperty =
            DependencyProperty.Register(
                nameof(TakeFocus),
                typeof(bool),
                typeof(FocusableTextBox),
                new FrameworkPropertyMetadata(false, FocusableTextBox.OnTakeFocusChanged));

        public bool TakeFocus
        {
            get => (bool)GetValue(TakeFocusProperty);

            set => SetValue(TakeFocusProperty, value);
        }

        /// <summary>
        /// Whenever TakeFocus property changes, should the control takes focus or not.
        /// Select all the text when there is any.
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void OnTakeFocusChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Only a change to true acts; setting false leaves focus and selection as they are.
            if (d is FocusableTextBox c && c.TakeFocus)
            {
                if (!string.IsNullOrEmpty(c.Text))
                {
                    // The caret is moved to the end before everything is selected, so the full
                    // name is highlighted for overwrite when renaming starts.
                    c.CaretIndex = c.Text.Length;
                    c.SelectAll();
                }

                // Focus is taken even when the text is empty, so the box can still receive the
                // Return key.
                c.Focus();
            }
        }
    }
}
