using System.Windows.Controls;

namespace Cognex.Designer.UI.Utils
{
    /// <summary>
    /// Text box helpers of the designer's dialogs (no part held this class; written from its caller, part 422's ProjectSelection).
    /// </summary>
    public static class TextBoxExtensions
    {
        /// <summary>
        /// Gives the box the keyboard focus with the caret after the last character, and scrolls its end into view.
        /// </summary>
        public static void FocusAndScrollToEnd(this TextBox textBox)
        {
            textBox.Focus();
            textBox.CaretIndex = textBox.Text.Length;
            textBox.ScrollToEnd();
        }
    }
}
