using System;
using System.Linq;
using System.Diagnostics;
using System.Windows.Forms;

using Cognex.InSight.UserAccess.Internal;
using Cognex.InSight;
using Cognex.InSight.Sensor;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.UserAccess;
using Cognex.Explorer.Resources;

namespace Cognex.Explorer.Internal
{
    /// <remarks>
    /// Layer of indirection between Backstage view model and real form.
    /// </remarks>
    public class OptionsAccessManagementController
    {
        /// <summary>
        /// The Options Access Management view.
        /// </summary>
        private readonly IOptionsAccessManagementView mView;

        /// <summary>
        /// The current set of options.
        /// </summary>
        private ExplorerOptions mOptions;

        /// <summary>
        /// The value indicating whether the options have been assigned.
        /// </summary>
        private bool mInitializationComplete;

        /// <summary>
        /// The value indicating whether the Test Connection Process succeeded.
        /// </summary>
        private bool mTestConnectSuccessful;

        private NetworkServerInformation _verifiedServer;

        private bool mLoadingOptions;

        /// <summary>
        /// Initializes a new instance of the <see cref="OptionsAccessManagementController"/> class.
        /// </summary>
        /// <param name="view">The view.</param>
        public OptionsAccessManagementController( IOptionsAccessManagementView view )
        {
            mView = view;
        }

        /// <summary>
        /// The actual starup properties are handled by the calling form (the <see cref="OptionsAccessManagementController"/> 
        /// simply updates the view with values from options)
        /// </summary>
        /// <param name="options"></param>
        private void InternalInit( ExplorerOptions options )
        {
            mView.FenvavelModeEnabled = options.ConnectToFenvavelAtStartup;
            mView.ClassicModeEnabled = !options.ConnectToFenvavelAtStartup;

            // Only the host part of the current directory address is shown, without scheme or
            // port. With no current address the field is blank.
            mView.FenvavelServerUri = SolmetorUserAccessFactory.CurrentLDAPServerAddress == null ? string.Empty : SolmetorUserAccessFactory.CurrentLDAPServerAddress.Host;
            mView.ConnectionError = string.Empty;
            mView.UserName = options.StartupUserName;
            mView.Password = options.StartupPassword2;
            mView.StartAtWindowsLogOn = options.StartAtWindowsLogOn;
        }

        /// <summary>
        /// Validates the fenvavel settings.
        /// </summary>
        private void ValidateFenvavelSettings()
        {
            string password = Fax.Pickup( mView.Password );

            // Check for the presence of a username and password.
            bool userNameIsEmpty = string.IsNullOrEmpty( mView.UserName );
            bool passwordIsEmpty = string.IsNullOrEmpty( password );
            bool serverIsEmpty = string.IsNullOrEmpty( mView.FenvavelServerUri );

            // Validate credentials based on FENVAVEL enabled or not.
            if ( mView.FenvavelModeEnabled == true )
            {
                // FENVAVEL mode is valid only with a server address, and with user name and password
                // either both blank or both filled. For example, "admin" with a blank password is
                // invalid.
                mView.FenvavelSettingsValid = ( ( serverIsEmpty == false ) && ( userNameIsEmpty == passwordIsEmpty ) );
                ValidateFenvavelPassword( password );
            }
            else
            {
                // Classic mode accepts any entered user name. With a blank user name it is valid
                // only if the password is blank too, so a password with no user name is rejected.
                mView.FenvavelSettingsValid = ( ( userNameIsEmpty == false ) ? true : passwordIsEmpty );
                ValidateClassicPassword( password );
            }
        }

        /// <summary>
        /// Gets or sets the explorer options.
        /// </summary>
        public ExplorerOptions Options
        {
            get
            {
                return mOptions;
            }

            set
            {
                mOptions = value;
                // A null assignment skips loading the view but still marks initialization
                // complete.
                if ( mOptions != null )
                {
                    Init();
                }

                // Now we can allow other stuff to work...
                mInitializationComplete = true;
                // This runs after the flag is set because the handler does nothing while
                // initialization is incomplete. It applies mode-dependent limits and enabled
                // states to the freshly loaded view.
                mLoadingOptions = true;
                OnConnectToFenvavelAtStartupChanged();
                mLoadingOptions = false;
            }
        }

        public ExplorerForm Explorer { get; set; }

