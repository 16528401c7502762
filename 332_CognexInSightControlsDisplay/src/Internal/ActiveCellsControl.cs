using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// User control used to set the active cell limits. 
    /// </summary>
    internal partial class ActiveCellsControl : UserControl, IActiveCellsView, IFenvavelPermissionBased
    {
        private int mMin;
        private int mMax;

        private int mActiveCellLimit;
        private int mActiveCellIncr;

        private readonly IActiveCellsController mController;

        public ActiveCellsControl()
        {
            InitializeComponent();
            mController = new ActiveCellsController(this);
            sliderActiveCells.ValueChanged += sliderActiveCells_ValueChanged;
        }

        /// <summary>
        /// Call this in response to a user's clicking "OK."
        /// </summary>
        public void OnOK()
        {
            mController.OnOK();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Displays the ActiveCellLimit Text by setting up the min, max, 
        /// current, and increment values in the track bar.
        /// </summary>
        private void DisplayActiveCellLimits()
        {
            // Skips any update while the values are inconsistent, which can happen mid-way as Min,
            // Max and the limit are set one at a time. The controller sets Min, then Max, then the
            // limit, so only the last call sees a complete triple.
            if (mMax < mMin || mActiveCellLimit < mMin)
                return;

            lblActiveCellsLimitMin.Text = mMin.ToString();
            lblActiveCellLimitMax.Text = mMax.ToString();

            sliderActiveCells.Enabled = true;
            sliderActiveCells.SmallChange = 1;
            sliderActiveCells.TickFrequency = 1;
            sliderActiveCells.LargeChange = 1;

            int range = mMax - mMin;

            // With a single allowed value the slider is disabled and parked at that value, so the
            // label reads the real limit.
            if (range == 0)
            {
                sliderActiveCells.Enabled = false;
                sliderActiveCells.Minimum = mMin;
                sliderActiveCells.Maximum = mMax;
                mActiveCellIncr = 0;
                sliderActiveCells.Value = mMin;
            }
            else
            {
                // Picks the first divisor that splits the range evenly, giving a tick every
                // range/divisor cells. Example: range 120 gives ticks every 12; range 14 fails 10,
                // 8 and 6 and gives ticks every 3 with divisor 4.
                int[] divisorList = { 10, 8, 6, 4, 1 };
                for (int i = 0; i < divisorList.Length; ++i)
                {
                    int currentDivisor = divisorList[i];

                    // Checks if a valid increment is present first. If not, goes to the next divisor.
                    if (range % currentDivisor == 0)
                    {
                        // Divisor 1 always fits (e.g. range 7), so the slider always gets the new
                        // bounds and value.
                        mActiveCellIncr = range / currentDivisor;
                        sliderActiveCells.Minimum = mMin;
                        sliderActiveCells.Maximum = mMax;
                        // Minimum and Maximum are set before Value so the new value is not
                        // rejected by the old bounds. Setting Value fires ValueChanged, which
                        // refreshes the label.
                        sliderActiveCells.Value = mActiveCellLimit;
                        sliderActiveCells.TickFrequency = mActiveCellIncr;
                        // Ends the loop after the first matching divisor, like a break.
                        i = divisorList.Length;
                    }
                }
            }

            // Update the text on the label with the track bar's current value
            UpdateTextValue();
        }

        /// <summary>
        /// Track bar's ValueChanged event handler.
        /// Updates the text on the label with the track bar's current value.
        /// </summary>
        private void sliderActiveCells_ValueChanged(object sender, EventArgs e)
        {
            UpdateTextValue();
        }

        /// <summary>
        /// Updates the active cell limit value and the label value.
        /// </summary>
        private void UpdateTextValue()
        {
            // Copies the slider position back into the limit, so ActiveCellsLimit returns whatever
            // the user dragged to. The controller compares this against its own copy on OK.
            mActiveCellLimit = sliderActiveCells.Value;
            lblCellsLimit.Text = mActiveCellLimit + " " + Resources.InSightDisplay.Units;
        }

        #region IActiveCellsView Members

        /// <summary>
        /// Gets or sets the number of active cells to draw.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ActiveCellsLimit
        {
            get { return mActiveCellLimit; }
            set
            {
                mActiveCellLimit = value;
                DisplayActiveCellLimits();
            }
        }

        /// <summary>
        /// Gets or sets the minimum number of active cells allowed.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Min
        {
            get { return mMin; }
            set
            {
                mMin = value;
                DisplayActiveCellLimits();
            }
        }

        /// <summary>
        /// Gets or sets the maximum number of active cells allowed.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Max
        {
            get { return mMax; }
            set
            {
                mMax = value;
                DisplayActiveCellLimits();
            }
        }

        /// <summary>
        /// Gets or sets the InSight object to be displayed.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorInSight InSight
        {
            get { return mController.InSight; }
            set
            {
                mController.InSight = value;
                // Re-evaluates Enabled for the user attached to the new InSight.
                this.UpdatePermissionsFromInSight(value);
            }
        }

        /// <summary>
        /// Holds the Active cells setting from the EV command.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Settings
        {
            get { return mController.Settings; }
            set { mController.Settings = value; }
        }

        /// <summary>
        /// Holds the Active cells Error message.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ActiveCellsLimitError
        {
            get { return Resources.InSightDisplay.ErrorOccurredActiveCellsLimit; }
        }

        public void UpdatePermissions(ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser)
        {
            // Disables the whole control, slider included, for users without modify rights on
            // IS.CFG.
            Enabled = inSightUser.HasModifyPermission("IS.CFG");
        }

        #endregion
    }
}
