using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Cell;

namespace Cognex.InSight.EZBuilderView.Controls
{
    /// <summary> Implements a Cell Value Set text box edit control for string
    /// labels. </summary>
    [Designer(typeof(SolmetorEditControlBase.Designer))]
    public class SolmetorEditLabelControl : SolmetorEditControlBase
    {
        private readonly EasyBuilderTextBox txtValue;
        private string mLastValue = String.Empty;
        private bool mSuppressUpdates;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTip1;

        /// <summary> Creates a new <see cref="SolmetorEditLabelControl"/>. </summary>
        public SolmetorEditLabelControl()
        {
            InitializeComponent();
            txtValue = EasyBuilderControlFactory.Factory.CreateTextBox();
            txtValue.Dock = DockStyle.Fill;
            txtValue.TextChanged += txtValue_TextChanged;
            txtValue.KeyUp += txtValue_KeyUp;
            txtValue.KeyPress += txtValue_KeyPress;
            txtValue.Leave += txtValue_Leave;
            txtValue.AddToParent(this);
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

        /// <summary>
        /// The string cell at CellLocation, but only if its expression starts with a single quote.
        /// Otherwise this is null.
        /// </summary>
        SolmetorCellString LabelCell
        {
            get
            {
                SolmetorCellString cell = GetCell<SolmetorCellString>();
                if (cell != null)
                {
                    // Let's make sure the user didn't just set this location to a target cell.
                    string exp = cell.GetExpression();
                    if (!exp.StartsWith("'"))
                    {
                        cell = null;
                    }
                }
                return cell;
            }
        }

        /// <summary> Called to synchronize the control's enabled state to the
        /// currently known state. By default, enabling or disabling this control
        /// synchronises the <see cref="Control.Enabled"/> state of all contained
        /// child controls. </summary>
        protected override void UpdateEnabled()
        {
            // Enabled only when the cell can be edited and holds a quoted label.
            this.Enabled = CanEditCell(new SolmetorCellLocation[0]) && LabelCell != null;
        }

        /// <summary> Called to synchronize the control with changes to the
        /// associated <see cref="SolmetorJob"/>. Should be implemented to reflect
        /// any available changes. </summary>
        protected override void UpdateValue()
        {
            var comment = string.Empty;
            var label = String.Empty;
            // An 8-character limit applies with no label cell. A label cell raises it to 32.
            int maxLength = 8;

            SolmetorCellString cell = LabelCell;
            if (cell != null)
            {
                maxLength = 32;
                label = cell.Text;
                comment = GetComment(cell);
            }
            else
            {
                // With no label cell, typing suppression is dropped so the empty default is shown.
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
                    txtValue.Text = label;
                    mLastValue = label;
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
                // Text set through this property is recorded as last sent, so a later Commit does
                // not resend it unchanged.
                txtValue.TextChanged -= txtValue_TextChanged;
                txtValue.Text = value;
                mLastValue = value;
                txtValue.TextChanged += txtValue_TextChanged;
            }
        }

        private void txtValue_Leave(object sender, EventArgs e)
        {
            // Leaving commits the typed text before suppression is cleared and device updates can
            // replace it.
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
                        if (c != null)
                        {
                            string exp = c.GetExpression();
                            // Writes only if the cell is still a string cell whose expression
                            // starts with a quote.
                            if ((c is SolmetorCellString) && exp.StartsWith("'"))
                            {
                                try
                                {
                                    // The leading quote keeps the label as literal text. For
                                    // example, typing Pass sends the expression 'Pass.
                                    exp = String.Format("'{0}", txtValue.Text);
                                    InSight.SetExpression(CellLocation, exp, true);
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
                }
                // Reached whenever the text differs from the last one sent, whether or not a write
                // happened.
                base.UpdateInSight();
            }
        }

        private void txtValue_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                UpdateInSight();
                // Selecting everything lets the next typed text replace the committed label.
                txtValue.SelectAll();
                e.Handled = true;
                mSuppressUpdates = false;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // Escape restores the last text sent or set through Text.
                txtValue.Text = mLastValue;
                txtValue.SelectAll();
                e.Handled = true;
                mSuppressUpdates = false;
            }
        }

        private void txtValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Any key press marks an edit in progress until Leave, Return or Escape.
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
            // SolmetorEditLabelControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SolmetorEditLabelControl";
            this.Size = new System.Drawing.Size(150, 24);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
