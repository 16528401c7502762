using System;
using System.Windows.Forms;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.UserAccess.Internal;

namespace Cognex.InSight.Controls.UserAccess
{
    /// <summary>
    /// Used to easily facilitate a login to the Cognex Network Server (FENVAVEL). Uses login dialog controller used by guis that return an error message if incorrect login.
    /// </summary>
    public static class CognexNetworkServerLoginProvider
    {
        /// <summary>
        /// Attempts to login to the Cognex network server
        /// </summary>
        /// <param name="initialUsername">FENVAVEL username.</param>
        /// <param name="initialPassword">FENVAVEL user password.</param>
        /// <param name="userAccessController">Access to user access logic.</param>
        /// <param name="parentForm">Form to display a login popup window if needed.</param>
        /// <param name="mustHaveServerAll">Flag that when true the logged in user has to have ServerAll permission or the login will not be successful, setting the flag to 
        /// false will invlude succeeding the login with any FENVAVEL user login (i.e. reader/user/administrator group members).</param>
        /// <param name="productInfoUpdate">Flag set to true if the product information block is being updated with this call.</param>
        /// <returns>True if the login was successful.</returns>
        public static bool AttemptToLogin(string initialUsername, string initialPassword, ISolmetorUserAccessController userAccessController, IWin32Window parentForm, bool mustHaveServerAll = true, bool productInfoUpdate = false)
        {
            // When true is passed, the login must grant the NETWORKSERVER permission; null skips
            // the permission check.
            return AttemptToLogin(initialUsername, initialPassword, userAccessController, mustHaveServerAll ? "NETWORKSERVER" : null, parentForm, productInfoUpdate);
        }

        /// <summary>
        /// Attempts to login to the Cognex network server
        /// </summary>
        /// <param name="initialUsername">FENVAVEL username.</param>
        /// <param name="initialPassword">FENVAVEL user password.</param>
        /// <param name="userAccessController">Access to user access logic.</param>
         /// <param name="requiredFENVAVELPermission">FENVAVEL permission required in order to valildate the FENVAVEL user.</param>
        /// <param name="parent">Form to display a login popup window if needed.</param>
        /// <param name="productInfoUpdate">Flag set to true if the product information block is being updated with this call.</param>
        /// <returns>True if the login was successful.</returns>
        public static bool AttemptToLogin(string initialUsername, string initialPassword, ISolmetorUserAccessController userAccessController, string requiredFENVAVELPermission,  IWin32Window parent, bool productInfoUpdate = false)
        {
            string username = initialUsername;
            string password = initialPassword;
            bool retry = true;
            
            // When updating product information, the user must agree first; answering No aborts
            // before any login dialog is shown.
            if (productInfoUpdate)
            {
                var dialogResult = SolmetorMessageBox.Show(parent, Resources.EditControls.CognexNetworkServerConfigureProductRequiredPrompt, Resources.EditControls.CognexNetworkServerConfigureProductRequiredTitle, SolmetorMessageBoxButtons.YesNo, SolmetorMessageBoxIcons.Question);
                if (dialogResult == SolmetorDialogResult.No)
                {
                    return false;
                }
            }

            var authorizeController = new Authorization.AuthorizationUIController(Authorization.AuthorizationUIType.CognexNetworkServer);

            // A missing password forces the login dialog before the first attempt. Cancelling it
            // returns false, and no connection is made.
            if (string.IsNullOrEmpty(password))
            {
                if (authorizeController.ShowUI(parent) != Authorization.AuthorizationUIResult.LogOn)
                {
                    return false;
                }
                username = authorizeController.UserName;
                password = authorizeController.Password;
            }

            do
            {
                // An empty username or password skips the connection attempt and goes straight to
                // reprompting.
                if (!string.IsNullOrEmpty(username) && !string.IsNullOrEmpty(password))
                {
                    SolmetorAuthenticationResult result = userAccessController.ConnectToCognexNetworkServer(username, password);

                    retry = Authorization.SolmetorAuthenticationResultDisplay.ShowResult(result,            
                                SolmetorUserAccessFactory.ISEConnectedUser.HasModifyPermission("ISE.CFG"), parent)
                                != Authorization.SolmetorAuthenticationResultDisplay.LoginResults.Success;

                    // The underlying permission name swaps NETWORKSERVER for FENVAVEL, for example
                    // "NETWORKSERVER" becomes "FENVAVEL". Either permission is accepted.
                    string requiredUnderlyingFENVAVELPermission = requiredFENVAVELPermission == null ? null : requiredFENVAVELPermission.Replace("NETWORKSERVER", "FENVAVEL");

                    // A successful login without the required permission is treated as a failure,
                    // and the connection is dropped so it does not stay active.
                    if (!retry && !string.IsNullOrEmpty(requiredFENVAVELPermission) && !result.User.HasModifyPermission(requiredFENVAVELPermission) && !result.User.HasModifyPermission(requiredUnderlyingFENVAVELPermission))
                    {
                        // But the logged in user has to at least be a FENVAVEL user because we're talking to FENVAVEL's priviledges...
                        SolmetorMessageBox.Show(Resources.EditControls.ConnectedUserCanNotModifyCognexNetworkServer, Resources.EditControls.InsufficientPermissions, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
                        retry = true;
                        if (userAccessController.Connected)
                        {
                            userAccessController.Disconnect();
                        }
                    }
                }

                // Each failure re-shows the dialog; cancelling it leaves retry true, so the method
                // returns false.
                if (retry)
                {
                    if (authorizeController.ShowUI(parent) != Authorization.AuthorizationUIResult.LogOn)
                    {
                        retry = true;
                        break;
                    }
                    username = authorizeController.UserName;
                    password = authorizeController.Password;
                    retry = true;
                }
            } while (retry);
            // True only when the loop ended through a successful, authorised login.
            return !retry;
        }
    }
}
