/*
 * Logs users on and off and keeps the authentication model, the FENVAVEL server address and the
 * lock state consistent with one another. SetUser is the main entry point. It checks its inputs
 * and calls CheckCredentials, then either builds a local user in InitializeClassicMode or hands
 * off to InitializeFenvavelMode, which may prompt and authenticate again. Every assignment through
 * ISEConnectedUser writes the user both into ExplorerUserLock, where reads come from, and into
 * SolmetorUserAccessFactory. DoLoginTimeout is attached to a FENVAVEL user's LoginTimeout on login
 * and is removed on lock, on log-off or when a new login starts; when it fires it locks the user
 * and detaches itself.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.Explorer.Resources;
using Cognex.InSight;
using Cognex.InSight.Controls.Authorization;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;

namespace Cognex.Explorer
{
    /// <summary>
    /// Tracks who is logged on to the explorer, which authentication model is active and whether
    /// the user is locked after a login timeout. The connected user lives in the user lock and is
    /// mirrored into SolmetorUserAccessFactory.
    /// </summary>
    internal class ExplorerUserManager
    {
        /// <summary>
        /// Backing field for FenvavelServer. SetUser, InitializeClassicMode and
        /// InitializeFenvavelMode write it directly, which skips the setter's mode switching and
        /// its exceptions.
        /// </summary>
        private Uri mFenvavelUri;

        /// <summary>
        /// Subscribers are attached to the lock's own event, so the lock raises it and this class
        /// only forwards add and remove.
        /// </summary>
        public event UnlockUser UnlockUserEvt
        {
            add { mUserLock.UnlockUserEvt += value; }
            remove { mUserLock.UnlockUserEvt -= value; }
        }

        private readonly ExplorerUserLock mUserLock;
        private readonly ExplorerFormController mController;
        private readonly ExplorerForm mForm;

        public ExplorerUserManager(ExplorerFormController parent, ExplorerForm form)
        {
            mController = parent;
            mForm = form;
            // The lock is created before ISEConnectedUser is assigned, because the property's
            // getter and setter go through mUserLock.
            mUserLock = new ExplorerUserLock(this);
            ValidUser = true;
            // Starting with a NullUser means IsNullUser is true until someone logs on, and the
            // property is not null before a login.
            ISEConnectedUser = new NullUser();
            // A no-op handler registered through the lock gives the event a subscriber from
            // construction onward.
            UnlockUserEvt += (username, password, f) => { };
        }

        [DefaultValue(false)]
        public bool Initialized { get; private set; }

        public ISolmetorConnectedUser ISEConnectedUser
        {
            get
            {
                return mUserLock.User;
            }
            // The private setter is the only place in this class that writes the user, so the lock
            // and the factory's static ISEConnectedUser are updated together.
            private set
            {
                mUserLock.User = value;
                SolmetorUserAccessFactory.ISEConnectedUser = value;
            }
        }

        public bool ValidUser { get; private set; }

        [DefaultValue("")]
        public string Username { get; private set; }

        public string Password { get; private set; }

        public bool IsClassicFenvavelMode
        {
            get { return AuthenticationModel == UserAuthenticationModel.Classic; }
        }

        public bool IsExplorerFenvavelMode
        {
            get { return AuthenticationModel == UserAuthenticationModel.ExplorerFenvavel; }
        }

        /// <summary>
        /// True for every model except Classic, so it covers SensorFenvavel, ExplorerFenvavel and
        /// any other enum value.
        /// </summary>
        public bool IsAnyFenvavelMode
        {
            get { return AuthenticationModel != UserAuthenticationModel.Classic; }
        }

        public bool IsSensorFenvavelMode
        {
            get { return AuthenticationModel == UserAuthenticationModel.SensorFenvavel; }
        }

        public UserAuthenticationModel AuthenticationModel { get; private set; }

        internal bool IsNullUser
        {
            get { return ISEConnectedUser is NullUser; }
        }

        public Uri FenvavelServer
        {
            get
            {
                return mFenvavelUri;
            }
            set
            {
                // System.Uri overloads == to compare by value, so assigning an equal address
                // returns here without changing the model, even while a FENVAVEL user is logged
                // on.
                if (value == mFenvavelUri)
                {
                    return;
                }

                // A logged-on FENVAVEL user is tied to its server, so the server may only change
                // through SetUser.
                if (ISEConnectedUser.FenvavelUser)
                {
                    throw new ApplicationException("Cannot set the FENVAVEL Server separately when the Explorer user is logged in under FENVAVEL. Use ExplorerUserManager.SetUser() instead.");
                }

                // Example: in Classic mode, assigning a server address gives SensorFenvavel;
                // assigning null afterwards returns to Classic. In ExplorerFenvavel the setter
                // throws before the field is written.
                switch (AuthenticationModel)
                {
                    case UserAuthenticationModel.Classic:
                        // A non-null server switches to SensorFenvavel and null falls back to Classic.
                        // ExplorerFenvavel cannot be entered through this setter.
                        AuthenticationModel = value != null
                                                  ? UserAuthenticationModel.SensorFenvavel
                                                  : UserAuthenticationModel.Classic;
                        break;
                    case UserAuthenticationModel.SensorFenvavel:
                        AuthenticationModel = value != null
                                                  ? UserAuthenticationModel.SensorFenvavel
                                                  : UserAuthenticationModel.Classic;
                        break;
                    case UserAuthenticationModel.ExplorerFenvavel:
                        throw new ApplicationException("Cannot set the FENVAVEL Server separately when the Explorer user is logged in under FENVAVEL. Use ExplorerUserManager.SetUser() instead.");
                    // Any other model keeps its value, but the new address is still stored below.
                    default:
                        break;
                }

                mFenvavelUri = value;
            }
        }

        private bool mIsFenvavelAvailable = true;

        public bool IsFenvavelServerAvailable
        {
            get
            {
                return mIsFenvavelAvailable;
            }
            set
            {
                mIsFenvavelAvailable = value;
                // The factory works in local user mode whenever the FENVAVEL server is marked
                // unavailable.
                SolmetorUserAccessFactory.LocalUserMode = !value;
            }
        }

        /// <summary>
        /// Locking detaches DoLoginTimeout, so a timeout cannot fire again while the user is
        /// already locked.
        /// </summary>
        public void LockUser()
        {
            mUserLock.Locked = true;
            ISEConnectedUser.LoginTimeout = (Action)Delegate.Remove(ISEConnectedUser.LoginTimeout, (Action)DoLoginTimeout);
        }

        /// <summary>
        /// Unlocking re-attaches DoLoginTimeout so the next login timeout locks the user again.
        /// </summary>
        public void UnlockUser()
        {
            mUserLock.Locked = false;
            ISEConnectedUser.LoginTimeout = (Action)Delegate.Combine(ISEConnectedUser.LoginTimeout, (Action)DoLoginTimeout);
        }

        public void LogOff()
        {
            // The handler is detached from the outgoing user before the user is replaced, so that
            // user's timeout no longer locks this manager.
            if (ISEConnectedUser != null)
            {
                ISEConnectedUser.LoginTimeout = (Action)Delegate.Remove(ISEConnectedUser.LoginTimeout, (Action)DoLoginTimeout);
            }

            ISEConnectedUser = new NullUser();
        }

        /// <summary>
        /// Authenticates against the FENVAVEL server for the given model, shows the outcome to the user
        /// and updates ValidUser. Classic mode always succeeds without contacting a server and
        /// shows nothing.
        /// </summary>
        public SolmetorAuthenticationResult CheckCredentials(string username, string password, UserAuthenticationModel userModel, Uri fenvavelServer, Form owner = null)
        {
            SolmetorAuthenticationResult authResult;
            // Classic mode returns before any server access, so the factory's LocalUserMode and
            // the result display are left as they are.
            if (userModel == UserAuthenticationModel.Classic)
            {
                ValidUser = true;
                return new SolmetorAuthenticationResult { Success =  true };
            }

            try
            {
                // The access object is disposed right after authentication; only its result is
                // kept.
                using (ISolmetorUserAccess access = SolmetorUserAccessFactory.GetAccess(fenvavelServer, false))
                {
                    switch (userModel)
                    {
                        case UserAuthenticationModel.SensorFenvavel:
                            authResult = access.AuthenticateUser(username, password);
                            break;
                        case UserAuthenticationModel.ExplorerFenvavel:
                            authResult = access.AuthenticateISEUser(username, password);
                            break;
                        default:
                            // Any other model is reported as connected but not successful, which
                            // leaves ValidUser false.
                            authResult = new SolmetorAuthenticationResult { Connected =  true, Success = false};
                            break;
                    }
                }
            }
            catch (SolmetorFenvavelLoginException cdeLogin)
            {
                // Only the server-down case becomes a result. Any other login failure is rethrown
                // to the caller, leaving ValidUser unchanged and showing nothing.
                if (cdeLogin.AuthenticationResult.ErrorCode == LdapError.LDAP_SERVER_DOWN)
                {
                    authResult = cdeLogin.AuthenticationResult;
                }
                else
                {
                    throw;
                }
            }

            // A server-down code, whether it came from the exception or from a normal return,
            // switches the factory to local mode. The mIsFenvavelAvailable flag is not updated
            // here.
            if (authResult.ErrorCode == LdapError.LDAP_SERVER_DOWN)
            {
                SolmetorUserAccessFactory.LocalUserMode = true;
            }

            bool hasPasswordChangeRights = true;
            if (owner != null && authResult.User != null && authResult.User.FenvavelUser)
            {
                // Password-change rights are checked only for a FENVAVEL user with an owner window; in
                // every other case they stay granted.
                hasPasswordChangeRights = authResult.User.HasModifyPermission("ISE.CFG");
            }

            ValidUser = authResult.Success;

            // Casting the owner to IWin32Window lets the null-coalescing operator fall back to the
            // main form when no owner is given.
            SolmetorAuthenticationResultDisplay.ShowResult(authResult, hasPasswordChangeRights, (IWin32Window)owner ?? mForm);
            return authResult;
        }

        /// <summary>
        /// Logs a user on, either as a local or sensor-FENVAVEL user or as an explorer FENVAVEL user. Returns
        /// true only when the user ends up initialized.
        /// </summary>
        public bool SetUser(string username, string password, bool isIseFenvavelUser, Uri fenvavelUri = null, Form owner = null)
        {
            // The previous state is captured before Initialized is cleared, because
            // InitializeFenvavelMode compares these credentials and the early returns below leave
            // Initialized false.
            bool wasInitialized = Initialized;
            string previousUsername = Username;
            string previousPassword = Password;
            Initialized = false;

            // Any FENVAVEL login needs both a name and a password; empty values fail quietly, without a
            // message.
            if ((isIseFenvavelUser || fenvavelUri != null) && (string.IsNullOrEmpty(username) || string.IsNullOrEmpty(password)))
            {
                return false;
            }

            // An explorer FENVAVEL login has no server to fall back to, so a missing address is
            // reported with a message box rather than quietly.
            if (isIseFenvavelUser && fenvavelUri == null)
            {
                SolmetorMessageBox.Show(Resources.Explorer.LogOnFENVAVELInvalidURIMessage, Resources.Explorer.LogOnFailedCaption, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
                return false;
            }

            // The outgoing user's timeout delegate is saved and DoLoginTimeout is detached, so a
            // timeout cannot fire while the login is in progress. A failed login restores the
            // saved delegate at the end.
            ISolmetorConnectedUser previousUser = ISEConnectedUser;
            Action previousTimeout = null;
            if (ISEConnectedUser != null)
            {
                previousTimeout = ISEConnectedUser.LoginTimeout;
                ISEConnectedUser.LoginTimeout = (Action)Delegate.Remove(ISEConnectedUser.LoginTimeout, (Action)DoLoginTimeout);
            }

            // The new credentials are stored before authentication. If a non-FENVAVEL login fails,
            // they stay in place.
            Username = username;
            Password = password;

            if (isIseFenvavelUser == false)
            {
                // The presence of a server address alone decides between SensorFenvavel and
                // Classic.
                UserAuthenticationModel userModel = fenvavelUri != null ? UserAuthenticationModel.SensorFenvavel : UserAuthenticationModel.Classic;
                SolmetorAuthenticationResult authResult = CheckCredentials(username, password, userModel, fenvavelUri, owner);

                Initialized = authResult.Success;
                if (Initialized)
                {
                    InitializeClassicMode(username, password);
                }

                // The address and the model are stored even when authentication failed, so a
                // failed sensor login still leaves SensorFenvavel as the active model.
                mFenvavelUri = fenvavelUri;
                AuthenticationModel = userModel;
            }
            else
            {
                // CheckCredentials shows its own result first; InitializeFenvavelMode then shows a
                // result again for the user to act on.
                SolmetorAuthenticationResult authResult = CheckCredentials(username, password, UserAuthenticationModel.ExplorerFenvavel, fenvavelUri, owner);
                if (authResult.Success)
                {
                    // The FENVAVEL path may still prompt the user to confirm, so Initialized can be
                    // false here although authentication succeeded.
                    Initialized = wasInitialized && mFenvavelUri != null && !IsNullUser;
                    // InitializeFenvavelMode reads Initialized, so the value assigned just above
                    // decides whether it asks about a user or server change; its return value then
                    // replaces that value.
                    Initialized = InitializeFenvavelMode(username, password, fenvavelUri, authResult, previousUsername, previousPassword);
                    AuthenticationModel = UserAuthenticationModel.ExplorerFenvavel;
                }
                else
                {
                    // Credentials are cleared only for an interactive login with an owner window;
                    // otherwise the failed name and password stay stored.
                    if (owner != null)
                    {
                        Username = string.Empty;
                        Password = string.Empty;
                    }
                }
            }

            // On any failure the previous user gets back its saved timeout delegate, including
            // DoLoginTimeout if it was attached before.
            if (!Initialized && previousUser != null)
            {
                previousUser.LoginTimeout = previousTimeout;
            }

            return Initialized;
        }

        /// <summary>
        /// The user is ignored unless the model is Classic, and Initialized is set without any
        /// credential check.
        /// </summary>
        public void SetClassicUser(ISolmetorConnectedUser user)
        {
            if (AuthenticationModel == UserAuthenticationModel.Classic)
            {
                ISEConnectedUser = user;
                Initialized = true;
            }
        }
        
        /// <summary>
        /// Changes the FENVAVEL password of the current user after logging on again with the stored
        /// credentials. Returns false on any failure, after showing a message.
        /// </summary>
        public bool ChangePassword(string newPassword)
        {
            bool passwordChanged = false;
            SolmetorAuthenticationResult authResult;

            ISolmetorUserAccessController controller = null;
            try
            {
                // The stored Username and Password are used to connect, so a password changed
                // elsewhere makes this connection fail.
                controller = SolmetorUserAccessFactory.GetController(FenvavelServer);
                authResult = controller.ConnectToCognexNetworkServer(Username, Password);
            }
            catch (SolmetorFenvavelLoginException cdeLogin)
            {
                authResult = cdeLogin.AuthenticationResult;
            }

            // Only the field is written, so the factory's LocalUserMode is not changed here,
            // unlike the IsFenvavelServerAvailable setter.
            mIsFenvavelAvailable = !(authResult.ServerFailed);
            // The null check covers the case where the login exception was thrown before a
            // controller was assigned.
            if (authResult.Success && controller != null)
            {
                ISolmetorFenvavelUserController fenvavelUserController = controller.GetUserController();
                try
                {
                    // The stored Password changes only after ChangePassword returns without
                    // throwing, so a failed change keeps the old credentials for the next login.
                    fenvavelUserController.ChangePassword(Username, Password, newPassword);
                    Password = newPassword;
                    passwordChanged = true;
                }
                catch (TimeoutException)
                {
                    SolmetorMessageBox.Show(Resources.Explorer.FenvavelNotResponding, Resources.Explorer.ErrorMessageCaption, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
                }
                catch (System.ServiceModel.EndpointNotFoundException)
                {
                    // EndpointNotFoundException derives from CommunicationException, so it must be
                    // caught before the general handler for this specific message to be shown.
                    SolmetorMessageBox.Show(Resources.Explorer.FenvavelNotFound, Resources.Explorer.ErrorMessageCaption, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
                }
                catch (System.ServiceModel.CommunicationException comEx)
                {
                    SolmetorMessageBox.Show(FenvavelErrorStrings.GetFenvavelErrorMessage(comEx.Message, Resources.Explorer.FenvavelPasswordSetFailure), Resources.Explorer.Error, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
                }
            }
            else
            {
                // A failed login shows the server's own exception text instead of a resource
                // string.
                SolmetorMessageBox.Show(authResult.ExceptionMessage, Resources.Explorer.ErrorMessageCaption, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
            }

            return passwordChanged;
        }

        /// <summary>
        /// The handler detaches itself after locking, so each attachment fires at most once until
        /// UnlockUser or a new login attaches it again.
        /// </summary>
        private void DoLoginTimeout()
        {
            mUserLock.Locked = true;
            ISEConnectedUser.LoginTimeout = (Action)Delegate.Remove(ISEConnectedUser.LoginTimeout, (Action)DoLoginTimeout);
        }

        /// <summary>
        /// A local login gets full access with no FENVAVEL server, and the server is marked unavailable.
        /// </summary>
        private void InitializeClassicMode(string username, string password)
        {
            // The field is assigned rather than the IsFenvavelServerAvailable property, so the
            // factory's LocalUserMode is not switched by a Classic login.
            Username = username;
            Password = password;
            mFenvavelUri = null;
            mIsFenvavelAvailable = false;
            ISEConnectedUser = new SolmetorClassicConnectedUser(username, password, SolmetorInSightSecurityAccess.Full, true, true, false);
        }

        /// <summary>
        /// Completes an explorer FENVAVEL login and may ask the user to confirm it. Returns true only
        /// when a user was connected.
        /// </summary>
        private bool InitializeFenvavelMode(string username, string password, Uri fenvavelUri, SolmetorAuthenticationResult result, string previousUsername, string previousPassword)
        {
            bool initialized = false;
            ISolmetorConnectedUser connectedUser = null;
            try
            {
                // The address has already been checked as non-null in SetUser, so
                // fenvavelUri.ToString() and the authentication below always have an address.
                Uri fenvavelUriToUse = fenvavelUri;

                bool switchUser = true;
                // Initialized can only be true here if a user was already logged on with a server
                // address, as set just before this call in SetUser.
                if (Initialized)
                {
                    // Example: logged on as "a", then SetUser("b", ...) asks whether to switch.
                    // Answering No keeps "a", and the method returns false.
                    if (previousUsername != username || previousPassword != password)
                    {
                        SolmetorDialogResult dr = SolmetorMessageBox.Show(string.Format(Resources.Explorer.LogOnChangeUserMessage, username), Resources.Explorer.LogOnChangeUserCaption, SolmetorMessageBoxButtons.YesNo, SolmetorMessageBoxIcons.Question);
                        switchUser = dr == SolmetorDialogResult.Yes;
                    }
                }

                // mFenvavelUri is non-null whenever Initialized is true at this point, so calling
                // Equals on it is reached only with a stored address.
                if (switchUser && Initialized && (!mFenvavelUri.Equals(fenvavelUri)))
                {
                    SolmetorDialogResult dr = SolmetorMessageBox.Show(string.Format(Resources.Explorer.ExplorerLogOnFENVAVELServerMismatchMessage, fenvavelUri.ToString(), mFenvavelUri.ToString()), Resources.Explorer.LogOnFENVAVELServerMismatchCaption, SolmetorMessageBoxButtons.YesNo, SolmetorMessageBoxIcons.Question);
                    switchUser = dr == SolmetorDialogResult.Yes;
                    // Clearing the earlier result forces a fresh authentication below, which also
                    // updates IsFenvavelServerAvailable from the connection.
                    result = null;
                }
                if (switchUser)
                {
                    if (result == null)
                    {
                        using (ISolmetorUserAccess access = SolmetorUserAccessFactory.GetAccess(fenvavelUriToUse, false))
                        {
                            IsFenvavelServerAvailable = access.Connected;
                            result = access.AuthenticateISEUser(username, password);
                        }
                    }

                    // Password setting is offered only when the authenticated user has modify
                    // permission on ISE.CFG.
                    bool allowSetPassword = false;
                    if (result.Success && result.User != null)
                    {
                        allowSetPassword = result.User.HasModifyPermission("ISE.CFG");
                    }

                    // The login counts only when the result display returns something other than
                    // Failure.
                    bool loggingOn = SolmetorAuthenticationResultDisplay.ShowResult(result, allowSetPassword, mForm) != SolmetorAuthenticationResultDisplay.LoginResults.Failure;
                    if (loggingOn)
                    {
                        connectedUser = result.User;
                    }
                }
            }
            catch (SolmetorFenvavelLoginException fenvavelEx)
            {
                // A login exception is shown without the option to set a password and leaves the
                // method returning false.
                SolmetorAuthenticationResultDisplay.ShowResult(fenvavelEx.AuthenticationResult, false, mForm);
                connectedUser = null;
            }

            // State is committed only once a user is actually connected, so a declined prompt or a
            // failure leaves the previous credentials, address and user in place.
            if (connectedUser != null)
            {
                Username = username;
                Password = password;
                mFenvavelUri = fenvavelUri;
                ISEConnectedUser = connectedUser;
                // The new user's timeout is tied to DoLoginTimeout so an expired login locks the
                // manager.
                ISEConnectedUser.LoginTimeout = (Action)Delegate.Combine(ISEConnectedUser.LoginTimeout, (Action)DoLoginTimeout);
                initialized = true;
            }

            return initialized;
        }
    }
}
