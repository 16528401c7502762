/*
 * Edits an annulus through four numeric spinners (centre X, centre Y, inner and outer radius) and
 * a composite-operation drop-down, and forwards edits to a CompositeEditController. The property
 * setters clamp incoming floats into each spinner's current range, and UpdateLimits copies those
 * ranges from the controller. A ValueChanged from any spinner sends all four values to
 * OnAnnulusModified, and a selection change sends Operation to OnOperationChanged, but only when a
 * controller was supplied.
 */
using System;
using System.Windows.Forms;
using Cognex.InSight.Graphic;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal partial class CompositeEditAnnulusControl : UserControl
    {
        /// <summary>
        /// Null when built by the parameterless constructor, so both event handlers test it before
        /// use.
        /// </summary>
        private readonly CompositeEditController mController;

        public CompositeEditAnnulusControl()
        {
            InitializeComponent();

            CompositeEditController.FillOperationCombo(mComboOperation);
        }

        internal CompositeEditAnnulusControl(CompositeEditController controller)
        {
            InitializeComponent();

            // Runs after InitializeComponent, which creates the combo, and before the controller
            // is stored, so selection changes raised while filling are not forwarded.
            CompositeEditController.FillOperationCombo(mComboOperation);
            mController = controller;
        }

        private void SetSpinValue(UI.NumericEdit UpDownCtrl, float value)
        {

            // Clamps into the spinner's current range, e.g. 70000 with the default Maximum of
            // 65000 becomes 65000. The float-to-decimal cast throws OverflowException for NaN or
            // infinity.
            decimal val = (decimal)value;

            //Ensure that the value does not exceed the limits of the spinner control
            val = Math.Min(val, UpDownCtrl.Maximum);
            val = Math.Max(val, UpDownCtrl.Minimum);

            UpDownCtrl.Value = val;

        }

        public void UpdateLimits()
        {
            // Needs the controller constructor, since mController is read without a null check.
            // Column limits bound mSpinY, which backs X; row limits bound mSpinX, which backs Y.
            mSpinY.Minimum = (decimal)mController.MinimumColumn;
            mSpinY.Maximum = (decimal)mController.MaximumColumn;
            mSpinX.Minimum = (decimal)mController.MinimumRow;
            mSpinX.Maximum = (decimal)mController.MaximumRow;
            mSpinInner.Minimum = mSpinOuter.Minimum = (decimal)mController.MinimumRadius;
            mSpinInner.Maximum = mSpinOuter.Maximum = (decimal)mController.MaximumRadius;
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

        public float InnerRadius
        {
            get { return (float)mSpinInner.Value; }
            set
            {
                SetSpinValue(mSpinInner, value);
            }
        }

        public float OuterRadius
        {
            get { return (float)mSpinOuter.Value; }
            set
            {
                SetSpinValue(mSpinOuter, value);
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
                mController.OnAnnulusModified(X, Y, InnerRadius, OuterRadius);
        }

        private void mComboOperation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mController != null)
                mController.OnOperationChanged(Operation);
        }
    }
}
