/*
 * Wraps one Cognex text box behind the EasyBuilderTextBox members and passes layout, text,
 * selection and tooltip settings straight to it. The constructor subscribes seven handlers to the
 * inner box. Each handler re-raises its event from the wrapper with the wrapper as sender, so
 * subscribers never see the inner control. Dispose removes the same seven handlers before
 * disposing the box. Nothing appears on screen until AddToParent adds the inner box to a
 * container.
 */
using System;
using Cognex.InSight.Controls.UI;
using System.Windows.Forms;
using ToolTip = System.Windows.Forms.ToolTip;
using System.Drawing;
using Cognex.InSight.Controls.UI.Extensions;

namespace Cognex.InSight.EZBuilderView.Controls
{
    public class WindowsTextBox : EasyBuilderTextBox
    {
        /// <summary>
        /// The wrapped control; RootControl hands it out, which is how WindowsTabControl sets its
        /// tab index.
        /// </summary>
        private readonly Cognex.InSight.Controls.UI.TextBox mTextBox;
        #region Constructor
        public WindowsTextBox()
        {
            mTextBox = new Cognex.InSight.Controls.UI.TextBox();
            mTextBox.KeyDown += mTextBox_KeyDown;
            mTextBox.KeyPress += mTextBox_KeyPress;
            mTextBox.KeyUp += mTextBox_KeyUp;
            mTextBox.Leave += mTextBox_Leave;
            mTextBox.MouseClick += mTextBox_MouseClick;
            mTextBox.MouseUp += mTextBox_MouseUp;
            mTextBox.TextChanged += mTextBox_TextChanged;
        }
        #endregion

        #region Methods
        public override void Dispose()
        {
            mTextBox.KeyDown -= mTextBox_KeyDown;
            mTextBox.KeyPress -= mTextBox_KeyPress;
            mTextBox.KeyUp -= mTextBox_KeyUp;
            mTextBox.Leave -= mTextBox_Leave;
            mTextBox.MouseClick -= mTextBox_MouseClick;
            mTextBox.MouseUp -= mTextBox_MouseUp;
            mTextBox.TextChanged -= mTextBox_TextChanged;
            mTextBox.Dispose();
        }

        /// <summary>
        /// Each forwarder below checks for subscribers first, so an event with no listeners is
        /// dropped. It then swaps the sender for this wrapper and passes the original event
        /// arguments through.
        /// </summary>
        private void mTextBox_TextChanged(object sender, EventArgs e)
        {
            if (TextChanged != null)
                TextChanged(this, e);
        }

        private void mTextBox_MouseUp(object sender, MouseEventArgs e)
        {
            if (MouseUp != null)
                MouseUp(this, e);
        }

        private void mTextBox_MouseClick(object sender, MouseEventArgs e)
        {
            if (MouseClick != null)
                MouseClick(this, e);
        }

        private void mTextBox_Leave(object sender, EventArgs e)
        {
            if (Leave != null)
                Leave(this, e);
        }

        private void mTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (KeyUp != null)
                KeyUp(this, e);
        }

