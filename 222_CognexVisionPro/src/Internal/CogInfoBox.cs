/*
 * User control that shows the first line of its Text in a read-only box and offers an expand
 * button when the text is too wide for the box or spans several lines. The button opens a floating
 * tool window below the box with the full text, and a second click closes it. The window is
 * tracked in _floatingInfoBox, kept in step with each Text change, and forgotten when it closes,
 * so the next click builds a new one.
 */
using System;
using System.Windows.Forms;

namespace Cognex.VisionPro.Internal
{
    public partial class CogInfoBox : UserControl
    {
        private CogInfoForm _floatingInfoBox;
        public CogInfoBox()
        {
            InitializeComponent();
            // At construction the whole Text is copied, not just its first line; later updates go
            // through OnTextChanged.
            txtInfo.Text = Text;
            mToolTip.SetToolTip(btnExpand, LocalizeString("RkInfoBoxExpandedInforTooltip")); btnExpand.Visible = IsTextOverflowing();
        }

        string LocalizeString(string key)
        {
#pragma warning disable CS0618 // Type or member is obsolete
            return CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), key);
#pragma warning restore CS0618 // Type or member is obsolete
        }
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (_floatingInfoBox != null)
            {
                _floatingInfoBox.InfoText = Text;
            }
            // Split always returns at least one element, so an empty Text still yields an empty
            // first line.
            txtInfo.Text = Text.Split(new string[] {Environment.NewLine}, StringSplitOptions.None)[0];
            btnExpand.Visible = IsTextOverflowing();
        }
        private void btnExpand_Click(object sender, EventArgs e)
        {
            if (_floatingInfoBox == null)
            {
                _floatingInfoBox = new CogInfoForm();
                // Manual placement lets the Bounds assigned below take effect instead of a default
                // position.
                _floatingInfoBox.StartPosition = FormStartPosition.Manual;
                _floatingInfoBox.Closed += new EventHandler(_floatingInfoBox_Closed);
            }
            _floatingInfoBox.InfoText = Text;
            // The window is placed at a point taken from the box's bounds and converted to screen
            // coordinates, as wide as the box and 100 pixels tall.
            var pointOnScreen = txtInfo.PointToScreen(new System.Drawing.Point(txtInfo.Bounds.Left, txtInfo.Bounds.Bottom));
            _floatingInfoBox.Bounds = new System.Drawing.Rectangle(pointOnScreen, new System.Drawing.Size(txtInfo.Bounds.Width, 100));
            if (!_floatingInfoBox.Visible)
            {
                // Shown owned by the parent form; if the window is already visible, the click
                // closes it instead.
                _floatingInfoBox.Show(ParentForm);
            }
            else
            {
                _floatingInfoBox.Close();
            }
        }

        private void txtInfo_SizeChanged(object sender, EventArgs e)
        {
            // A change in size can change whether the text fits, so the button height and
            // visibility are recomputed.
            btnExpand.Height = txtInfo.Height;
            btnExpand.Visible = IsTextOverflowing();
        }

        private void _floatingInfoBox_Closed(object sender, EventArgs e)
        {
            _floatingInfoBox.Closed -= _floatingInfoBox_Closed;
            // Closing a form shown with Show disposes it, so the reference is dropped and the next
            // click creates a fresh window.
            _floatingInfoBox = null;
        }

        private bool IsTextOverflowing()
        {
            // Measures with a hidden auto-sizing label in the box's font; the full Text is
            // measured, so a long later line also counts as overflowing.
            lblTextExtentCalculator.Font = txtInfo.Font;
            lblTextExtentCalculator.Text = Text;
            return lblTextExtentCalculator.Width > txtInfo.Width || Text.Contains(Environment.NewLine);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_floatingInfoBox != null)
                {
                    // Closes any open floating window along with the control.
                    _floatingInfoBox.Close();
                }

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private class CogInfoForm : Form
        {
            TextBox _txtInfo = new TextBox();
            public CogInfoForm()
            {
                FormBorderStyle = FormBorderStyle.SizableToolWindow;
                Text = LocalizeString("RkInfoBoxExpandedInformation");
                _txtInfo.TabStop = false;
                _txtInfo.Multiline = true;
                _txtInfo.ScrollBars = ScrollBars.Vertical;
                _txtInfo.Dock = DockStyle.Fill;
                _txtInfo.ReadOnly = true;
                _txtInfo.BackColor = System.Drawing.SystemColors.Window;
                _txtInfo.Text = "";
                Controls.Add(_txtInfo);
            }

            public string InfoText
            {
                get
                {
                    return _txtInfo.Text;
                }
                set
                {
                    _txtInfo.Text = value;
                    // Deselects so the new text does not appear highlighted.
                    _txtInfo.DeselectAll();
                }
            }
            string LocalizeString(string key)
            {
#pragma warning disable CS0618 // Type or member is obsolete
                return CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), key);
#pragma warning restore CS0618 // Type or member is obsolete
            }
        }
    }
}
