namespace Cognex.InSight.Controls.Authorization
{
    using System;
    using Cognex.InSight.Controls.Resources;
    using Cognex.InSight.Sensor;
    using Cognex.InSight.UserAccess.Internal;

    /// <summary>
    /// Manages the SensorLogOnForm user interface and contains methods for responding to user interaction.
    /// </summary>
    public class SensorLogOnFormController
    {
        private static readonly string UserNameError = EditControls.UserNameErrorProvider;

        private static readonly string FenvavelUserNameError = EditControls.CognexNetworkServerUserNameErrorProvider;

        /// <summary>
        /// Whether all control data are valid
        /// </summary>
        private bool mAllControlDataValid;

        /// <summary>
        /// Has the AllControlDataValid property been set at least once
        /// </summary>
        private bool mAllControlDataValidInitialized;

        /// <summary>
        /// The connected interface object.
        /// </summary>
        private readonly ISensorLogOnView mView;

        private AuthorizationOptions mOptions;

        private bool mFenvavelActive;

        private bool mFenvavelMissing;

        private AuthorizationUIResult mResult;

        /// <summary>
        /// Create the LogonDialog Controller instance.
        /// </summary>
        /// <param name="iControl">
        /// The user interface to control.
        /// </param>
        /// <remarks> This will update the <paramref name="iControl"/> user interface to match the token. </remarks>
        public SensorLogOnFormController(ISensorLogOnView iControl)
        {
            this.mView = iControl;
            this.mView.UserNameErrorInfo = string.Empty;
            this.mView.PasswordErrorInfo = string.Empty;
        }

        /// <summary>
        /// Gets the result from the user interface.
        /// </summary>
        public AuthorizationUIResult Result
        {
            get { return this.mResult; }
        }

        /// <summary>
        /// A set of options used to control the dialog and provide access to passwords.
        /// </summary>
        public AuthorizationOptions Subject
        {
            get
            {
                return this.mOptions;
            }

            set
            {
                this.mOptions = value;
                // A new subject always disables Log On until an edit has been validated again,
                // even if the fields already hold valid text.
                this.AllControlDataValid = false;
                // A null subject leaves the checkbox as it is.
                if (this.mOptions != null)
                {
                    // we know about the configuration options here.  the "remember password" on the 
                    // sensor logon form corresponds to the "remember password" in the authorization options.
                    this.mView.RememberPassword = this.mOptions.RememberLogonPassword;
                }
            }
        }

        /// <summary>
        /// The secondary status display for the active connection and missing FENVAVEL.  
        /// </summary>
        /// <param name="active">Indicates that we are connected to the Cognex Network Service.</param>
        /// <param name="missing">Indicates that the Cognex Network Service was requested but not available.</param>
        public void UpdateFenvavel(bool active, bool missing)
        {
            this.mFenvavelActive = active;
            this.mFenvavelMissing = missing;
            if (this.mFenvavelActive)
            {
                // In FENVAVEL mode passwords are not stored locally, so the checkbox is cleared,
                // disabled and hidden together.
                this.mView.RememberPassword = false;
                this.mView.RememberPasswordEnabled = false;
                this.mView.RememberPasswordVisible = false;
                this.mView.MaxUserCredentialLength = SolmetorPasswordValidator.GetFENVAVELMaxPasswordLength();
                // The notice only appears in FENVAVEL mode. Outside FENVAVEL mode it is always hidden.
                this.mView.FENVAVELMissingLblVisible = mFenvavelMissing;
            }
            else
            {
                this.mView.RememberPasswordVisible = true;
                // This matches the 0 to 15 range given in the local password error text.
                this.mView.MaxUserCredentialLength = 15;
                this.mView.FENVAVELMissingLblVisible = false;
                if (this.mOptions != null)
                {
                    this.mView.RememberPassword = this.mOptions.RememberLogonPassword;
                    this.mView.RememberPasswordEnabled = true;
                }
                else
                {
                    this.mView.RememberPassword = false;
                    // Without options there is nowhere to store a password, so the option stays
                    // visible but cannot be used.
                    this.mView.RememberPasswordEnabled = false;
                }
            }
        }

        /// <summary>
        /// Update the dialog UI if we can supply We have been informed of a new username/password.
        /// </summary>
        /// <param name="username">
        /// The username to test.
        /// </param>
        public void UpdateGuiWithOptionsPassword(string username)
        {
            // When connecting to FENVAVEL, passwords are stored in the network server.
            if (this.mOptions != null && (!this.mOptions.ConnectToFenvavelAtStartup))
            {
                var potentialPassword = this.mOptions.GetPassword(username);
                // A null result means nothing is stored for this name. Any other value, including
                // an empty string, replaces the password box.
                if (potentialPassword != null)
                {
                    this.mView.Password = potentialPassword;
                }
            }
        }

