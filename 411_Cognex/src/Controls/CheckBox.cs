/*
 * A WinForms check box that hands all of its painting to the current theme. The theme draws it
 * from the visual state that a ControlStateManager tracks for this control.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Cognex.Controls.Theming;
using Cognex.InSight.Controls.UI;

namespace Cognex.Controls
{
    /// <summary>
    /// Represents a Windows check box control.
    /// </summary>
    public class CheckBox : System.Windows.Forms.CheckBox, ICognexControl
    {
        /// <summary>
        /// Captured once at construction, so this instance keeps drawing with that theme even if
        /// the current theme changes later.
        /// </summary>
        private readonly BaseTheme mTheme;

        private ControlStateManager mStateManager;

        public CheckBox()
        {
            DrawFocusOnEmptyText = false;
            mStateManager = new ControlStateManager(this);
            mTheme = Cognex.InSight.Controls.UI.Theme.ThemeManager.CurrentTheme;
            // Starts from the theme's default font rather than the WinForms default.
            Font = mTheme.DefaultFont;
            // Double buffering hides the blank frame left between the full clear in OnPaint and
            // the theme's drawing.
            SetStyle(ControlStyles.DoubleBuffer, true);
        }

        [System.ComponentModel.DefaultValue(false)]
        public bool DrawFocusOnEmptyText { get; set; }

        /// <summary>
        /// Reverts change for CX-6637 where UI should only display Segoe UI at size 8.25
        /// </summary>
        [System.ComponentModel.DefaultValue(typeof(Font), "Segoe UI, 8.25pt")]
        public override Font Font { get { return base.Font; } set { base.Font = value; } }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Clearing first matters because the theme draws over whatever is already there;
            // without it, stale pixels from earlier states would show through.
            e.Graphics.Clear(BackColor);

            mTheme.DrawCheckBox(e.Graphics, this, mStateManager.GetState());
        }
    }
}
