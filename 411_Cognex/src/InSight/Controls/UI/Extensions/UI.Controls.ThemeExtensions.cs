using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI.Extensions
{
    public static class TextBoxExtensions
    {
        public static void SetToolTipToClippedContent(this TextBox textbox, ToolTip tooltip)
        {
            var size = System.Windows.Forms.TextRenderer.MeasureText(textbox.Text, textbox.Font);
            // The tooltip shows the full text only when it is wider than the box, and is cleared
            // otherwise.
            if (size.Width > textbox.TextBoxElement.Size.Width)
            {
                textbox.SetToolTip(tooltip, textbox.Text);
            }
            else
            {
                textbox.SetToolTip(tooltip, null);
            }
        }
    }    

    public static class ToolTipExtensions
    {
        /// <summary>
        /// For sake of less needless communication, only set the tool tip if it's different than what we're setting.
        /// </summary>
        /// <param name="tooltip">The tooltip</param>
        /// <param name="control">The control to set into the tooltip</param>
        /// <param name="caption">The caption to tell the tooltip</param>
        public static void SetToolTipIfDifferent(this System.Windows.Forms.ToolTip tooltip, System.Windows.Forms.Control control, 
            string caption)
        {
            var original = tooltip.GetToolTip(control);
            if (string.Equals(original, caption)) return;
            tooltip.SetToolTip(control, caption);
        }
    }
}
