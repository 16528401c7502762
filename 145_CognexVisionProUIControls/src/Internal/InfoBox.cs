/*
 * Shows a one-line summary of its Text in a read-only text box, plus an expand button when the
 * text is too wide or has more than one line. The button toggles a floating tool window that holds
 * the full text. OnTextChanged keeps both views in step: the text box gets only the first line,
 * and the floating window, while one exists, gets everything. The button's visibility is
 * recomputed each time by measuring the text with a hidden autosizing label. The floating window
 * is created on the first click, dropped when it closes, and closed when the control is disposed.
 */
using Cognex.VisionProUI.Controls.Properties;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.VisionProUI.Controls.Internal
{
    public class InfoBox : UserControl
    {
        /// <summary>
        /// Floating window for the full text: a resizable tool window filled by a read-only,
        /// vertically scrolling multiline text box that takes no tab stop.
        /// </summary>
        private class InfoForm: Form
        {
            private TextBox _txtInfo = new TextBox();
            public InfoForm()
            {
                this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
                this.Text = Resources.RkInfoBoxExpandedInformation;
                _txtInfo.TabStop = false;
                _txtInfo.Multiline = true;
                _txtInfo.ScrollBars = ScrollBars.Vertical;
                _txtInfo.Dock = DockStyle.Fill;
                _txtInfo.ReadOnly = true;
                _txtInfo.BackColor = SystemColors.Window;
                _txtInfo.Text = String.Empty;
                this.Controls.Add(_txtInfo);
            }

            public String InfoText
            {
                get { return _txtInfo.Text; }
                // Deselecting after assignment keeps newly set text from appearing highlighted.
                set { _txtInfo.Text = value; _txtInfo.DeselectAll(); }
            }
        }

        #region Member Varaibles
        /// <summary>
        /// Null until the expand button is first clicked, and null again after the window closes;
        /// OnTextChanged, btnExpand_Click and Dispose all check it before use.
        /// </summary>
        private InfoForm _floatingInfoBox;
        #endregion
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel pnlInfoBox;
        private System.Windows.Forms.Button btnExpand;
        private System.Windows.Forms.TextBox txtInfo;
        /// <summary>
        /// Never shown; it autosizes to its text, so IsTextOverflowing can read the text's rendered
        /// width from its Width.
        /// </summary>
        private System.Windows.Forms.Label lblTextExtentCalculator;
        private ToolTip mToolTip;
        #region Construction
        public InfoBox()
        {
            this.InitializeComponent();
            // At construction the full Text is copied, not only its first line; after that,
            // OnTextChanged sets the box.
            this.txtInfo.Text = this.Text; 
            mToolTip.SetToolTip(btnExpand, Resources.RkInfoBoxExpandedInforTooltip);
            this.btnExpand.Visible = IsTextOverflowing();
        }
        #endregion

        #region Utility Methods
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (_floatingInfoBox != null)
            {
                _floatingInfoBox.InfoText = this.Text;
            }
            // Split with StringSplitOptions.None always returns at least one element, so index 0
            // is valid even for empty text; for "Line1" + Environment.NewLine + "Line2" the box
            // shows "Line1".
            txtInfo.Text = this.Text.Split(new String[] { Environment.NewLine }, StringSplitOptions.None)[0];
            btnExpand.Visible = IsTextOverflowing();
        }

        /// <summary>
        /// Unhooking the handler and clearing the field makes the next click build a fresh window
        /// instead of reusing the closed one.
        /// </summary>
        private void _floatingInfoBox_Closed(object sender, EventArgs e)
        {
            _floatingInfoBox.Closed -= _floatingInfoBox_Closed;
            _floatingInfoBox = null;
        }

        private void btnExpand_Click(object sender, EventArgs e)
        {
            if (_floatingInfoBox == null)
            {
                _floatingInfoBox = new InfoForm();
                _floatingInfoBox.StartPosition = FormStartPosition.Manual;
                _floatingInfoBox.Closed += _floatingInfoBox_Closed;
            }

            // On every click the text is refreshed and the window is placed under txtInfo, as wide
            // as txtInfo and 100 pixels tall, before the code decides whether to show or close it.
            _floatingInfoBox.InfoText = this.Text;
            Point locationInScreenCoordinates = txtInfo.PointToScreen(new Point(txtInfo.Bounds.Left, txtInfo.Bounds.Bottom));
            _floatingInfoBox.Bounds =
                new Rectangle(locationInScreenCoordinates, new Size(txtInfo.Bounds.Width, 100));

            // The button toggles: a hidden window is shown, owned by the parent form, and a
            // visible one is closed, which in turn runs _floatingInfoBox_Closed.
            if (!_floatingInfoBox.Visible)
            {
                _floatingInfoBox.Show(this.ParentForm);
            }
            else
            {
                _floatingInfoBox.Close();
            }
        }

        private bool IsTextOverflowing()
        {
            lblTextExtentCalculator.Font = txtInfo.Font;
            lblTextExtentCalculator.Text = this.Text;
            // Multi-line text always counts as overflowing, because the text box displays only the
            // first line even when that line fits.
            return lblTextExtentCalculator.Width > txtInfo.Width ||
                this.Text.Contains(Environment.NewLine);
        }
        #endregion

        private void txtInfo_SizeChanged(object sender, EventArgs e)
        {
            this.btnExpand.Height = txtInfo.Height;
            this.btnExpand.Visible = IsTextOverflowing();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_floatingInfoBox != null)
                {
                    // Closing the floating window here keeps it from outliving the control; its
                    // Closed handler then clears the field.
                    _floatingInfoBox.Close();
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InfoBox));
            this.pnlInfoBox = new System.Windows.Forms.TableLayoutPanel();
            this.btnExpand = new System.Windows.Forms.Button();
            this.txtInfo = new System.Windows.Forms.TextBox();
            this.lblTextExtentCalculator = new System.Windows.Forms.Label();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlInfoBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlInfoBox
            // 
            this.pnlInfoBox.ColumnCount = 2;
            this.pnlInfoBox.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlInfoBox.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlInfoBox.Controls.Add(this.btnExpand, 1, 0);
            this.pnlInfoBox.Controls.Add(this.txtInfo, 0, 0);
            this.pnlInfoBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInfoBox.Location = new System.Drawing.Point(0, 0);
            this.pnlInfoBox.Name = "pnlInfoBox";
            this.pnlInfoBox.RowCount = 2;
            this.pnlInfoBox.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlInfoBox.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlInfoBox.Size = new System.Drawing.Size(216, 134);
            this.pnlInfoBox.TabIndex = 4;
            // 
            // btnExpand
            // 
            this.btnExpand.Image = ((System.Drawing.Image)(resources.GetObject("btnExpand.Image")));
            this.btnExpand.Location = new System.Drawing.Point(195, 0);
            this.btnExpand.Margin = new System.Windows.Forms.Padding(0);
            this.btnExpand.Name = "btnExpand";
            this.btnExpand.Size = new System.Drawing.Size(21, 20);
            this.btnExpand.TabIndex = 5;
            this.btnExpand.UseVisualStyleBackColor = true;
            this.btnExpand.Visible = false;
            this.btnExpand.Click += new System.EventHandler(this.btnExpand_Click);
            // 
            // txtInfo
            // 
            this.txtInfo.BackColor = System.Drawing.SystemColors.Window;
            this.txtInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtInfo.Location = new System.Drawing.Point(0, 0);
            this.txtInfo.Margin = new System.Windows.Forms.Padding(0);
            this.txtInfo.MinimumSize = new System.Drawing.Size(4, 20);
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.ReadOnly = true;
            this.txtInfo.Size = new System.Drawing.Size(195, 20);
            this.txtInfo.TabIndex = 4;
            // 
            // lblTextExtentCalculator
            // 
            this.lblTextExtentCalculator.AutoSize = true;
            this.lblTextExtentCalculator.Location = new System.Drawing.Point(108, 61);
            this.lblTextExtentCalculator.Name = "lblTextExtentCalculator";
            this.lblTextExtentCalculator.Size = new System.Drawing.Size(0, 13);
            this.lblTextExtentCalculator.TabIndex = 5;
            this.lblTextExtentCalculator.Visible = false;
            // 
            // InfoBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.lblTextExtentCalculator);
            this.Controls.Add(this.pnlInfoBox);
            this.Name = "InfoBox";
            this.Size = new System.Drawing.Size(216, 134);
            this.pnlInfoBox.ResumeLayout(false);
            this.pnlInfoBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
