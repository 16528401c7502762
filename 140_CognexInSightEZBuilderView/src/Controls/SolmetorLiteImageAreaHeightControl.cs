/*
 * Edits an image area's start and end with one range track bar bound to two integer cells.
 * UpdateTrackBarValue loads the start cell directly and converts the end cell into a track-bar end
 * position. UpdateInSight applies the inverse conversion and writes both cells when the track bar
 * has moved away from the last synced values. Track bar changes go through DelayedUpdateInSight,
 * while Commit writes at once.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.Explorer.Framework.Resources;
using Cognex.InSight.Cell;

namespace Cognex.InSight.EZBuilderView.Controls
{
    public class SolmetorLiteImageAreaHeightControl : SolmetorLiteImageAcquisitionTrackBarControl
    {
        #region Attributes

        private readonly LiteUIRangeTrackBar trbValue;

        /// <summary>
        /// Fallback range used when either cell is missing or is not an integer edit cell.
        /// </summary>
        private const float mDefaultMinimum = 0;
        private const float mDefaultMaximum = 255;
        private const float mDefaultStart = 0;
        private const float mDefaultEnd = 0;

        /// <summary>
        /// Last values synced with the sensor, both in track-bar units. UpdateInSight writes only
        /// when the track bar differs from them.
        /// </summary>
        private int mStartLastValue;
        private int mEndLastValue;

        private IContainer components;

        /// <summary>
        /// The start cell uses the base CellLocation, so only the end cell needs its own field.
        /// </summary>
        private SolmetorCellLocation mEndCellLocation = SolmetorCellLocation.Invalid;

        #endregion

        #region Constructor

        public SolmetorLiteImageAreaHeightControl()
        {
            InitializeComponent();

            trbValue = new LiteUIRangeTrackBar(true);
            trbValue.Dock = DockStyle.Fill;
            trbValue.RangeChanged += trbValue_RangeChanged;
            trbValue.AddToParent(this);
        }

        #endregion Constructor

        #region Event

        private void trbValue_RangeChanged(object sender, EventArgs e)
        {
            DelayedUpdateInSight();
        }

        #endregion

        #region Properties

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual SolmetorCellLocation StartCellLocation
        {
            get { return CellLocation; }
            set
            {
                // Setting a location reloads the track bar and re-evaluates whether it can be
                // edited.
                CellLocation = value;
                UpdateValue();
                UpdateEnabled();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual SolmetorCellLocation EndCellLocation
        {
            get { return mEndCellLocation; }
            set
            {
                mEndCellLocation = value;
                UpdateValue();
                UpdateEnabled();
            }
        }

        public override int PreferredWidth
        {
            get { return trbValue.GetPreferredWidth(); }
        }

        #endregion Properties

        #region Protected Member

        protected override void UpdateEnabled()
        {
            trbValue.Enabled = CanEditCell(StartCellLocation, EndCellLocation);
        }

        protected override bool UpdateTrackBarValue()
        {
            var initialized = false;

            var startCell = GetCell<SolmetorCellEditInt>(StartCellLocation);
            var endCell = GetCell<SolmetorCellEditInt>(EndCellLocation);

            using (trbValue.SuspendNotifications())
            {
                if (startCell != null && endCell != null)
                {
                    trbValue.Minimum = startCell.MinValue;
                    trbValue.Maximum = startCell.MaxValue;

                    // Start is moved only when the cell value lies within the cell's range, but
                    // mStartLastValue records the value either way.
                    if (startCell.MinValue <= startCell.Value && startCell.Value <= startCell.MaxValue)
                    {
                        trbValue.Start = startCell.Value;
                    }
                    mStartLastValue = startCell.Value;

                    // The end cell's value is offset from the track-bar end by the start value and
                    // the difference of the two maxima. For example, start max 479, end max 480,
                    // start 100 and end cell 100 give an end position of 100 + 100 - 1 = 199.
                    var endSetValue = endCell.Value + startCell.Value - (endCell.MaxValue - startCell.MaxValue);
                    if (endCell.MinValue <= endCell.Value && endCell.Value <= endCell.MaxValue)
                    {
                        trbValue.End = endSetValue;
                    }
                    mEndLastValue = endSetValue;

                    initialized = true;
                }
                else
                {
                    trbValue.Minimum = mDefaultMinimum;
                    trbValue.Maximum = mDefaultMaximum;
                    trbValue.Start = mDefaultStart;
                    trbValue.End = mDefaultEnd;
                }
            }
            // The tooltip shows the inclusive height End - Start + 1, so a range of 100 to 199
            // shows 100.
            trbValue.SetToolTip(string.Format(FrameworkStrings.ImageAreaHeightStartEnd, trbValue.End - trbValue.Start + 1, trbValue.Start, trbValue.End), null);

            // Returning false makes the base class keep reloading on later updates, even during
            // live acquisition.
            return initialized;
        }

        public override void Commit()
        {
            base.Commit();

            UpdateInSight();
        }

        protected override void UpdateInSight()
        {
            var startValue = Convert.ToInt32(trbValue.Start);
            var endValue = Convert.ToInt32(trbValue.End);
            // When neither value has changed since the last sync, nothing is done, not even
            // base.UpdateInSight.
            if (startValue != mStartLastValue || endValue != mEndLastValue)
            {
                if (InSight != null && InSight.State != SolmetorInSightState.Disconnected)
                {
                    if (StartCellLocation.IsValid)
                    {
                        if (EndCellLocation.IsValid)
                        {
                            var startCell = InSight.Results.Cells[this.StartCellLocation];
                            var endCell = InSight.Results.Cells[this.EndCellLocation];

                            var startIntCell = startCell as SolmetorCellEditInt;
                            var endIntCell = endCell as SolmetorCellEditInt;
                            if (startIntCell != null && endIntCell != null)
                            {
                                try
                                {
                                    // This is the inverse of the load conversion. With the numbers
                                    // above, 199 - 100 + 1 = 100 is written to the end cell.
                                    var endInt = endValue - startValue + (endIntCell.MaxValue - startIntCell.MaxValue);
                                    // Both cells are written only if both values fit their cell
                                    // ranges. Otherwise nothing is written and the last values
                                    // stay as they were.
                                    if (startIntCell.MinValue <= startValue && startValue <= startIntCell.MaxValue && endIntCell.MinValue <= endInt && endInt <= endIntCell.MaxValue)
                                    {
                                        InSight.SetInteger(this.StartCellLocation, startValue);
                                        mStartLastValue = startValue;

                                        InSight.SetInteger(this.EndCellLocation, endInt);
                                        // The track-bar end is stored, not endInt, which keeps the
                                        // same units that UpdateTrackBarValue stores.
                                        mEndLastValue = endValue;
                                    }
                                }
                                catch (SolmetorNetworkException)
                                {
                                    // A network failure while writing disables the control.
                                    ForceDisabled = true;
                                }
                            }
                        }
                    }
                }
                base.UpdateInSight();
            }
        }

        #endregion Protected Member

        #region Override

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Override

        #region Component Designer generated code

        private void InitializeComponent()
        {
            components = new Container();
            SuspendLayout();
            // 
            // SolmetorLiteImageAreaHeightControl
            // 
            Name = "SolmetorRangeTrackBarIntControl";
            Size = new Size(150, 21);
            ResumeLayout(false);
        }

        #endregion
    }
}
