/*
 * Declares the painting contract a theme implements for owner-drawn WinForms controls, on top of a
 * colour lookup keyed by ThemeColorId. Each drawing call takes the target Graphics, the control
 * and a ControlState, leaving the choice of look to the implementing theme.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Cognex.Controls.Theming
{
    /// <summary>
    /// Internal while IThemeColors is public, so code outside the assembly can look up theme
    /// colours but cannot reach the drawing methods.
    /// </summary>
    internal interface ITheme : IThemeColors
    {
        Font DefaultFont { get; }

        /// <summary>
        /// Each Draw method paints onto the Graphics it receives; the ControlState argument selects
        /// which look to paint.
        /// </summary>
        void DrawGroupBox(Graphics graphics, GroupBox groupbox, ControlState state);
        void DrawButton(Graphics graphics, Button button, ControlState state);
        void DrawCheckBox(Graphics graphics, CheckBox checkBox, ControlState state);
        void DrawTextBoxBorder(Graphics graphics, TextBox textBox, ControlState state);
        void DrawRadioButton(Graphics graphics, RadioButton radioButton, ControlState state);

        /// <summary>
        /// Draws the background for a tree node
        /// </summary>
        /// <param name="bounds">Node bounds</param>
        void DrawTreeNodeBackground(Graphics graphics, Rectangle bounds, ControlState state);
    }

    public interface IThemeColors
    {
        Color GetColorFor(ThemeColorId colorIdId);
    }
}
