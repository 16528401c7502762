using Cognex.InSight.Controls.Authorization;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.Resources;
using Cognex.InSight.UserAccess.Internal;
using System;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.UserAccess
{
    /// <summary>
    /// Provides a centralized location to attempt to login and ensure a proper canonical start-up state.
    /// </summary>
    public static class FenvavelLoginProvider
    {
        /// <summary>
        /// Attempt to connect and sign into a FENVAVEL system that the current application and user is allowed to connect to.
        /// This will show an authorization UI to attempt to connect and log in to FENVAVEL an unlimited number of times until 
        /// the user cancels the authorization UI or a successful connection to FENVAVEL is made 
        /// </summary>
        /// <param name="initialUsername">Initial UserName</param>
        /// <param name="initialPassword">Initial Password</param>
        /// <param name="userAccessController">The User Access Controller instance</param>
        /// <param name="parerntForm">Parent form for showing any UI</param>
        /// <param name="mustHaveFENVAVELAll">When true, the user must have FENVAVEL.All permission to connect to FENVAVEL</param>
        /// <param name="productInfoUpdate">When true, prompt for updating FENVAVEL regardless of the connected information</param>
        /// <returns></returns>
        public static bool AttemptToLoginToFENVAVEL(string initialUsername, string initialPassword, ISolmetorUserAccessController userAccessController, Form parerntForm, bool mustHaveFENVAVELAll = true, bool productInfoUpdate = false)
        {
            // Passing "FENVAVEL" makes that modify permission mandatory; null skips the permission
            // check entirely.
            return AttemptToLoginToFENVAVEL(initialUsername, initialPassword, userAccessController, mustHaveFENVAVELAll ? "FENVAVEL" : null, parerntForm, productInfoUpdate);
        }

        /// <summary>
        /// Attempt to connect and sign into a FENVAVEL system that the current application and user is allowed to connect to.
        /// This will show an authorization UI to attempt to connect and log in to FENVAVEL an unlimited number of times until 
        /// the user cancels the authorization UI or a successful connection to FENVAVEL is made 
        /// </summary>
        /// <param name="initialUsername">Initial UserName</param>
        /// <param name="initialPassword">Initial Password</param>
        /// <param name="userAccessController">The User Access Controller instance</param>
        /// <param name="requiredFENVAVELPermission">The required modify permission node in which the user logged in must have </param>
        /// <param name="parent">Parent form for showing any UI</param>
        /// <param name="productInfoUpdate">When true, prompt for updating FENVAVEL regardless of the connected information</param>
        /// <returns></returns>
        public static bool AttemptToLoginToFENVAVEL(string initialUsername, string initialPassword, ISolmetorUserAccessController userAccessController, string requiredFENVAVELPermission, Form parent, bool productInfoUpdate = false)
        {
            // Starts as true so that a blank username or password counts as a failed attempt and
            // reopens the dialog instead of leaving the loop.
            bool error = true;

            string username = initialUsername;
            string password = initialPassword;

            // Asking before any dialog opens lets the user back out without being connected at
            // all; answering No returns false with no connection attempt.
            if (productInfoUpdate)
            {
                // show the warning that the user must be & remain connected to FENVAVEL.
                var showConfigHelp = SolmetorMessageBox.Show(parent, EditControls.FENVAVELConfigurationConfigureProductRequiredPrompt, EditControls.FENVAVELConfigurationConfigureProductRequiredTitle,
                    SolmetorMessageBoxButtons.YesNo, SolmetorMessageBoxIcons.Question);

                // if they don't want to continue. abort.
                if (showConfigHelp == SolmetorDialogResult.No)
                {
                    return false;
                }
            }

            // create the desired authorization UI controller
            var authUIController = new AuthorizationUIController(AuthorizationUIType.FENVAVELServer);

            // Check for the existance of a password, indicating a login attempt
            if (string.IsNullOrEmpty(password))
            {
                // display the authorization UI and wait for the result
                if (authUIController.ShowUI(parent) == AuthorizationUIResult.LogOn)
                {
                    // capture the resulting credentials
                    username = authUIController.UserName;
                    password = authUIController.Password;
                }
                else
                {
                    // the user cancelled the logon attempt so abort
                    return false;
                }

            }

            // The loop runs at least once and repeats only through the error branch, so the only
            // exits are a successful connect with the required permission or the user cancelling
            // the dialog; there is no retry limit.
            do
            {
                // sanity check for valid username and password
                if (!(string.IsNullOrEmpty(username) || string.IsNullOrEmpty(password)))
                {
                    // attempt to connect to FENVAVEL with the current credntials
                    var connectResult = userAccessController.ConnectToFenvavelServer(username, password);

                    // verify the connection status
                    error = (SolmetorAuthenticationResultDisplay.ShowResult(connectResult, SolmetorUserAccessFactory.ISEConnectedUser.HasModifyPermission("ISE.CFG"), parent)
                                != SolmetorAuthenticationResultDisplay.LoginResults.Success);

                    // check here for the presence of the required modify permission, will cause a connection loop until user aborts or has permission
                    if (!error && !string.IsNullOrEmpty(requiredFENVAVELPermission) && !connectResult.User.HasModifyPermission(requiredFENVAVELPermission))
                    {
                        SolmetorMessageBox.Show(EditControls.ConnectedUserCanNotModifyFENVAVEL, EditControls.InsufficientPermissions, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
                        error = true;

                        // Disconnecting here keeps an unprivileged session from staying open while
                        // the user retries or cancels.
                        if (userAccessController.Connected)
                        {
                            userAccessController.Disconnect();
                        }
                    }
                }

                // check here for any connection error
                if (error == true)
                {
                    // determine if the user wants to stop trying
                    if (authUIController.ShowUI(parent) != AuthorizationUIResult.LogOn)
                    {
                        // the user used the cancel button on the login dialog
                        error = true;
                        break;
                    }

                    // capture the resulting credentials
                    username = authUIController.UserName;
                    password = authUIController.Password;

                    // set the error flag to true to force another connection attempt to FENVAVEL
                    error = true;
                }

            } while (error == true);

            // Reached with error false only after a permitted login; the licence and product info
            // checks below can still turn the result into failure.
            if (!error)
            {
                // determin if the FENVAVEL server is licensed?
                if (!userAccessController.IsLicensed())
                {
                    // The connection is left open when the server is unlicensed; only the returned
                    // result reports failure.
                    SolmetorMessageBox.Show(EditControls.FENVAVELNotLicensed, EditControls.Error, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
                    error = true;
                }
                // determine if the product info is required?
                // or we are forcing a product info update
                else if (userAccessController.ConfigureProductInfoOnFenvavelRequired() | productInfoUpdate)
                {
                    // were we forcing a update with out re-prompt
                    var showConfigHelp = (productInfoUpdate) ? SolmetorDialogResult.Yes :
                        // or just need to prompt again
                        SolmetorMessageBox.Show(EditControls.FENVAVELConfigurationConfigureProductRequiredPrompt, EditControls.FENVAVELConfigurationConfigureProductRequiredTitle,
                            SolmetorMessageBoxButtons.YesNo, SolmetorMessageBoxIcons.Question);

                    // the user accepted the prompt?
                    if (showConfigHelp == SolmetorDialogResult.Yes)
                    {
                        // Any exception while writing product info is reported generically and
                        // turns the result into failure.
                        try
                        {
                            // does not ask FENVAVEL for confirmation, but does one last check to see if the configuration is needed.
                            userAccessController.ConfigureProductInfoOnFenvavel();
                        }
                        catch (Exception)
                        {
                            SolmetorMessageBox.Show(EditControls.AnErrorOccurred, EditControls.Error, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
                            error = true;
                        }
                    }
                    // user does not want to configure product info
                    else
                    {
                        // show info message that we can not work with FENVAVEL until this is configured
                        SolmetorMessageBox.Show(EditControls.FENVAVELConfigurationConfigureProductRequiredError, EditControls.Error, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
                        // Declining the product info update makes the whole login fail, because
                        // the server cannot be used until it is configured.
                        error = true;
                    }
                }
            }

            // return the inverse of the error flag (true is bad in this context)
            return !error;
        }

    }
}
