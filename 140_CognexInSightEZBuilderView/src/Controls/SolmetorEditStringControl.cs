using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;

namespace Cognex.InSight.EZBuilderView.Controls
{
    /// <summary> Implements a Cell Value Set text box edit control for string values. </summary>
    [Designer(typeof(SolmetorEditControlBase.Designer))]
    public class SolmetorEditStringControl : SolmetorEditControlBase
    {
        private readonly EasyBuilderTextBox txtValue;
        private string mLastValue = String.Empty;
        private bool mSuppressUpdates;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTip1;

        /// <summary> Creates a new <see cref="SolmetorEditStringControl"/>. </summary>
        public SolmetorEditStringControl()
        {
            InitializeComponent();
            txtValue = EasyBuilderControlFactory.Factory.CreateTextBox();
            txtValue.Dock = DockStyle.Fill;
            txtValue.TextChanged += txtValue_TextChanged;
            txtValue.AddToParent(this);
            txtValue.TextChanged += txtValue_TextChanged;
            txtValue.Leave += txtValue_Leave;
            txtValue.KeyUp += txtValue_KeyUp;
            txtValue.MouseClick += txtValue_MouseClick;
            txtValue.KeyPress += txtValue_KeyPress;
            txtValue.MouseUp += txtValue_MouseUp;
        }

        /// <summary> Indicates whether the text box is multiline. </summary>
        public bool Multiline
        {
            get { return txtValue.Multiline; }
            set { txtValue.Multiline = value; }
        }

        /// <summary> Indicates whether the text box accepts a return character in multiline mode. </summary>
        public bool AcceptsReturn
        {
            get { return txtValue.AcceptsReturn; }
            set { txtValue.AcceptsReturn = value; }
        }

        /// <summary> Called by the parent to get the
        /// control's ideal width. </summary>
        public override int PreferredWidth
        {
            get
            {
                return txtValue.GetPreferredWidth(); 
            }
        }

        /// <summary> Called to synchronize the control with changes to the
        /// associated <see cref="SolmetorJob"/>. Should be implemented to reflect
        /// any available changes. </summary>
        protected override void UpdateValue()
        {
            base.UpdateValue();
            var comment = string.Empty;
            var text = string.Empty;
            int maxLength = 8;
            SolmetorCellEditString cell = GetCell<SolmetorCellEditString>();
            if (cell != null)
            {
                // The cell's MaxChars becomes the limit that the key and mouse handlers check
                // against the encoded byte count.
                maxLength = cell.MaxChars;
                text = cell.Text;
                // Updated from the device even while typing is suppressed, so Escape restores the
                // device text and an unchanged commit is skipped.
                mLastValue = text;
                comment = GetComment(cell);
            }
            else
            {
                mSuppressUpdates = false;
            }
            if (!mSuppressUpdates)
            {
                // Detached while the text is set from the device. The finally block always
                // reattaches it.
                txtValue.TextChanged -= txtValue_TextChanged;
                try
                {
                    txtValue.MaxLength = maxLength;
                    txtValue.Text = text;
                    txtValue.SetToolTip(toolTip1, comment);
                }
                finally
                {
                    txtValue.TextChanged += txtValue_TextChanged;
                }
            }
        }

        private void txtValue_TextChanged(object sender, EventArgs e)
        {
            // do nothing
        }

        /// <summary> Commits the current contents of this control to InSight. </summary>
        public override void Commit()
        {
            base.Commit();
            UpdateInSight();
        }

        /// <summary> Gets or sets the text currently displayed in the control. </summary>
        public override string Text
        {
            get
            {
                return txtValue.Text;
            }
            set
            {
                // Unlike the label editor, this does not update mLastValue. A Commit after setting
                // Text sends it if it differs.
                txtValue.TextChanged -= txtValue_TextChanged;
                txtValue.Text = value;
                txtValue.TextChanged += txtValue_TextChanged;
            }
        }