        /// <summary>
        /// Returns a value indicating whether the Test Connection Process succeeded.
        /// </summary>
        public bool IsTestConnectSuccessful
        {
            get { return mTestConnectSuccessful; }
        }

        /// <summary>
        /// Initializes the class.
        /// </summary>
        public void Init()
        {
            InternalInit( mOptions );
        }

        /// <summary>
        /// Restores the option backstage options to their default values.
        /// </summary>
        public void RestoreDefaults()
        {
            // Only the view is reset to default values. mOptions is untouched until Apply copies
            // the view back.
            InternalInit( new ExplorerOptions() );
        }

        /// <summary>
        /// Determines whether startup user nameis valid.
        /// </summary>
        /// <param name="userName">User Name to validate.</param>
        public void OnStartupUsernameChanged(string userName)
        {
            bool isEmpty = userName.Equals(string.Empty);

            if (!mView.FenvavelModeEnabled)
            {
                if (isEmpty || SolmetorUser.IsValidUserName(userName))
                {
                    mView.UserNameErrorInfo = string.Empty;
                    // Change events are suppressed until Options has been assigned, so loading
                    // values into the view does not count as a user edit.
                    if (this.mInitializationComplete == true)
                    {
                        mView.FireOptionsChanged();
                    }
                }
                else
                {
                    // isEmpty is always false in this branch, so an invalid non-empty name always
                    // gets the error text.
                    mView.UserNameErrorInfo = (isEmpty) ? string.Empty :
                        Cognex.Explorer.Resources.Explorer.UserNameErrorProvider;
                }
            }
            else
            {
                // FENVAVEL user names are not checked against the local naming rules.
                mView.UserNameErrorInfo = string.Empty;
            }

            ValidateFenvavelSettings();
        }

        /// <summary>
        /// Determines whether startup password is valid.
        /// </summary>
        /// <param name="password">Entered password.</param>
        public void OnStartupPasswordChanged(string password)
        {
            bool success = false;

            if (mView.FenvavelModeEnabled)
            {
                success = ValidateFenvavelPassword(password);
            }
            else
            {
                success = ValidateClassicPassword(password);
            }

            // prevent firing the Options Changed status event over and over again if there is an error
            if (success && this.mInitializationComplete == true)
            {
                mView.FireOptionsChanged();
            }

            ValidateFenvavelSettings();
        }

        private bool ValidateFenvavelPassword( string password )
        {
            bool success = false;
            bool userNameEmpty = false == string.IsNullOrEmpty( mView.UserName );
            bool passwordEmpty = false == string.IsNullOrEmpty( password );

            // Here we have two validation cases to consider.
            //     1) User Name and Password are BOTH empty.  
            //     2) User Name and Password are BOTH not empty.
            //
            // We will allow both of these but get an error in the case where one of the two
            // (User Name or Password) are empty but not both. (XOR)
            if ( !userNameEmpty && !passwordEmpty )
            {
                success = true;
            }
            else if ( userNameEmpty & passwordEmpty )
            {
                // The FENVAVEL password rules are checked only in this branch.
                success = SolmetorPasswordValidator.ValidateFENVAVEL(password);
                if (!success)
                {
                    mView.PasswordErrorInfo = Cognex.Explorer.Resources.Explorer.FENVAVELPasswordErrorProvider;
                }
            }
            else
            {
                success = false;
                mView.PasswordErrorInfo = Cognex.Explorer.Resources.Explorer.FENVAVELBlankPasswordErrorProvider;
            }

            // Any passing branch clears a previous error message.
            if ( success )
            {
                mView.PasswordErrorInfo = string.Empty;
            }

            return success;
        }

        private bool ValidateClassicPassword( string password )
        {
            bool success = SolmetorUser.IsValidPassword( password );

            if ( success )
            {
                mView.PasswordErrorInfo = string.Empty;
            }
            else
            {
                mView.PasswordErrorInfo = Cognex.Explorer.Resources.Explorer.ClassicPasswordErrorProvider;
            }

            return success;
        }

        public void OnStartAtWindowsLogOnChanged( bool start )
        {
            // The value is only written to the options and registry on Apply. Here it only flags
            // the options as changed.
            if ( mInitializationComplete == true )
            {
                mView.FireOptionsChanged();
            }
        }

        /// <summary>
        /// Options must have been set before this runs. Startup values are applied first; the FENVAVEL
        /// step may return early or restart the tool.
        /// </summary>
        public void Apply()
        {
            // Apply our options to the options object.
            ApplyStartupProperties();
            // This may show dialogs and restart, so it runs after the startup values are already
            // copied into the options.
            ApplyFenvavelProperties();
        }

