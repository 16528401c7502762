using System;
using System.Windows.Forms;

using Cognex.InSight.Controls.UI;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls
{
    /// <summary>
    /// Adds a checked state to the command bar button provider; activation still comes from the
    /// base class click handler.
    /// </summary>
    internal class RadCommandBarToggleButtonProvider : RadCommandBarButtonProvider
    {
        private CommandBarToggleButton mToggleButton;

        public RadCommandBarToggleButtonProvider(CommandBarToggleButton toggleButton)
            : base(toggleButton)
        {
            mToggleButton = toggleButton;
            // This second click handler cancels the toggle change that follows the click, so the
            // checked state comes only from CheckedStatus.
            mToggleButton.Click += mToggleButton_Click;
        }

        public override bool NewCheckedStatus
        {
            // Activating always requests the opposite of the state currently shown.
            get { return !CheckedStatus; }
        }

        public override bool CheckedStatus
        {
            get
            {
                if (mToggleButton == null)
                {
                    return false;
                }

                // Read through the GetIsChecked extension, since only CheckedStatus is meant to
                // change it.
                return mToggleButton.GetIsChecked();

            }

            set
            {
                if (mToggleButton != null)
                {
                    mToggleButton.SetIsChecked(value);
                }
            }
        }

        private void mToggleButton_Click(object sender, EventArgs e)
        {
            if (mToggleButton != null)
            {
                // BZ 55176 quick fix to prevent any change in visual status for a toggle button
                // (The toggling happens through the handling of command-binding events)
                mToggleButton.ToggleStateChanging += new StateChangingEventHandler(mToggleButton_ToggleStateChanging);
            }
        }

        private void mToggleButton_ToggleStateChanging(object sender, StateChangingEventArgs args)
        {
            if (mToggleButton != null)
            {
                // Detaching first makes the cancel apply to only one state change per click, so a
                // later SetIsChecked from the action is not blocked.
                mToggleButton.ToggleStateChanging -= new StateChangingEventHandler(mToggleButton_ToggleStateChanging);
            }

            // BZ 55176 quick fix to prevent any change in visual status for a toggle button
            // (The toggling happens through the handling of command-binding events)
            args.Cancel = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (mToggleButton != null))
            {
                // Removes a cancel handler still pending if a click was never followed by a state
                // change.
                mToggleButton.ToggleStateChanging -= new StateChangingEventHandler(mToggleButton_ToggleStateChanging);
                mToggleButton.Click -= mToggleButton_Click;
                mToggleButton = null;
            }

            base.Dispose(disposing);
        }
    }
}