        /// <summary>
        /// Handles the click of the LogOn button.
        /// </summary>
        public void OnLogOn()
        {
            this.mResult = AuthorizationUIResult.LogOn;

            var rememberPassword = this.mView.RememberPassword;
            var userName = this.mView.UserName;
            var password = this.mView.Password;

            // Passwords are only stored locally outside FENVAVEL mode. In FENVAVEL mode the options are left
            // as they were.
            if (this.mOptions != null && (!this.mFenvavelActive))
            {
                // Add or remove the password based on user preference to remember the password.
                if (rememberPassword)
                {
                    mOptions.SaveUserPassword(userName, password);
                }
                else
                {
                    // An unchecked box removes any saved password for this name, so turning off
                    // remember forgets what was stored before.
                    mOptions.RemoveUserPassword(userName);
                }

                this.mOptions.RememberLogonPassword = rememberPassword;
            }
        }

        /// <summary>
        /// Handles the click of the LogOff button.
        /// </summary>
        public void OnLogOff()
        {
            mResult = AuthorizationUIResult.LogOff;
            // Clearing these fires the TextChanged handlers, which disable Log On. The Result
            // returned afterwards carries empty credentials.
            mView.UserName = string.Empty;
            mView.Password = string.Empty;
        }

        /// <summary>
        /// Handles the click of the Cancel button.
        /// </summary>
        public void OnCancel()
        {
            this.mResult = AuthorizationUIResult.Cancel;
        }
        
        /// <summary>
        /// Determine validity of the value found in the username field and update the Logon button accordingly.
        /// </summary>
        /// <param name="userName">
        /// The username to test.
        /// </param>
        public void OnUserNameChanged(string userName)
        {
            if (String.IsNullOrEmpty(userName))
            {
                // User name can not be empty.  ( to support service api's with no user, button  still disabled in this dialog until a name is added.)
                this.mView.UserNameErrorInfo = this.mFenvavelActive ? FenvavelUserNameError : UserNameError;
                // Validity is a single flag shared by both fields. The last field checked decides
                // whether Log On is enabled, so a valid name can enable Log On while the password
                // box still shows an error.
                this.AllControlDataValid = false;
            }
            else if (!mFenvavelActive)
            {
                if (Cognex.InSight.Sensor.SolmetorUser.IsValidUserName(userName))
                {
                    this.mView.UserNameErrorInfo = string.Empty;
                    this.AllControlDataValid = true;
                }
                else
                {
                    this.mView.UserNameErrorInfo = UserNameError;
                    this.AllControlDataValid = false;
                }
            }
            else
            {
                this.mView.UserNameErrorInfo = string.Empty;
                this.AllControlDataValid = true;

                // always when changing the user name also avoid stale display of item that has not been checked
                this.OnPasswordChanged(this.mView.Password);
            }
        }

        /// <summary>
        /// Determine validity of the value found in the password field and update the Logon button accordingly.
        /// </summary>
        /// <param name="password">
        /// The password to test.
        /// </param>
        public void OnPasswordChanged(string password)
        {
            if (mFenvavelActive)
            {
                // Password can not be empty. 
                if (String.IsNullOrEmpty(password))
                {
                    this.mView.PasswordErrorInfo = EditControls.FENVAVELBlankPasswordErrorProvider;
                    this.AllControlDataValid = false;
                }
                else
                {
                    // With the FENVAVEL the password will be validated by the network server.
                    this.mView.PasswordErrorInfo = string.Empty;
                    this.AllControlDataValid = !String.IsNullOrEmpty(this.mView.UserName);
                }
            }
            else
            {
                if (SolmetorUser.IsValidPassword(password))
                {
                    this.mView.PasswordErrorInfo = string.Empty;
                    this.AllControlDataValid = !String.IsNullOrEmpty(this.mView.UserName);
                }
                else
                {
                    var formatString = EditControls.PasswordErrorProvider;
                    // The 0 and 15 fill the format's placeholders for the allowed password length
                    // range.
                    this.mView.PasswordErrorInfo = string.Format(
                        formatString, 0, 15);
                    this.AllControlDataValid = false;
                }
            }
        }

        /// <summary>
        /// Set the password to be remembered.
        /// </summary>
        /// <param name="rememberPassword">
        /// Whether to store the password.
        /// </param>
        public void OnRememberPasswordChanged(bool rememberPassword)
        {
        }

        /// <summary>
        /// Sets field to keep track of valid state of the data controls
        /// </summary>
        private bool AllControlDataValid
        {
            set
            {
                // On the first call the value is always pushed to the view. After that the button
                // is only touched when validity actually changes.
                if (!mAllControlDataValidInitialized)
                {
                    mAllControlDataValidInitialized = true;
                    mAllControlDataValid = value;
                    mView.LogOnEnabled = value;
                }
                else if (mAllControlDataValid != value)
                {
                    mAllControlDataValid = value;
                    mView.LogOnEnabled = value;
                }
            }
        }
    }
}