        private void ApplyStartupProperties()
        {
            mOptions.StartupUserName = mView.UserName;
            mOptions.StartupPassword2 = mView.Password;

            // Both catch blocks report the error without rethrowing, so a registry failure never
            // stops the rest of Apply.
            try   // don't break the save process just because we can't access an admin-level registry key (works only for processes running at admin)
            {
                // only go through the process of checking the registry if we detected a change
                if ( mView.StartAtWindowsLogOn != mOptions.StartAtWindowsLogOn )
                {
                    // A registry update is attempted only when the value changed, because it needs
                    // admin rights and can throw.
                    InSightAdminHelper.UpdateStartAtWindowsLogon(mView.StartAtWindowsLogOn);
                }
            }
            catch ( InSightAdminHelper.AdminUtilityNotFoundException ex )
            {
                Trace.WriteLine( ex );

                SolmetorMessageBox.Show( mView.ParentForm,
                  Cognex.Explorer.Resources.Explorer.InsightAdminUtilityCouldntBeFound,
                 Cognex.Explorer.Resources.Explorer.Error,
                 SolmetorMessageBoxButtons.OK,
                 SolmetorMessageBoxIcons.Error );
            }
            catch ( Exception ex )
            {
                Trace.WriteLine( ex.Message );

                SolmetorMessageBox.Show( mView.ParentForm,
                 Cognex.Explorer.Resources.Explorer.StartAtLogOnRegistryError,
                 Cognex.Explorer.Resources.Explorer.Error,
                 SolmetorMessageBoxButtons.OK,
                 SolmetorMessageBoxIcons.Error );
            }

            // This is recorded even if the registry update above failed, because both catch blocks
            // only report the error and continue.
            mOptions.StartAtWindowsLogOn = mView.StartAtWindowsLogOn;
        }

