using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Cell;

namespace Cognex.InSight.EZBuilderView.Controls
{
    /// <summary> Implements a Cell Value Set edit control for integer values. </summary>
    [Designer(typeof(SolmetorEditControlBase.Designer))]
    public class SolmetorEditIntControl : SolmetorEditControlBase
    {
        private readonly EasyBuilderUpDown updValue;
        /// <summary>
        /// Starts at 0, so a 0 in the control is not sent until mLastValue has been set to
        /// something else.
        /// </summary>
        private int mLastValue;
        private bool mSuppressUpdates;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTip1;

        /// <summary> Creates a new <see cref="SolmetorEditIntControl"/>. </summary>
        public SolmetorEditIntControl()
        {
            InitializeComponent();
            updValue = EasyBuilderControlFactory.Factory.CreateUpDown();
            updValue.Dock = DockStyle.Fill;
            updValue.DecimalPlaces = 0;
            updValue.ValueChanged += updValue_ValueChanged;
            updValue.KeyPress += updValue_KeyPress;
            updValue.KeyUp += updValue_KeyUp;
            updValue.Leave += updValue_Leave;
            updValue.AddToParent(this);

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
            // Defaults used when no edit-int cell is found: 0 to 255.
            int minValue = 0;
            int maxValue = 255;
            int currValue = 0;

            SolmetorCellEditInt cell = GetCell<SolmetorCellEditInt>();
            if (cell != null)
            {
                minValue = cell.MinValue;
                maxValue = cell.MaxValue;
                // Clamped to the cell limits, so 150 with limits 0 to 100 shows as 100.
                currValue = SolmetorMath.Clamp(cell.Value, cell.MinValue, cell.MaxValue);
                comment = GetComment(cell);
            }
            else
            {
                // With no cell, typing suppression is dropped so the defaults are shown.
                mSuppressUpdates = false;
            }

            if (!mSuppressUpdates)
            {
                // Detached so assigning Value does not send it back. The finally block always
                // reattaches it.
                updValue.ValueChanged -= updValue_ValueChanged;
                try
                {
                    updValue.Minimum = minValue;
                    updValue.Maximum = maxValue;
                    updValue.Value = currValue;
                    updValue.SetToolTip(toolTip1, comment);
                    // The shown value counts as already sent, so UpdateInSight skips it until the
                    // user changes it.
                    mLastValue = currValue;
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
            // Sends directly through UpdateInSight, without calling base.Commit first as Commit
            // does.
            UpdateInSight();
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
            // DecimalPlaces is 0, and the cast drops any fractional part.
            int val = (int)updValue.Value;

            if (val != mLastValue)
            {
                if (InSight != null && InSight.State != SolmetorInSightState.Offline)
                {
                    if (CellLocation.IsValid)
                    {
                        var c = InSight.Results.Cells[CellLocation];
                        SolmetorCellEditInt cell = c as SolmetorCellEditInt;
                        if (cell != null)
                        {
                            try
                            {
                                // Out-of-range values are not sent, and mLastValue stays
                                // unchanged.
                                if (cell.MinValue <= val && val <= cell.MaxValue)
                                {
                                    InSight.SetInteger(CellLocation, val);
                                    mLastValue = val;
                                }
                            }
                            catch (SolmetorNetworkException)
                            {
                                // A network failure disables the control until its enabled state is next updated.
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
            // SolmetorEditIntControl
            // 
            this.Name = "SolmetorEditIntControl";
            this.Size = new System.Drawing.Size(150, 21);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