        private void txtValue_Leave(object sender, EventArgs e)
        {
            Commit();
            mSuppressUpdates = false;
        }

        /// <summary> Called to synchronize the InSight target with the current contents of this
        /// control. This method should not be called directly. Instead, use
        /// <see cref="Commit"/> instead. This method is never called if the InSight
        /// is not online or does not have the desired <see cref="SolmetorCell"/>. </summary>
        protected override void UpdateInSight()
        {
            if (txtValue.Text != mLastValue)
            {
                if (InSight != null && InSight.State != SolmetorInSightState.Offline)
                {
                    if (CellLocation.IsValid)
                    {
                        var c = InSight.Results.Cells[CellLocation];
                        // Writes only if the cell is still an edit-string cell.
                        if (c != null && (c is SolmetorCellEditString))
                        {
                            try
                            {
                                InSight.SetString(CellLocation, txtValue.Text);
                                mLastValue = txtValue.Text;
                            }
                            catch (SolmetorNetworkException)
                            {
                                // A network failure disables the control until its enabled state is next updated.
                                this.Enabled = false;
                            }
                        }
                    }
                }
                base.UpdateInSight();
            }
        }

        private void txtValue_KeyUp(object sender, KeyEventArgs e)
        {
            // Return commits only in single-line mode. In multiline mode it falls to the length
            // check below.
            if (e.KeyCode == Keys.Return && !Multiline)
            {
                UpdateInSight();
                txtValue.SelectAll();
                mSuppressUpdates = false;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                txtValue.Text = mLastValue;
                txtValue.SelectAll();
                mSuppressUpdates = false;
            }
            else
            {
                //Correct for UTF8 character encoding in PC side
                Encoding encoding = IspEncoding.GetEncoding();

                string sVariableContent = txtValue.Text;
                // The limit applies to encoded bytes, not characters. With an encoding that uses
                // two bytes for é and a limit of 4, "abéé" (6 bytes) is cut to "abé" (4 bytes).
                if (encoding.GetByteCount(sVariableContent) > txtValue.MaxLength)
                {
                    while (sVariableContent.Length > 0 && encoding.GetByteCount(sVariableContent) > txtValue.MaxLength)
                    {
                        // Trailing characters are dropped one at a time until the text fits, or
                        // until it is empty.
                        sVariableContent = sVariableContent.Substring(0, sVariableContent.Length - 1);
                    }
                    txtValue.Text = sVariableContent;
                    // After trimming, the caret moves to the end of the text.
                    txtValue.SelectionStart = txtValue.Text.Length;
                }
            }
            // Marked handled for every key, not only Return and Escape.
            e.Handled = true;
        }

        private void txtValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            mSuppressUpdates = true;
        }

        private void txtValue_MouseUp(object sender, MouseEventArgs e)
        {
            //FXF-136: When copy paste huge text, the allowed string size will be wrong, 
            //can big big as the text. so  force to cut extra chars
            Encoding encoding = IspEncoding.GetEncoding();
            string sVariableContent = txtValue.Text;
            // Same byte-count trim as the key handler, applied after mouse input.
            if (encoding.GetByteCount(sVariableContent) > txtValue.MaxLength)
            {
                while (sVariableContent.Length > 0 && encoding.GetByteCount(sVariableContent) > txtValue.MaxLength)
                {
                    sVariableContent = sVariableContent.Substring(0, sVariableContent.Length - 1);
                }
                txtValue.Text = sVariableContent;
                txtValue.SelectionStart = txtValue.Text.Length;


            }
            // Cleared after a mouse action, so the next UpdateValue may replace the text.
            mSuppressUpdates = false;
        }

        private void txtValue_MouseClick(object sender, MouseEventArgs e)
        {
            // A click marks an edit in progress, like a key press.
            mSuppressUpdates = true;
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // SolmetorEditStringControl
            // 
            this.Name = "SolmetorEditStringControl";
            this.Size = new System.Drawing.Size(150, 21);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
