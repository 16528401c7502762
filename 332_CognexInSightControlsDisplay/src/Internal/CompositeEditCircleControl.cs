/*
 * Edits a circle through centre X, centre Y and radius spinners and a composite-operation
 * drop-down, and reports edits to a CompositeEditController. The setters clamp each float into the
 * spinner's current range, whose bounds UpdateLimits copies from the controller. A ValueChanged
 * from any spinner sends X, Y and Radius to OnCircleModified, and a selection change sends
 * Operation to OnOperationChanged, only when a controller was supplied.
 */
using System;
using System.Windows.Forms;
using Cognex.InSight.Graphic;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal partial class CompositeEditCircleControl : UserControl
    {
        private readonly CompositeEditController mController;

        public CompositeEditCircleControl()
        {
            InitializeComponent();

            CompositeEditController.FillOperationCombo(mComboOperation);
        }

        internal CompositeEditCircleControl(CompositeEditController controller)
        {
            InitializeComponent();

            // The combo exists only after InitializeComponent, and mController is still null here,
            // so selections made while filling reach no controller.
            CompositeEditController.FillOperationCombo(mComboOperation);
            mController = controller;
        }

        private void SetSpinValue(UI.NumericEdit UpDownCtrl, float value)
        {

            // Example: -5 with a Minimum of 0 set by UpdateLimits is stored as 0. A NaN or
            // infinite value makes this cast throw OverflowException.
            decimal val = (decimal)value;

            //Ensure that the value does not exceed the limits of the spinner control
            val = Math.Min(val, UpDownCtrl.Maximum);
            val = Math.Max(val, UpDownCtrl.Minimum);
            
            UpDownCtrl.Value = val;

        }

        public void UpdateLimits()
        {
            // Reads mController without a guard, so call this only on an instance given a
            // controller. X is shown in mSpinY and bounded by column limits; Y is shown in mSpinX
            // and bounded by row limits.
            mSpinY.Minimum = (decimal)mController.MinimumColumn;
            mSpinY.Maximum = (decimal)mController.MaximumColumn;
            mSpinX.Minimum = (decimal)mController.MinimumRow;
            mSpinX.Maximum = (decimal)mController.MaximumRow;
            mSpinRadius.Minimum = (decimal)mController.MinimumRadius;
            mSpinRadius.Maximum = (decimal)mController.MaximumRadius;
        }

        public float X
        {
            get { return (float)mSpinY.Value; }
            set
            {
                SetSpinValue(mSpinY, value);
            }
        }

        public float Y
        {
            get { return (float)mSpinX.Value; }
            set
            {
                SetSpinValue(mSpinX, value);
            }
        }

        public float Radius
        {
            get { return (float)mSpinRadius.Value; }
            set
            {
                SetSpinValue(mSpinRadius, value);
            }
        }

        public SolmetorCompositeOperation Operation
        {
            get { return CompositeEditController.GetSelectedOperation(mComboOperation); }
            set { CompositeEditController.SetSelectedOperation(mComboOperation, value); }
        }

        private void Spin_RegionModified(object sender, EventArgs e)
        {
            if (mController != null)
                mController.OnCircleModified(X, Y, Radius);
        }

        private void mComboOperation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mController != null)
                mController.OnOperationChanged(Operation);
        }
    }
}
