/*
 * A single toggle button edits a two-choice list-box cell that selects pass polarity: checked
 * means the black polarity index, and unchecked means the white one. UpdateValue reads the cell,
 * sets the button's checked state with its handler detached so the read is not echoed back, and
 * sets the tooltip. A user toggle then writes the matching index through SetListBoxIndex. A
 * network failure during that write sets ForceDisabled and logs the exception.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using Cognex.Common;
using Cognex.InSight.Cell;
using Cognex.Explorer.Framework.Common;
using Cognex.InSight.EZBuilderView.Properties;
using Cognex.InSight.EZBuilderView.Tools;
using Cognex.InSight.Extensions;
using Cognex.Explorer.Framework.Resources;

namespace Cognex.InSight.EZBuilderView.Controls
{
    /// <summary>
    /// Lite control used to set pass polarity.
    /// </summary>
    public class SolmetorLitePixelCountPolarityControl : SolmetorEditControlBase
    {
        private readonly EasyBuilderToggleButton mBtnChangePolarity;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip ttChangePolarity;
        private System.Windows.Forms.ToolTip ttBlack;

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of SolmetorLitePixelCountPolarityControl.
        /// </summary>
        public SolmetorLitePixelCountPolarityControl()
        {
            InitializeComponent();

            mBtnChangePolarity = new StandardToggleButton();
            // The button's root control is added straight to Controls with zero margin, so it
            // fills this control.
            mBtnChangePolarity.RootControl.Margin = new Padding(0);
            mBtnChangePolarity.Dock = DockStyle.Fill;
            mBtnChangePolarity.ImageAlignment = ContentAlignment.MiddleCenter;
            mBtnChangePolarity.Image = Properties.Resources.LiteUIChangePolarity;
            this.Controls.Add(mBtnChangePolarity.RootControl);
        }

        #endregion

        #region Private event handlers

        /// <summary>
        /// The checked state maps straight onto a list index; this handler is first subscribed in
        /// UpdateValue, not in the constructor.
        /// </summary>
        private void mBtnChangePolarity_CheckedChanged(object sender, EventArgs e)
        {
            UpdateInSight((mBtnChangePolarity.IsChecked) ? CountPixels.BlackPolarityIndex : CountPixels.WhitePolarityIndex);
        }

        #endregion

        #region Private update methods

        /// <summary>
        /// Updates the cell value by reading data from the SolmetorInSight.
        /// </summary>
        protected override void UpdateValue()
        {
            string toolTipText = string.Empty;

            SolmetorCellListBox tCell = this.GetCell<SolmetorCellListBox>();
            if (tCell != null)
            {
                // The button is synced, and its handler attached, only when the cell offers
                // exactly two selections. Otherwise the checked state is left unchanged, and
                // toggling writes nothing until such a cell has been read.
                if (tCell.NumSelections == 2)
                {
                    mBtnChangePolarity.CheckedChanged -= this.mBtnChangePolarity_CheckedChanged;
                    mBtnChangePolarity.IsChecked = tCell.Value == CountPixels.BlackPolarityIndex;
                    mBtnChangePolarity.CheckedChanged += this.mBtnChangePolarity_CheckedChanged;
                }
                toolTipText = GetComment(tCell);
            }

            // The cell's comment takes priority for the tooltip; the fixed string is used when
            // there is no cell or its comment is empty.
            if (string.IsNullOrEmpty(toolTipText))
            {
                toolTipText = FrameworkStrings.InvertSelectedPixels;
            }

            mBtnChangePolarity.SetToolTip(ttChangePolarity, toolTipText);
        }

        /// <summary>
        /// Updates the SolmetorInSight by writing data from the cell value.
        /// </summary>
        private void UpdateInSight(int index)
        {
            // The index is written only when the sensor is connected, the location is valid and
            // the cell is a list box; in every case base.UpdateInSight still runs afterward.
            if (InSight != null && InSight.State != SolmetorInSightState.NotConnected)
            {
                if (CellLocation.IsValid)
                {
                    SolmetorCell cell = this.InSight.Results.Cells[CellLocation];
                    if (cell is SolmetorCellListBox)
                    {
                        try
                        {
                            this.InSight.SetListBoxIndex(CellLocation, index);
                        }
                        catch (SolmetorNetworkException ex)
                        {
                            // After a network failure the control stays disabled through
                            // ForceDisabled, and the exception is logged rather than thrown again.
                            ForceDisabled = true;
                            ExceptionHelper.LogAndDebug(ex, null);
                        }
                    }
                }
            }

            base.UpdateInSight();
        }

        #endregion
        
        #region Private disposing methods

        /// <summary>
        /// Releases the unmanaged resources used by the SolmetorLitePixelCountPolarityControl and optionally releases the managed resources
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
            this.ttChangePolarity = new System.Windows.Forms.ToolTip(this.components);
            this.ttBlack = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // SolmetorLitePolarityControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SolmetorLitePolarityControl";
            this.Size = new System.Drawing.Size(48, 24);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
