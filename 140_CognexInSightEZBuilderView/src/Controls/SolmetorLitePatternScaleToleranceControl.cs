using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using Cognex.InSight.Cell;
using Cognex.Explorer.Framework;
using Cognex.InSight.EZBuilderView.Properties;
using Cognex.InSight.Extensions;
using Cognex.Explorer.Framework.Resources;

namespace Cognex.InSight.EZBuilderView.Controls
{
    /// <summary>
    /// Control to specify scale tolerance of a pattern tool.
    /// </summary>
    public class SolmetorLitePatternScaleToleranceControl : SolmetorEditControlBase
    {
        private readonly StandardToggleButton mBtnValue;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTip;

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of SolmetorLitePatternScaleToleranceControl.
        /// </summary>
        public SolmetorLitePatternScaleToleranceControl()
        {
            InitializeComponent();
            mBtnValue = new StandardToggleButton();
            mBtnValue.Dock = DockStyle.Fill;
            mBtnValue.Image = Properties.Resources.LiteUIScaleTolerance;
            // CheckedChanged is not hooked here; it is first attached in UpdateValue. Until the
            // cell has been read once, toggling writes nothing.
            mBtnValue.AddToParent(this);
        }

        #endregion

        #region Private event handlers

        private void mBtnValue_CheckedChanged(object sender, EventArgs e)
        {
            UpdateInSight();
        }

        #endregion

        #region Private update methods

        /// <summary>
        /// Updates the cell value by reading data from the SolmetorInSight.
        /// </summary>
        protected override void UpdateValue()
        {
            string toolTipText = string.Empty;

            SolmetorCellCheckBox tCell = this.GetCell<SolmetorCellCheckBox>();
            if (tCell != null)
            {
                // The button is enabled only when the cell is enabled and its protection state is
                // not Disabled.
                mBtnValue.Enabled = tCell.Enabled && tCell.ProtectionState != SolmetorCellIPProtection.Unlicensed;
                mBtnValue.Text = tCell.Text;
                // The handler is detached while IsChecked mirrors the cell, so reading does not
                // write back. Removing before adding also keeps a single subscription over
                // repeated calls.
                mBtnValue.CheckedChanged -= this.mBtnValue_CheckedChanged;
                mBtnValue.IsChecked = tCell.Checked;
                mBtnValue.CheckedChanged += this.mBtnValue_CheckedChanged;
                toolTipText = GetComment(tCell);
            }
            else
            {
                // With no checkbox cell, the button is disabled and unchecked, but the handler
                // stays attached.
                mBtnValue.Enabled = false;
                mBtnValue.Text = string.Empty;
                mBtnValue.CheckedChanged -= this.mBtnValue_CheckedChanged;
                mBtnValue.IsChecked = false;
                mBtnValue.CheckedChanged += this.mBtnValue_CheckedChanged;
            }

            // The cell comment is shown when present, otherwise the generic scale tolerance text.
            mBtnValue.SetToolTip(toolTip, string.IsNullOrEmpty(toolTipText) ? FrameworkStrings.ScaleTolerance : toolTipText);
        }

        /// <summary>
        /// Updates the SolmetorInSight by writing data from the cell value.
        /// </summary>
        protected override void UpdateInSight()
        {
            // The write happens only for a live InSight, a valid location and a checkbox cell.
            // base.UpdateInSight still runs in every case.
            if (InSight != null && InSight.State != SolmetorInSightState.NotConnected)
            {
                if (CellLocation.IsValid)
                {
                    SolmetorCell cell = this.InSight.Results.Cells[CellLocation];
                    if (cell != null && cell is SolmetorCellCheckBox)
                    {
                        try
                        {
                            this.InSight.SetCheckBox(CellLocation, mBtnValue.IsChecked);
                        }
                        catch (SolmetorNetworkException)
                        {
                            // After a network failure the button is disabled until the next
                            // UpdateValue re-evaluates the cell.
                            mBtnValue.Enabled = false;
                        }
                    }
                }
            }
            base.UpdateInSight();
        }

        #endregion

        #region Private disposing methods

        /// <summary>
        /// Releases the unmanaged resources used by the SolmetorLitePatternScaleToleranceControl and optionally releases the managed resources
        /// </summary>
        /// <param name="disposing"> True to release both managed and unmanaged resources; false to release only unmanaged resources. </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Instantiation

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // SolmetorLiteScaleToleranceControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SolmetorLiteScaleToleranceControl";
            this.Size = new System.Drawing.Size(24, 24);
            this.ResumeLayout(false);

        }
        #endregion

    }

}