        private void mTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (KeyPress != null)
                KeyPress(this, e);
        }

        private void mTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (KeyDown != null)
                KeyDown(this, e);
        }
        #endregion

        #region Properties
        public override string Name
        {
            get { return mTextBox.Name; }
            set { mTextBox.Name = value; }
        }
        #endregion

        #region Properties
        public override Point Location
        {
            get { return mTextBox.Location; }
            set { mTextBox.Location = value; }
        }
        #endregion

        #region Properties
        public override Size Size
        {
            get { return mTextBox.Size; }
            set { mTextBox.Size = value; }
        }
        #endregion

        #region Properties
        public override AnchorStyles Anchor
        {
            get { return mTextBox.Anchor; }
            set { mTextBox.Anchor = value; }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Field-like events that override the base ones; only the forwarding handlers above raise
        /// them.
        /// </summary>
        public override event EventHandler Leave;
        #endregion
        #region Event Handlers
        public override event EventHandler TextChanged;
        #endregion

        #region Properties
        public override object Tag
        {
            get { return mTextBox.Tag; }
            set { mTextBox.Tag = value; }
        }
        #endregion

        /// <summary>
        /// Adds the inner box, not the wrapper, to parent; a second call with another parent moves
        /// the box, since a WinForms control has only one parent.
        /// </summary>
        public override void AddToParent(Control parent)
        {
            parent.Controls.Add(mTextBox);
        }

        public override int GetPreferredWidth()
        {
            // Width is an 8-pixel allowance plus the rendered width of the current text in the
            // box's font, cut to an integer; text measuring 52.7 px gives 8 + 52 = 60.
            int width = 8;
            // CreateGraphics works on the control's window handle, and the using block disposes
            // the Graphics after the single measurement.
            using (System.Drawing.Graphics myIcon = mTextBox.CreateGraphics())
            {
                System.Drawing.SizeF GraphicsSize = myIcon.MeasureString(mTextBox.Text, mTextBox.Font);
                width += (int)GraphicsSize.Width;
            }
            return width;
        }

        #region Properties
        public override bool Enabled
        {
            get { return mTextBox.Enabled; }
            set { mTextBox.Enabled = value; }
        }
        #endregion

        #region Properties
        public override string Text
        {
            get { return mTextBox.Text; }
            set { mTextBox.Text = value; }
        }
        #endregion

        #region Properties
        public override DockStyle Dock
        {
            get { return mTextBox.Dock; }
            set { mTextBox.Dock = value; }
        }
        #endregion

        #region Properties
        public override System.Windows.Forms.Control RootControl
        {
            get { return mTextBox; }
        }
        #endregion

        public override void SetToolTip(ToolTip toolTip, string caption)
        {
            // The extension is called with the inner box so the tip attaches to the control the
            // user actually hovers.
            toolTip.SetToolTipIfDifferent(mTextBox, caption);
        }

        #region Properties
        public override int MaxLength
        {
            get { return mTextBox.MaxLength; }
            set { mTextBox.MaxLength = value; }
        }
        #endregion

        #region Properties
        public override bool Multiline
        {
            get { return mTextBox.Multiline; }
            set
            {
                // Turning multiline on also turns on word wrap and a vertical scroll bar, and
                // turning it off clears both. Any earlier WordWrap or ScrollBars choice on the
                // inner box is therefore replaced each time this is set.
                mTextBox.Multiline = value;
                if (mTextBox.Multiline)
                {
                    mTextBox.WordWrap = true;
                    mTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
                }
                else
                {
                    mTextBox.WordWrap = false;
                    mTextBox.ScrollBars = System.Windows.Forms.ScrollBars.None;
                }
            }
        }
        #endregion

        #region Properties
        public override bool AcceptsReturn
        {
            get { return mTextBox.AcceptsReturn; }
            set { mTextBox.AcceptsReturn = value; }
        }
        #endregion

        public override void SelectAll()
        {
            mTextBox.SelectAll();
        }

        #region Properties
        public override int SelectionStart
        {
            get { return mTextBox.SelectionStart; }
            set
            {
                // Scrolling to the caret after moving it keeps the new position visible in a long
                // or multiline text.
                mTextBox.SelectionStart = value;
                mTextBox.ScrollToCaret();
            }
        }
        #endregion

        #region Event Handlers
        public override event KeyEventHandler KeyUp;
        #endregion
        #region Event Handlers
        public override event KeyEventHandler KeyDown;
        #endregion
        #region Event Handlers
        public override event KeyPressEventHandler KeyPress;
        #endregion
        #region Event Handlers
        public override event MouseEventHandler MouseClick;
        #endregion
        #region Event Handlers
        public override event MouseEventHandler MouseUp;
        #endregion
    }
}
