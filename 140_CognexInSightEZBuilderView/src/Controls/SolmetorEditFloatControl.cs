using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Cell;

namespace Cognex.InSight.EZBuilderView.Controls
{
    /// <summary> Implements a Cell Value Set edit control for floating point values. </summary>
    [Designer(typeof(SolmetorEditControlBase.Designer))]
    public class SolmetorEditFloatControl : SolmetorEditControlBase
    {
        private readonly EasyBuilderUpDown updValue;
        /// <summary>
        /// Starts at positive infinity so the first UpdateInSight sees any finite value as changed
        /// and sends it.
        /// </summary>
        private double mLastValue = Double.PositiveInfinity;
        /// <summary>
        /// Nesting depth of SuspendUpdates calls. Updates are suspended while this is above zero.
        /// </summary>
        private int mSuspendUpdatesCount;
        /// <summary>
        /// Holds the latest value given to ManualUpdateToValue while suspended. Only the most
        /// recent one is kept.
        /// </summary>
        private float? mSuspendedValue;
        /// <summary>
        /// Set while the user is typing, so UpdateValue does not overwrite the edit in progress.
        /// Cleared on Leave, Return or Escape.
        /// </summary>
        private bool mSuppressUpdates;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTip1;

        /// <summary> Creates a new <see cref="SolmetorEditFloatControl"/>. </summary>
        public SolmetorEditFloatControl()
        {
            InitializeComponent();
            updValue = EasyBuilderControlFactory.Factory.CreateUpDown();
            updValue.Dock = DockStyle.Fill;
            updValue.ValueChanged += updValue_ValueChanged;
            updValue.KeyPress += updValue_KeyPress;
            updValue.KeyUp += updValue_KeyUp;
            updValue.Leave += updValue_Leave;
            SuspendLayout();
            updValue.AddToParent(this);
            ResumeLayout(false);

        }

        /// <summary> Manually updates the associated cell and label to the given value. </summary>
        /// <param name="value"> The value. </param>
        public void ManualUpdateToValue(float value)
        {
            // The value is written as given, without the rounding and limit check that
            // UpdateInSight applies.
            if (mSuspendUpdatesCount == 0)
            {
                this.InSight.SetFloat(CellLocation, value);
                SetLastValue(value);
            }
            else
            {
                // A later call replaces an earlier pending value. ResumeUpdates writes only the
                // last one.
                mSuspendedValue = value;
            }
        }

        private void SetLastValue(double value)
        {
            mLastValue = value;
        }

        /// <summary> Suspends this editor's automatic InSight update mechanism. </summary>
        /// <remarks> This method can be called multiple times. Each call must be
        /// matched with a call to <see cref="ResumeUpdates"/>. </remarks>
        public void SuspendUpdates()
        {
            mSuspendUpdatesCount++;
        }

        /// <summary> Resumse this editor's automatic InSight update mechanism. </summary>
        /// <remarks> This method can be called multiple times. Each call is matched with
        /// a call to <see cref="SuspendUpdates"/>. Only after the number of calls to
        /// <see cref="ResumeUpdates"/> matches the number of calls to <see cref="SuspendUpdates"/>
        /// are automatic updates to InSight resumed. </remarks>
        public void ResumeUpdates()
        {
            // Clamping keeps the count at zero when resumes outnumber suspends. For example, two
            // suspends and three resumes give 0, not -1.
            mSuspendUpdatesCount = SolmetorMath.Clamp(mSuspendUpdatesCount - 1, 0, Int32.MaxValue);
            if (mSuspendUpdatesCount == 0 && mSuspendedValue.HasValue)
            {
                // The count is zero here, so this call writes the value directly instead of
                // storing it again.
                ManualUpdateToValue(mSuspendedValue.Value);
                mSuspendedValue = null;
            }
        }

        /// <summary> Returns a flag indicating if updates to InSight are currently suspended
        /// by one or more calls to <see cref="SuspendUpdates"/>. </summary>
        /// <seealso cref="SuspendUpdates"/> <seealso cref="ResumeUpdates"/>
        public bool UpdatesSuspended
        {
            get
            {
                return mSuspendUpdatesCount > 0;
            }
        }

        /// <summary> Called by the parent to get the
        /// control's ideal width. </summary>
        public override int PreferredWidth
        {
            get
            {
                return updValue.GetPreferredWidth();
            }
        }

