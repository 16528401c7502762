/*
 * Shows the grid calibration step as a Calibrate button above two labels for the units and
 * dimension text, which the owning calibration writes. The button is enabled only when the
 * attached method is a GridCalibration with edit graphics enabled and the nearest ancestor
 * implementing IEasyBuilderStateControl is enabled. That check is rerun whenever the method, its
 * flag or the parent changes. LockStep and UnlockStep toggle that ancestor around the dialog, the
 * Active flag is passed on to the method, and a click on Calibrate marks the control dirty.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.EZBuilderView.ContextPane;
using Cognex.InSight.EZBuilderView.Resources;

namespace Cognex.InSight.EZBuilderView.CalibrationMethods
{
    public partial class GridCalibrationControl : UserControl, ICalibrationMethodControl, IHaveLayoutConstraints
    {
        private IGridCalibration mCalibrationMethod;
        /// <summary>
        /// Guards Dispose so the cleanup runs at most once.
        /// </summary>
        private bool disposed = false;
        private bool mActive;
        private bool mDirty;

        public GridCalibrationControl()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    // Setting null unhooks this control from the method's events.
                    this.CalibrationMethod = null;
                    if (components != null)
                        components.Dispose();
                }
                this.disposed = true;

                GC.SuppressFinalize(this);
            }
            base.Dispose(disposing);
        }

        ~GridCalibrationControl()
        {
            // With false only the disposed flag is set; the method and components are not touched.
            Dispose(false);
        }

        /// <summary>
        /// Fired by the method's disposal, so the control stops referring to a disposed method.
        /// </summary>
        void mCalibrationMethod_Disposed(object sender, EventArgs args)
        {
            this.CalibrationMethod = null;
        }
  
        public IGridCalibration CalibrationMethod
        {
            get
            {
                return this.mCalibrationMethod;
            }
            set
            {
                // The old method is unhooked before the new one is hooked, so reassigning the same
                // method does not double the handlers.
                if (mCalibrationMethod != null)
                {
                    this.mCalibrationMethod.Disposed -= mCalibrationMethod_Disposed;
                    this.mCalibrationMethod.EditGraphicsEnabledChanged -= GridCalibration_CalibrationEnabledChanged;
                }
                this.mCalibrationMethod = value;
                if (mCalibrationMethod != null)
                {
                    this.mCalibrationMethod.Disposed += mCalibrationMethod_Disposed;
                    this.mCalibrationMethod.EditGraphicsEnabledChanged += GridCalibration_CalibrationEnabledChanged;
                }
                btnCalibrate.Enabled = this.CalibrateEnabled;
            }
        }
        private bool CalibrateEnabled
        {
            get
            {
                IEasyBuilderStateControl stateControl = this.StateControl;
                GridCalibration gridCalibration = this.mCalibrationMethod as GridCalibration;
                // The cast means any other IGridCalibration implementation leaves the button
                // disabled.
                return gridCalibration != null && gridCalibration.EditGraphicsEnabled && stateControl != null && stateControl.Enabled;
            }
        }
        void GridCalibration_CalibrationEnabledChanged(object sender, EventArgs eventArgs)
        {
            btnCalibrate.Enabled = this.CalibrateEnabled;
        }

        public string UnitsString
        {
            get
            {
                return this.lblGridUnits.Text;
            }
            set
            {
                this.lblGridUnits.Text = value;
            }
        }

        public string DimensionString
        {
            get
            {
                return this.lblGridDimension.Text;
            }
            set
            {
                this.lblGridDimension.Text = value;
            }
        }

        private IEasyBuilderStateControl StateControl
        {
            get
            {
                IEasyBuilderStateControl ctrl = null;
                // Walks up the parent chain and stops at the first match; the result is null when
                // the control is not hosted under one.
                for (Control control = this.Parent; control != null && ctrl == null; control = control.Parent)
                {
                    ctrl = control as IEasyBuilderStateControl;
                }
                return ctrl;
            }
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            // The state control is found through the parent chain, so a new parent can change the
            // result.
            btnCalibrate.Enabled = this.CalibrateEnabled;
        }

        public void LockStep()
        {
            IEasyBuilderStateControl stateControl = this.StateControl;
            if (stateControl != null)
            {
                stateControl.Enabled = false;
                stateControl.FireModeChanged(EasyBuilderMode.LockedStep);
            }
            // Re-evaluated after the state control is disabled, so the button is disabled while
            // the step is locked.
            btnCalibrate.Enabled = this.CalibrateEnabled;
        }

        public void UnlockStep()
        {
            IEasyBuilderStateControl stateControl = this.StateControl;
            if (stateControl != null)
            {
                stateControl.Enabled = true;
                stateControl.FireModeChanged(EasyBuilderMode.Normal);
            }
            btnCalibrate.Enabled = this.CalibrateEnabled;
        }

        private void btnCalibrate_Click(object sender, EventArgs e)
        {
            if (mCalibrationMethod != null)
            {
                mCalibrationMethod.OnCalibrate();
                // Dirty is set only when a method was there to start the calibration.
                mDirty = true;
            }
        }

        #region ICalibrationMethodControl Members

        bool ICalibrationMethodControl.Active
        {
            get
            {
                return mActive;
            }
            set
            {
                mActive = value;
                // For a GridCalibration this adds or removes its display and results
                // subscriptions.
                if (mCalibrationMethod != null)
                    mCalibrationMethod.Active = mActive;
            }
        }

        bool ICalibrationMethodControl.Dirty
        {
            get
            {
                return mDirty;
            }
            set
            {
                mDirty = value;
            }
        }

        #endregion

        #region IHaveLayoutConstraints Members

        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            LayoutConstraints constraints = new LayoutConstraints();
            // Only asks for autosized buttons; other constraints keep their defaults.
            constraints.ButtonsShouldAutosize = true;
            return constraints;
        }

        #endregion  
    }
}
