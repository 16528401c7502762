/*
 * Decides from user permission and the display state whether selected cells get the surrounded
 * background. The result needs the named job-editor modify permission. It also needs either the
 * normal state or a dialog state, whether opened here or by a peer, whose dialog is neither a
 * SolmetorUserDialog nor a SymbolicTagEditorDialog.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Return true if the selected cells should show a "surrounded" background.
    /// </summary>
    internal sealed class DisplayShowSelectionBackgroundNow : DynamicValueComputed
    {
        private readonly DisplayUserAccess mUserAccess;
        private readonly DisplayStateStack mStateStack;
        private bool mValue;

        public DisplayShowSelectionBackgroundNow(DisplayUserAccess userAccess, DisplayStateStack stateStack) :
            base(new DynamicValue[] { userAccess, stateStack })
        {
            mUserAccess = userAccess;
            mStateStack = stateStack;
        }

        public bool Value
        {
            get
            {
                Validate();
                return mValue;
            }
        }

        protected override void Update()
        {
            bool value;
            try
            {
                value = (mUserAccess.HasModifyPermission("IS.JOBEDITOR") && (mStateStack.Normal || ((mStateStack.Dialog || mStateStack.DialogOpenedByPeer) && !(mStateStack.StateInfo.Dialog is SolmetorUserDialog) && !(mStateStack.StateInfo.Dialog is SymbolicTagEditorDialog))));
            }
            catch (SolmetorNotConnectedException)
            {
                // A SolmetorNotConnectedException thrown during the checks gives false instead of
                // escaping Update.
                value = false;
            }

            if (mValue != value)
            {
                mValue = value;
                OnChanged();
            }
        }
    }
}