        /// <summary> Called to synchronize the control with changes to the
        /// associated <see cref="SolmetorJob"/>. Should be implemented to reflect
        /// any available changes. </summary>
        protected override void UpdateValue()
        {
            base.UpdateValue();
            var comment = string.Empty;
            // Defaults used when no edit-float cell is found: 0 to 100 with three decimal places.
            int decimalPlaces = 3;
            double maxValue = 100;
            double minValue = 0;
            double currValue = 0;

            SolmetorCellEditFloat cell = GetCell<SolmetorCellEditFloat>();
            if (cell != null)
            {
                maxValue = cell.MaxValue;
                minValue = cell.MinValue;
                // A pending suspended value is shown in place of the device value. It is clamped
                // to the cell limits, so 12.5 with limits 0 to 10 shows as 10.
                currValue = SolmetorMath.Clamp((double)(mSuspendedValue ?? cell.Value), minValue, maxValue);
                decimalPlaces = GetFormatDecimalPlaces(cell);
                comment = GetComment(cell);
            }
            else if (!mSuspendedValue.HasValue)
            {
                // With no cell and nothing pending, typing suppression is dropped so the defaults
                // are shown.
                mSuppressUpdates = false;
            }

            if (!mSuppressUpdates)
            {
                // Detached so setting Value does not fire Commit and write back to the device. The
                // finally block reattaches it even if a setter throws.
                updValue.ValueChanged -= updValue_ValueChanged;
                try
                {
                    // The shown value counts as already sent, so UpdateInSight skips it until the
                    // user changes it.
                    SetLastValue(currValue);
                    updValue.DecimalPlaces = decimalPlaces;

                    // Falls back to the full double range when the cell's limits are not a valid
                    // range or the value lies outside them.
                    if (!SolmetorMath.IsValidRange(minValue, maxValue) || !SolmetorMath.IsInRange(currValue, minValue, maxValue))
                    {
                        updValue.Minimum = Double.MinValue;
                        updValue.Maximum = Double.MaxValue;
                    }
                    else
                    {
                        updValue.Minimum = minValue;
                        updValue.Maximum = maxValue;
                    }
                    updValue.Value = currValue;
                    updValue.SetToolTip(toolTip1, comment);
                }
                finally
                {
                    updValue.ValueChanged += updValue_ValueChanged;
                }
            }
        }

        /// <summary> Commits the current contents of this control to InSight. </summary>
        public override void Commit()
        {
            base.Commit();
            UpdateInSight();
        }

        private void updValue_ValueChanged(object sender, EventArgs e)
        {
            // Every value change, including arrow steps, is committed at once.
            Commit();
        }

        private void updValue_Leave(object sender, EventArgs e)
        {
            mSuppressUpdates = false;
        }
        
        /// <summary> Called to synchronize the InSight target with the current contents of this
        /// control. This method should not be called directly. Instead, use
        /// <see cref="Commit"/> instead. This method is never called if the InSight
        /// is not online or does not have the desired <see cref="SolmetorCell"/>. </summary>
        protected override void UpdateInSight()
        {
            // While suspended, control edits are not sent. Pending values go through
            // ManualUpdateToValue instead.
            if(UpdatesSuspended)
                return;

            double val = updValue.Value;

            if (val != mLastValue)
            {
                if (InSight != null && InSight.State != SolmetorInSightState.Offline)
                {
                    if (CellLocation.IsValid)
                    {
                        var c = InSight.Results.Cells[CellLocation];
                        SolmetorCellEditFloat cell = c as SolmetorCellEditFloat;
                        if (cell != null)
                        {
                            try
                            {
                                int decimalPlaces = GetFormatDecimalPlaces(cell);
                                // Rounded to the cell's format decimals before the limit check.
                                // For example, 1.23456 with 2 places becomes 1.23.
                                val = Math.Round(val, decimalPlaces);
                                // Out-of-range values are not sent, and mLastValue stays
                                // unchanged.
                                if (cell.MinValue <= val && val <= cell.MaxValue)
                                {
                                    // SetFloat takes a float, so precision beyond float is
                                    // dropped.
                                    InSight.SetFloat(CellLocation, (float)val);
                                    SetLastValue(val);
                                }
                            }
                            catch (SolmetorNetworkException)
                            {
                                this.Enabled = false;
                            }
                        }
                    }
                }
                // Reached whenever the value differs from the last one sent, whether or not a
                // write happened.
                base.UpdateInSight();
            }
        }

        private void updValue_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                UpdateInSight();
                updValue.Select(0, updValue.Text.Length);
                e.Handled = true;
                mSuppressUpdates = false;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // Escape restores the last value sent or shown from the device.
                updValue.Text = mLastValue.ToString();
                updValue.Select(0, updValue.Text.Length);
                e.Handled = true;
                mSuppressUpdates = false;
            }
        }

        private void updValue_KeyPress(object sender, KeyPressEventArgs e)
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
            // SolmetorEditFloatControl
            // 
            this.Name = "SolmetorEditFloatControl";
            this.Size = new System.Drawing.Size(150, 21);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