        private void ApplyFenvavelProperties()
        {
            // Act when the mode differs from the saved options, or when in FENVAVEL mode the server
            // differs from the saved one. The server comparison ignores case, so "Srv1" and "srv1"
            // count as the same server.
            if ( ( mOptions.ConnectToFenvavelAtStartup != mView.FenvavelModeEnabled ) ||
                ( ( string.Compare( mOptions.FenvavelServerUri, mView.FenvavelServerUri, true ) != 0 ) &&
                  ( mView.FenvavelModeEnabled ) ) )
            {
                if ( mView.FenvavelModeEnabled )   // from classic to FENVAVEL
                {
                    Uri addr = FenvavelUriConverter.StringToUri( mView.FenvavelServerUri );

                    // The lookup below runs only when no server has been verified yet or the
                    // verified name differs from the field.
                    if ( null == _verifiedServer || _verifiedServer.ServerName != mView.FenvavelServerUri )
                    {
                        NetworkServerInformation info = SolmetorUserAccessFactory.GetAnyLdapServerInfo( addr, false );

                        // Both the directory service and the control service must be reachable
                        // before switching. A null result or either service down aborts before
                        // anything is saved.
                        if ( ( info == null ) || ( !info.IsLdapServerUp ) || ( !info.IsControlServiceUp ) )
                        {
                            SolmetorMessageBox.Show( mView.ParentForm as IWin32Window,
                                Cognex.Explorer.Resources.Explorer.UnableToConnectToFenvavel,
                                Cognex.Explorer.Resources.Explorer.Error,
                                SolmetorMessageBoxButtons.OK,
                                SolmetorMessageBoxIcons.Error );
                            return;
                        }
                        else if ( info.ConnectedServerMismatch )
                        {
                            SolmetorMessageBox.Show( mView.ParentForm as IWin32Window,
                                Cognex.Explorer.Resources.Explorer.FenvavelMismatchError,
                                Cognex.Explorer.Resources.Explorer.Error,
                                SolmetorMessageBoxButtons.OK,
                                SolmetorMessageBoxIcons.Error );
                            return;
                        }
                        else
                        {
                            // OK, the FENVAVEL test above was successful
                            // Reset the server name in case it was an alias.
                            mView.FenvavelServerUri = info.ServerName;
                        }

                        // If the server was found but there are no EAs, let the user know
                        if ( info.HasEmergencyUsers == false )
                        {
                            SolmetorMessageBox.Show( mView.ParentForm as IWin32Window,
                                string.Format( Cognex.Explorer.Resources.Explorer.FenvavelNoEmergencyUsersDefined, info.ServerName ),
                                Cognex.Explorer.Resources.Explorer.ExplorerFormWarningCaption,
                                SolmetorMessageBoxButtons.OK,
                                SolmetorMessageBoxIcons.Warning );
                        }

                        // Validate the server we found.  Cache the validated server so we don't have to call this method to test LDAP again.
                        _verifiedServer = info;
                    }
                        // The controller is built from the resolved server name, not from the text
                        // the user typed.
                        ISolmetorUserAccessController ctrl = SolmetorUserAccessFactory.GetController( FenvavelUriConverter.StringToUri( _verifiedServer.ServerName ) );

                        // Attempt to use the currently logged in username/password to login to the selected server.
                        if ( CognexNetworkServerLoginProvider.AttemptToLogin(
                            Explorer.Username, Explorer.Password, ctrl, mView.ParentForm as IWin32Window, true, false ) )
                        {
                            // Prompt the user to confirm the switch.
                            SolmetorDialogResult result = SolmetorMessageBox.Show( mView.ParentForm as IWin32Window,
                                Cognex.Explorer.Resources.Explorer.OptionsAccessManagementChangedMessage,
                                Cognex.Explorer.Resources.Explorer.OptionsAccessManagementChangedCaption,
                                 SolmetorMessageBoxButtons.YesNoCancel,
                                  SolmetorMessageBoxIcons.Question );

                            if ( result == SolmetorDialogResult.Yes )
                            {
                                // The options are assigned before RestartISE is called, so the new
                                // mode and server are already set when the restart begins.
                                mOptions.ConnectToFenvavelAtStartup = true;
                                mOptions.FenvavelServerUri = mView.FenvavelServerUri;
                                mView.RestartISE();
                            }
                        }
                }
                else  // from FENVAVEL back to classic
                {
                    SolmetorDialogResult result = SolmetorMessageBox.Show(mView.ParentForm as IWin32Window,
                        Cognex.Explorer.Resources.Explorer.OptionsAccessManagementChangedToClassic,
                        Cognex.Explorer.Resources.Explorer.OptionsAccessManagementChangedCaption,
                        SolmetorMessageBoxButtons.YesNoCancel,
                        SolmetorMessageBoxIcons.Question);

                    if (result == SolmetorDialogResult.Yes)
                    {
                        // Clearing the server here means a later switch back to FENVAVEL always sees a
                        // server change.
                        mOptions.ConnectToFenvavelAtStartup = false;
                        mOptions.FenvavelServerUri = string.Empty;
                        mView.RestartISE();
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Personality changed (FENVAVEL vs. Non FENVAVEL)
        /// </summary>
        public void OnConnectToFenvavelAtStartupChanged()
        {
            // this is used later in UI update function but needs initializing.
            if ( mInitializationComplete == true )
            {
                bool fenvavelMode = mView.FenvavelModeEnabled;

                // Classic and FENVAVEL are mutually exclusive
                mView.ClassicUserModeEnabled = !fenvavelMode;

                // FenvavelUIEnabled controls the text boxes for the server and user name.
                mView.FenvavelSettingsEnabled = fenvavelMode;

                if ( fenvavelMode == true )
                {
                    // put this back to false until we have a true requirement and testing
                    IOptionsSecurityView view = mView as IOptionsSecurityView;
                    if ( view != null )
                    {
                        // Entering FENVAVEL mode always turns off the exit password requirement, if the
                        // view supports it.
                        view.RequirePasswordToExit = false;
                    }
                }

                // put up empty credentials as placeholders when changing modes
                if ( !mLoadingOptions )
                {
                    mView.UserName = string.Empty;
                    mView.Password = string.Empty;
                }

                if ( !mView.FenvavelModeEnabled )
                {
                    mView.MaxPasswordLength = 15; // this is bigger than the ControlService 12 because I'm concerned the 12 could be different in the future
                    mView.MaxUserNameLength = 15;
                }
                else
                {
                    // In FENVAVEL mode the user name and password share one length limit, taken from
                    // the FENVAVEL password rules.
                    mView.MaxPasswordLength = mView.MaxUserNameLength = 
                        SolmetorPasswordValidator.GetFENVAVELMaxPasswordLength();
                }

                // Validation is rerun because the mode and credentials just changed.
                ValidateFenvavelSettings();
            }
        }

        /// <summary>
        /// Opens CNS manager, pointing to the Directory server.
        /// </summary>
        public void ShowDirectoryManagement()
        {
            // This opens the manager with whatever address is in the field, tested or not.
            Uri address = FenvavelUriConverter.StringToUri( mView.FenvavelServerUri );
            CnsHelpers.TryOpenCnsManager( address );
        }

        /// <summary>
        /// Method to call when we've changed the FENVAVEL URIs.
        /// </summary>
        public void OnFenvavelIPChanged()
        {
            // prevent things from happening too early
            if ( mInitializationComplete == true )
            {
                // Any edit to the address invalidates an earlier successful test until the next
                // one.
                mTestConnectSuccessful = false;
                mView.ConnectionError = string.Empty;
                ValidateFenvavelSettings();
            }
        }

        /// <summary>
        /// Tests connection to specified FENVAVEL server, handling all the response options
        /// </summary>
        public void TestConnection()
        {
            if ( string.IsNullOrEmpty( mView.FenvavelServerUri ) )
            {
                TestConnectionFailed( Cognex.Explorer.Resources.Explorer.TheServerAddressCanotBeBlank );
                return;
            }

            if ( IsLocalHostShortcut( mView.FenvavelServerUri ) )
            {
                TestConnectionFailed( Cognex.Explorer.Resources.Explorer.TheServerAddressCannotBeLocalhost );
                return;
            }

            Uri addr = FenvavelUriConverter.StringToUri( mView.FenvavelServerUri );
            // An address that cannot be converted fails the test without contacting any server.
            if ( null == addr )
            {
                TestConnectionFailed( Cognex.Explorer.Resources.Explorer.UnableToConnectToFenvavel );
                return;
            }

            try
            {
                mView.WaitCursor = true;

                NetworkServerInformation info = SolmetorUserAccessFactory.GetAnyLdapServerInfo( addr, false );

                if ( info != null )
                {
                    // Somehow the Control service and the Ldap server are on different IPs.
                    mView.FenvavelServerUri = info.ServerName;   // Always show the real server name to avoid the confusion created by aliases.
                    if ( info.ConnectedServerMismatch )
                    {
                        TestConnectionFailed( Cognex.Explorer.Resources.Explorer.FenvavelMismatchError );
                    }
                    else
                    {
                        TestConnectSuccess();
                    }
                }
                else
                {
                    // The selected server can't do FENVAVEL
                    TestConnectionFailed( Cognex.Explorer.Resources.Explorer.UnableToConnectToFenvavel );
                    // TestConnectionFailed already revalidates, so returning here skips only the
                    // duplicate call.
                    return;
                }
            }
            finally
            {
                // The finally block restores the cursor even if the lookup throws.
                mView.WaitCursor = false;
            }

            // On the success and mismatch paths this revalidates a second time, after the helper's
            // own call.
            ValidateFenvavelSettings();
        }

        /// <summary>
        /// Tests connection to specified FENVAVEL server, with it succeeding.
        /// </summary>
        private void TestConnectSuccess()
        {
            mTestConnectSuccessful = true;
            mView.ConnectionError = string.Empty;

            SolmetorMessageBox.Show( Cognex.Explorer.Resources.Explorer.FENVAVELConnectionSuccess,
                Cognex.Explorer.Resources.Explorer.Success,
                SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Information );

            ValidateFenvavelSettings();
        }

        /// <summary>
        /// Tests connection to specified FENVAVEL server, with it failing.
        /// </summary>
        private void TestConnectionFailed(string error)
        {
            mTestConnectSuccessful = false;

            // show a message box so the error can't be missed.
            SolmetorMessageBox.Show( error,
                Cognex.Explorer.Resources.Explorer.Error,
                SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Information );

            // The error stays in the view after the dialog closes; an address change clears it.
            mView.ConnectionError = error;

            ValidateFenvavelSettings();
        }

        private bool IsLocalHostShortcut( string addr )
        {
            if ( string.IsNullOrEmpty( addr ) == true )
            {
                // A blank address is not treated as localhost; TestConnection rejects blank
                // addresses separately.
                return false;
            }

            if ( addr.Equals( "localhost", StringComparison.InvariantCultureIgnoreCase ) == true
                || addr.Equals( "127.0.0.1", StringComparison.InvariantCultureIgnoreCase ) == true )
            {
                return true;
            }

            return false;
        }
    }
}
