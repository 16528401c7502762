/*
 * Holds the state of one step in a multi-step dialog (status, enabled flag, name, integer type and
 * an attached view) and raises Selected or Hide events when asked. Changing Status makes the
 * attached view refresh, so the view always shows the stored status.
 */
using System;
using Cognex.Telvaren.Framework;

namespace Cognex.InSight.Controls.Display.Internal
{
    public class WizardStep
    {
        #region Public Methods
        public WizardStepStatus Status
        {
            get
            {
                return mStatus;
            }
            set
            {
                // The value is stored before UpdateStatus runs so the view reads the new status;
                // with no view the change is only stored.
                mStatus = value;
                if (mView != null)
                {
                    mView.UpdateStatus();
                }
            }
        }

        public bool Enabled
        {
            get
            {
                return mEnabled;
            }
            set
            {
                mEnabled = value;
            }

        }

        public string StepName
        {
            get
            {
                return mStepName;
            }
            set
            {
                mStepName = value;
            }
        }

        public int Type
        {
            get
            {
                return mType;
            }
            set
            {
                mType = value;
            }
        }

        public ICalibrateGridDialogView View
        {
            get
            {
                return mView;
            }
            set
            {
                mView = value;
            }
        }

        public event EventHandler Selected;
        public event EventHandler Hide;

        /// <summary>
        /// Defaults to an Invalid status, the "Unknown" name, type -1 and no view.
        /// </summary>
        public WizardStep() :
            this(WizardStepStatus.Invalid, Strings.NL("Unknown"), -1, null)
        {
        }

        public WizardStep(WizardStepStatus Status, 
                          string StepName, 
                          int Type, 
                          ICalibrateGridDialogView View)
        {
            // Status is assigned while View is still null (it is set last), so construction never
            // calls UpdateStatus.
            this.Status = Status;
            this.Enabled = true;
            this.StepName = StepName;
            this.Type = Type;
            this.View = View;
        }

        public void FireSelected()
        {
            // Raising with no subscribers does nothing; handlers receive this step as sender.
            if (Selected != null)
            {
                Selected(this, EventArgs.Empty);
            }
        }

        public void FireHide()
        {
            if (Hide != null)
            {
                Hide(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Private Data Members
        private WizardStepStatus mStatus;
        private bool mEnabled;
        private string mStepName;
        private int mType;
        private ICalibrateGridDialogView mView;

        #endregion
    }
}
