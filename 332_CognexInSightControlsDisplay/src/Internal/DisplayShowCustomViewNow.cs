/*
 * Decides whether the custom view is in effect right now from dialog mode, printing, the visible
 * permission, the custom-view setting and the display state. Value calls Validate and returns the
 * cached result that Update computes.
 */
using Cognex.InSight;
using Cognex.InSight.Controls.Display;

namespace Cognex.InSight.Controls.Display.Internal
{
    // A combination of user access, state and whether custom view is on
	//-----------------------------------------------------------------------------
    internal sealed class DisplayShowCustomViewNow : DynamicValueComputed
    {
		//-------------------------------------------------------------------------
        public DisplayShowCustomViewNow(DisplayShowCustomView showCustomView, DisplayDialogRange dialogRange,
            DisplayStateStack stateStack, DisplayConnected connected, DisplayUserAccess userAccess,
            DisplayReadOnly readOnly, DisplayIsPrinting isPrinting)
            : base(new DynamicValue[] { showCustomView, dialogRange, stateStack, connected, userAccess, readOnly, isPrinting })
        {
            mShowCustomView = showCustomView;
            mDialogRange = dialogRange;
            mStateStack = stateStack;
            mUserAccess = userAccess;
            mConnected = connected;
            mReadOnly = readOnly;
            mIsPrinting = isPrinting;
        }

		//-------------------------------------------------------------------------
        public bool Value
        {
            get
            {
                Validate();
                return mValue;
            }
        }

		//-------------------------------------------------------------------------
        protected override void Update()
        {
            // Dialog mode always turns custom view off. Otherwise it is on when not printing and
            // the user lacks the visible permission checked here, or when custom view is enabled
            // and reference ranges aren't being edited. Example: a user with the permission who
            // has custom view on and is editing reference ranges gets false. The same user
            // printing with custom view on, in any other state, gets true.
            bool value = !mDialogRange.IsDialogMode &&
                        ((!mIsPrinting.Value && !mUserAccess.HasVisiblePermission("ISE.OPS")) ||
                        (mShowCustomView.Value && (mStateStack.State != SolmetorDisplayState.EditingReferenceRanges)));

            // Listeners are notified only when the result changes.
            if (mValue != value)
            {
                mValue = value;
                OnChanged();
            }
        }

        //-------------------------------------------------------------------------
        private readonly DisplayShowCustomView mShowCustomView;
        private readonly DisplayDialogRange mDialogRange;
        private readonly DisplayStateStack mStateStack;
        private readonly DisplayUserAccess mUserAccess;
        private readonly DisplayReadOnly mReadOnly;
        private readonly DisplayIsPrinting mIsPrinting;
        private bool mValue;

        private DisplayConnected mConnected;
    } // End of class DisplayShowCustomViewNow
} // end Namespace Cognex.InSight.Controls.Display.Internal
