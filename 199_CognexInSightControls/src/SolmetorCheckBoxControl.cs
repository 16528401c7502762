/*
 * Shows a checkbox cell of the InSight spreadsheet results in a docked CheckBoxX and writes user
 * changes back. UpdateControl looks up the cell at CellLocation and any covering comment tags,
 * then sets the enabled state, caption, check state and tooltip. A user toggle raises
 * CheckedChanged, which calls UpdateInSight to send the new state through SetCheckBox.
 * UpdateControl detaches that handler while it writes Checked, so refreshing from the InSight does
 * not send the same value straight back.
 */
using System;
using DevComponents.DotNetBar.Controls;

namespace Cognex.InSight.Controls
{
    /// <summary>
    /// A spreadsheet editor control to display and edit a check box cell's data,
    /// based on its current location.
    /// </summary>
    public class SolmetorCheckBoxControl : SolmetorEditControlBase
    {
        #region Member data
        /// <summary>
        /// Fills the control; its Text and Font feed PreferredWidth, and its Checked value is what
        /// UpdateInSight sends.
        /// </summary>
        private CheckBoxX chkValue;
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// Owns toolTip1, so disposing it in Dispose also releases the tooltip.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion

        #region Construction

        /// <summary>
        /// Explicit constructor for IDE support.
        /// </summary>
        public SolmetorCheckBoxControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Event handlers

        #region Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #endregion

        #region Overrides

        /// <summary>
        /// Gets the desired width of the checkbox control.
        /// </summary>
        /// <remarks>
        /// NOTE: Even if the checkbox's text changes,
        /// this width will remain the same.
        /// </remarks>
        public override int PreferredWidth
        {
            get
            {
                // A 24 pixel allowance is added to the truncated text width; for example, text
                // measuring 40.5 pixels gives 24 + 40 = 64.
                const int BORDERSIZE = 24;
                int width = BORDERSIZE;
                // The Graphics only serves to measure the caption in the checkbox's font and is
                // disposed by the using block.
                using (System.Drawing.Graphics g = chkValue.CreateGraphics())
                {
                    System.Drawing.SizeF sz = g.MeasureString(chkValue.Text, chkValue.Font);
                    width += (int)sz.Width;
                }
                return width;
            }
        }
        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
        	this.components = new System.ComponentModel.Container();
        	this.chkValue = new DevComponents.DotNetBar.Controls.CheckBoxX();
        	this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
        	this.SuspendLayout();
        	// 
        	// chkValue
        	// 
        	this.chkValue.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.chkValue.Location = new System.Drawing.Point(0, 0);
        	this.chkValue.Name = "chkValue";
        	this.chkValue.Size = new System.Drawing.Size(150, 24);
        	this.chkValue.TabIndex = 0;
        	this.chkValue.CheckedChanged += new System.EventHandler(this.chkValue_CheckedChanged);
        	// 
        	// SolmetorCheckBoxControl
        	// 
        	this.Controls.Add(this.chkValue);
        	this.Name = "SolmetorCheckBoxControl";
        	this.Size = new System.Drawing.Size(150, 24);
        	this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// The cell is used only when the InSight is set, not Offline, has results and a valid
        /// location, and the cell there is a SolmetorCellCheckBox.
        /// </summary>
        protected override void UpdateControl()
        {
            Cell.SolmetorCellCheckBox checkBox = null;
            string toolTip = string.Empty;

            if ((null != this.InSight) && (SolmetorInSightState.Offline != this.InSight.State) && this.InSight.Results != null)
            {
                // Look for the specified cell.
                if (this.CellLocation.IsValid)
                {
                    // Find the corresponding cell.
                    Cell.SolmetorCell cell = this.InSight.Results.Cells[this.CellLocation];

                    // Validate the cell type.
                    if (cell != null && cell is Cell.SolmetorCellCheckBox)
                    {
                        checkBox = cell as Cell.SolmetorCellCheckBox;

                        // Look for a comment attached to this cell.
                        foreach (Cognex.InSight.Internal.SolmetorCellTag tag in this.InSight.Results.CellTags)
                        {
                            // Every covering tag is checked, so the last comment found in CellTags
                            // wins.
                            if (tag.CellRange.Contains(this.CellLocation))
                            {
                                Cognex.InSight.Internal.SolmetorComment comment = Cognex.InSight.Internal.SolmetorComment.FromTag(tag);
                                if (comment != null)
                                {
                                    toolTip = comment.Text;
                                }
                            }
                        }
                    }
                }
            }

            if (checkBox != null)
            {
                // Editable only when the cell is enabled and its protection state is not
                // Unlicensed.
                this.chkValue.Enabled = checkBox.Enabled && checkBox.ProtectionState !=
                    Cell.SolmetorCellIPProtection.Unlicensed;
                this.chkValue.Text = checkBox.Text;
                // Detaching the handler around the Checked assignment stops the refresh from
                // raising UpdateInSight and writing the InSight's own value back to it.
                this.chkValue.CheckedChanged -= new EventHandler(chkValue_CheckedChanged);
                this.chkValue.Checked = checkBox.Checked;
                this.chkValue.CheckedChanged += new EventHandler(chkValue_CheckedChanged);
            }
            else
            {
                // Without a matching cell the box is disabled, blanked and unchecked, again with
                // the handler detached so the reset sends nothing.
                this.chkValue.Enabled = false;
                this.chkValue.Text = string.Empty;
                this.chkValue.CheckedChanged -= new EventHandler(chkValue_CheckedChanged);
                this.chkValue.Checked = false;
                this.chkValue.CheckedChanged += new EventHandler(chkValue_CheckedChanged);
            }

            // Always set, so a missing comment clears any earlier tooltip.
            this.toolTip1.SetToolTip(this.chkValue, toolTip);
        }

        private void chkValue_CheckedChanged(object sender, EventArgs e)
        {
            UpdateInSight();
        }
        /// <summary>
        /// Checks the online state, the location and the cell type again before writing, because
        /// the cell at this location may have changed since the last refresh.
        /// </summary>
        protected override void UpdateInSight()
        {
            if ((null != this.InSight) && (this.InSight.State != SolmetorInSightState.Offline))
            {
                // Look for the specified cell.
                if (this.CellLocation.IsValid)
                {
                    // Find the corresponding cell.
                    Cell.SolmetorCell cell = this.InSight.Results.Cells[this.CellLocation];

                    // Validate the cell type.
                    if (cell != null && cell is Cell.SolmetorCellCheckBox)
                    {
                        try
                        {
                            // Sends the box's current state, which a user toggle has just changed.
                            this.InSight.SetCheckBox(this.CellLocation, this.chkValue.Checked);
                        }
                        catch (SolmetorNetworkException)
                        {
                            // A network failure disables the box until the next UpdateControl sets
                            // Enabled again.
                            this.chkValue.Enabled = false;
                        }
                    }
                }
            }

            // Runs whether or not the write was attempted or succeeded.
            base.UpdateInSight();
        }
    }
}
