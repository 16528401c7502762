/*
 * Binds one toggle button to a list-box cell that offers two entries, so that unchecked means
 * index 0 and checked means index 1. UpdateValue copies the cell's selected index into the
 * button's check state and sets its tooltip. A change of the check state writes the matching index
 * back to the sensor. The button is enabled only when the cell can be edited and has exactly two
 * selections.
 */
using System;
using System.Windows.Forms;
using Cognex.Common;
using Cognex.Explorer.Framework.Resources;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.UI;

namespace Cognex.InSight.EZBuilderView.Controls
{
    public partial class SolmetorLiteWindowModeControl : SolmetorEditControlBase
    {
        /// <summary>
        /// Index written when the button is checked; mBinningIndex keeps its default of 0 and is
        /// written when it is unchecked.
        /// </summary>
        private int mDigitalZoomIndex = 1;

        private readonly ToggleButton btnDigitalZoom;

        private int mBinningIndex;

        public SolmetorLiteWindowModeControl()
        {
            InitializeComponent();

            this.btnDigitalZoom = new ToggleButton();
            this.btnDigitalZoom.Margin = new Padding(0, 0, 0, 0);
            this.btnDigitalZoom.Anchor = (AnchorStyles.Left | AnchorStyles.Right);
            this.btnDigitalZoom.Text = FrameworkStrings.DigitalZoom;

            this.tlpMain.Controls.Add(this.btnDigitalZoom, 0, 0);
        }

        protected override void UpdateValue()
        {
            string comment = string.Empty;

            SolmetorCellListBox cell = this.GetCell<SolmetorCellListBox>();
            if (cell != null)
            {
                comment = GetComment(cell);
            }

            // Only a two-entry list fits a two-state button; any other cell, or no cell, leaves
            // the button unchecked.
            if ((cell != null) && (cell.NumSelections == 2))
            {
                // The handler is detached while Checked is set, so showing the sensor's value does
                // not write it straight back; removing before adding also keeps at most one
                // subscription, even on the first call when none exists.
                this.btnDigitalZoom.CheckStateChanged -= chkDigitalZoom_CheckStateChanged;

                // Value 0 unchecks and value 1 checks; a value matching neither index leaves the
                // check state unchanged.
                if (cell.Value == mBinningIndex)
                {
                    this.btnDigitalZoom.Checked = false;
                }

                if (cell.Value == mDigitalZoomIndex)
                {
                    this.btnDigitalZoom.Checked = true;
                }

                this.btnDigitalZoom.CheckStateChanged += chkDigitalZoom_CheckStateChanged;
            }
            else
            {
                this.btnDigitalZoom.CheckStateChanged -= chkDigitalZoom_CheckStateChanged;
                this.btnDigitalZoom.Checked = false;

                this.btnDigitalZoom.CheckStateChanged += chkDigitalZoom_CheckStateChanged;;
            }

            // The cell's comment wins over the default text whenever it is not empty.
            this.ttDigitalZoom.SetToolTip(this.btnDigitalZoom, string.IsNullOrEmpty(comment) ? FrameworkStrings.UseDigitalZoomMode : comment);
        }

        protected override void UpdateEnabled()
        {
            bool enabled = false;
            if (this.CanEditCell(this.CellLocation))
            {
                SolmetorCellListBox cell = this.GetCell<SolmetorCellListBox>();
                if ((cell != null) && (cell.NumSelections == 2))
                {
                    enabled = true;
                }
            }

            this.Enabled = enabled;
        }

        private void chkDigitalZoom_CheckStateChanged(object sender, EventArgs e)
        {
            // Checking sends index 1 and unchecking sends index 0.
            UpdateInSight(this.btnDigitalZoom.IsChecked ? this.mDigitalZoomIndex : this.mBinningIndex);
        }

        private void UpdateInSight(int val)
        {
            if (this.InSight != null && this.InSight.State != SolmetorInSightState.Offline)
            {
                if(this.CellLocation.IsValid)
                {
                    SolmetorCell solmetorCell = this.InSight.Results.Cells[this.CellLocation];
                    if (solmetorCell != null && solmetorCell is SolmetorCellListBox)
                    {
                        // A network failure sets ForceDisabled instead of rethrowing;
                        // base.UpdateInSight runs whether or not the write was attempted.
                        try
                        {
                            this.InSight.SetListBoxIndex(this.CellLocation, val);
                        }
                        catch (SolmetorNetworkException)
                        {
                            // Set Force Disable flag
                            ForceDisabled = true;
                        }
                    }
                }
            }

            base.UpdateInSight();
        }
    }
}
