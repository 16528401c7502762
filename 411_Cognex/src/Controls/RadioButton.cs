using System.Windows.Forms;
using Cognex.Controls.Theming;
using Cognex.InSight.Controls.UI;

namespace Cognex.Controls
{
    /// <summary>
    /// Represents a Windows radio button control.
    /// </summary>
    public class RadioButton : System.Windows.Forms.RadioButton, ICognexControl
    {
        private readonly BaseTheme mTheme;

        private ControlStateManager mStateManager;

        /// <summary>
        /// The theme is captured once at construction, and the font comes from it. Later theme
        /// changes are not picked up.
        /// </summary>
        public RadioButton()
        {
            mStateManager = new ControlStateManager(this);
            mTheme = Cognex.InSight.Controls.UI.Theme.ThemeManager.CurrentTheme;
            Font = mTheme.DefaultFont;
            SetStyle(ControlStyles.DoubleBuffer, true);
        }

        /// <summary>
        /// Reverts change for CX-6637 where UI should only display Segoe UI at size 8.25
        /// </summary>
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Font), "Segoe UI, 8.25pt")]
        public override System.Drawing.Font Font { get { return base.Font; } set { base.Font = value; } }

        /// <summary>
        /// Clears the background, then the theme draws everything. Base painting, and with it the
        /// Paint event, is skipped.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);

            mTheme.DrawRadioButton(e.Graphics, this, mStateManager.GetState());
        }
    }
}
