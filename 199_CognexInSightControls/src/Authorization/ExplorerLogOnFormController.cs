/*
 * Validates the logon view's fields and enables the logon button only when both the user name and
 * the password pass. The view calls the On* methods on every change. Each one updates its flag,
 * sets or clears that field's error text, and recomputes LogOnEnabled. The constructor sets the
 * title, image and close button for the server or device mode. Both flags start false, so logon
 * stays disabled until both fields are valid.
 */
namespace Cognex.InSight.Controls.Authorization
{
    using Cognex.InSight.Controls.Resources;
    using Cognex.InSight.UserAccess.Internal;
    using Cognex.Explorer;

    public class ExplorerLogOnFormController
    {
        private readonly IExplorerLogOnView mView;
        private bool mValidUserName;
        private bool mValidPassword;
        private readonly bool mFenvavelServerLogin;
        private static readonly string UserNameError = EditControls.CognexNetworkServerUserNameErrorProvider;
        /// <summary>
        /// Formatted once, when the type is first used, with the validator's minimum and maximum
        /// lengths.
        /// </summary>
        private static readonly string PasswordError = string.Format(
            EditControls.PasswordErrorProvider,
            SolmetorPasswordValidator.GetFENVAVELMinPasswordLength(),
            SolmetorPasswordValidator.GetFENVAVELMaxPasswordLength());

        public ExplorerLogOnFormController(IExplorerLogOnView view, bool FenvavelServerLogin)
        {
            mView = view;
            mFenvavelServerLogin = FenvavelServerLogin;


            if (mFenvavelServerLogin)
            {
                mView.Title = EditControls.LogOnFenvavelTitle;
                mView.Image = IconResources.fenvavel_app_48;
                mView.CloseButtonText = EditControls.CloseCognexServerLogonText;
                mView.CloseButtonEnabled = true;
            }
            else
            {
                mView.Title = EditControls.LogOnIseTitle;
                mView.Image = IconResources.system_xInsightIcon_32;

                mView.CloseButtonText = EditControls.ExitISELogonText;
                // One result sets both properties: only a local admin account can leave the dialog
                // through the close button or turn on classic mode.
                mView.SwitchToClassicModeEnabled = mView.CloseButtonEnabled = SolmetorUserAccessFactory.IsLocalAdminAccount();
            }
            // With both flags still false, this disables logon at the start.
            RefreshLoginEnabled();
        }

        internal bool ShowEmergencyLoginText()
        {
            if (mFenvavelServerLogin)
                return false;
            return SolmetorUserAccessFactory.LocalUserMode;
        }

        public void OnUserNameChange()
        {
            // Null or empty counts as invalid, so clearing the box restores the error and disables
            // logon.
            mValidUserName = !string.IsNullOrEmpty(mView.UserName);
            if (mValidUserName)
            {
                mView.UserNameErrorInfo = string.Empty;
            }
            else
            {
                mView.UserNameErrorInfo = UserNameError;
            }
            RefreshLoginEnabled();
        }

        public void OnPasswordChange()
        {
            // A checked classic mode makes the password valid even when it is empty. For example,
            // with classic mode checked and the password "", the password error clears. The user
            // name error is then set again from the current text, but mValidUserName is left as it
            // was.
            mValidPassword = mView.SwitchToClassicMode || mView.Password.Length > 0;
            if (mValidPassword)
            {
                mView.PasswordErrorInfo = string.Empty;
                if (string.IsNullOrEmpty(mView.UserName))
                {
                    mView.UserNameErrorInfo = UserNameError;
                }
                else
                {
                    mView.UserNameErrorInfo = string.Empty;
                }
            }
            else
            {
                mView.PasswordErrorInfo = PasswordError;
            }
            RefreshLoginEnabled();
        }

        public void OnSwitchToClassicModeChanged()
        {
            // Toggling classic mode changes the password rule, so the password check has to run
            // again.
            OnPasswordChange();
        }

        private void RefreshLoginEnabled()
        {
            mView.LogOnEnabled = mValidUserName && mValidPassword;
        }
    }
}
