using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.Controls.Theming;
using Cognex.InSight.Controls.UI;

namespace Cognex.Controls
{
    /// <summary>
    /// Represents a Windows group box, painted by the current theme.
    /// </summary>
    public class GroupBox : System.Windows.Forms.GroupBox, ICognexControl
    {
        private readonly BaseTheme mTheme;

        public GroupBox()
        {
            ShowHeaderLine = true;
            OffsetHeader = true;
            mTheme = Cognex.InSight.Controls.UI.Theme.ThemeManager.CurrentTheme;
            Font = mTheme.DefaultFont;
            SetStyle(ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// Whether the frame around the group is drawn.
        /// </summary>
        [DefaultValue(true)]
        public bool ShowHeaderLine { get; set; }

        /// <summary>
        /// Whether the frame starts below the header even when the header has no text.
        /// </summary>
        [DefaultValue(true)]
        public bool OffsetHeader { get; set; }

        /// <summary>
        /// Whether the mnemonic underline of the header is shown.
        /// </summary>
        internal bool InternalShowKeyboardCues
        {
            get { return ShowKeyboardCues; }
        }

        [DefaultValue(typeof(Font), "Segoe UI, 8.25pt")]
        public override Font Font { get { return base.Font; } set { base.Font = value; } }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);

            mTheme.DrawGroupBox(e.Graphics, this, Enabled ? ControlState.Normal : ControlState.Disabled);
        }
    }
}
