using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.Controls.Theming;
using Cognex.InSight.Controls.UI;

namespace Cognex.Controls
{
    /// <summary>
    /// Represents a Windows button control, painted by the current theme.
    /// </summary>
    public class Button : System.Windows.Forms.Button, ICognexControl
    {
        private readonly BaseTheme mTheme;

        private readonly ControlStateManager mStateManager;

        public Button()
        {
            DrawText = true;
            mStateManager = new ControlStateManager(this);
            mTheme = Cognex.InSight.Controls.UI.Theme.ThemeManager.CurrentTheme;
            Font = mTheme.DefaultFont;
            SetStyle(ControlStyles.DoubleBuffer, true);
        }

        /// <summary>
        /// Whether the caption is drawn (false draws only the image).
        /// </summary>
        [DefaultValue(true)]
        public bool DrawText { get; set; }

        /// <summary>
        /// Whether the caption wraps onto more lines.
        /// </summary>
        [DefaultValue(false)]
        public bool TextWrap { get; set; }

        [DefaultValue(typeof(Font), "Segoe UI, 8.25pt")]
        public override Font Font { get { return base.Font; } set { base.Font = value; } }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);

            mTheme.DrawButton(e.Graphics, this, mStateManager.GetState());
        }
    }
}
