/*
 * Coordinates the main explorer window's sign-on, lock and unlock, backup restore, clone, firmware
 * update, web-page push and demo-configuration drag-and-drop. It does this by calling into the
 * form and into an ExplorerUserManager that the constructor builds. Initialize reads the stored
 * startup credentials and applies them; in directory-server mode it keeps offering the sign-on
 * dialog until PerformISELogOn completes. PerformISELogOn calls itself to retry, and
 * PerformSensorLogOn falls back to it or to SwitchBackToClassic when sign-on is abandoned.
 * Firmware work shares one lazily built Factory, which Dispose releases only if a firmware action
 * ever asked for it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.IO;
using System.Text;
using Cognex.Common;
using Cognex.InSight;
using Cognex.InSight.Controls.Authorization;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UserAccess;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;
using Cognex.Explorer.Demos;
using Cognex.Explorer.Framework;
using Cognex.Explorer.ServiceModel;
using Cognex.Extensions;
using Cognex.Launcher.Sdk;
using Cognex.CogNamer.Client.Attributes;


namespace Cognex.Explorer
{
    /// <summary>
    /// Explorer form Controller
    /// </summary>
    internal class ExplorerFormController : IDisposable, Cognex.Explorer.Demos.IDemoConfigurationHost, ISolmetorExplorerFirmware
    {
        #region Private members
        /// <summary>
        /// The window this controller drives; most paths end by calling its LogOnUpdate, connection
        /// or view methods.
        /// </summary>
        private readonly ExplorerForm mForm;
        private readonly ExplorerUserManager m_ExplorerUserManager;
        /// <summary>
        /// Passed in by the constructor but disposed in Disposing, so this controller ends its
        /// lifetime.
        /// </summary>
        private readonly FenvavelStatusIndicator mFenvavelStatusIndicator;
        /// <summary>
        /// Set by DoFirmwareUpdate and PushWebPages before they read mFirmwareUpdateFactory.Value;
        /// Disposing checks it so that it does not build the factory just to dispose it.
        /// </summary>
        private bool mFirmwareUpdateAttempted;

        /// <summary>
        /// Trace level comes from the configuration switch named ExplorerForm; only error-level
        /// tracing is written, from Initialize and from the clone loop.
        /// </summary>
        private static readonly TraceSwitch m_Switch =
            new TraceSwitch("ExplorerForm", "Trace Level");

        /// <summary>
        /// Name of the update script that PushWebPages writes beside the copied WebPages.bin.
        /// </summary>
        private const string UpdFileName = "webhmi.upd";
        private readonly Cognex.Explorer.Demos.DemoConfigurationController mDemoConfigurationController;
        /// <summary>
        /// Built by CreateFirmwareUpdateFactory on the first Value read and set to null after
        /// disposal. A Lazy&lt;T&gt; built from a delegate caches an exception thrown by that
        /// delegate, so a failed creation is rethrown on later reads rather than retried.
        /// </summary>
        private Lazy<Factory> mFirmwareUpdateFactory;

        #endregion

        public ExplorerUserManager UserManager
        {
            get { return m_ExplorerUserManager;}
        }

        /// <summary>
        /// Get FENVAVEL status provider
        /// </summary>
        public FenvavelStatusIndicator FenvavelStatusIndicator
        {
            get { return mFenvavelStatusIndicator; }
        }

        /// <summary>
        /// Set by PerformISELogOn when the user continues without signing on, just before the form
        /// is closed.
        /// </summary>
        public bool AllowFenvavelNoUserExit
        {
            get;
            set;
        }

        /// <summary>
        /// Only PerformISELogOn sets this, to true, on the same continue-without-user path.
        /// </summary>
        public bool Exiting
        {
            get;
            private set;
        }

        #region Constructor, Destructor
        /// <summary>
        /// Explorer form controller
        /// </summary>
        /// <param name="form">Explorer form</param>
        /// <param name="statusIndicator">FENVAVEL Status indicator</param>
        internal ExplorerFormController(ExplorerForm form, FenvavelStatusIndicator statusIndicator)
        {
            // The factory is only described here; nothing is created until a firmware action reads
            // Value.
            mFirmwareUpdateFactory = new Lazy<Factory>(CreateFirmwareUpdateFactory);
            mForm = form;
            mFenvavelStatusIndicator = statusIndicator;
            // The user manager receives both this controller and the form. Its unlock event is
            // wired at once, so a later lock is answered by UserLock_UnlockUser.
            m_ExplorerUserManager = new ExplorerUserManager(this, form);
            m_ExplorerUserManager.UnlockUserEvt += this.UserLock_UnlockUser;
            mDemoConfigurationController = new DemoConfigurationController(this);
        }

        /// <summary>
        /// Initilization method which sets up setting persistent last time user logged on.
        /// </summary>
        public void Initialize()
        {
            #region Handle user login
            // These defaults (empty credentials, classic mode, no server) apply when reading the
            // options fails, so SetUser still runs below.
            String username = string.Empty;
            bool isLdap = false;
            String password = string.Empty;
            Uri fenvavelUri = null;
            try
            {
                username = mForm.Options.StartupUserName;
                isLdap = mForm.Options.ConnectToFenvavelAtStartup;
                // The stored password is passed through Fax.Pickup before use; PerformSensorLogOn
                // makes the same call when it restores the startup user.
                password = Fax.Pickup(mForm.Options.StartupPassword2);
                fenvavelUri = FenvavelUriConverter.StringToUri(mForm.Options.FenvavelServerUri);
            }
            catch (Exception ex)
            {
                // A failure reading or converting the options is only traced. Values already read
                // before the failure are kept, and the rest keep the defaults above.
                Trace.WriteLineIf(m_Switch.TraceError, "ExplorerFormController ex:" + ex.ToString());
            }
            bool tempBool = false;
            // The result says whether the stored user could be applied, and the form is updated
            // with it at once, before any server dialog appears.
            tempBool = UserManager.SetUser(username, password, isLdap, fenvavelUri);

            mForm.LogOnUpdate(tempBool);

            #endregion

            // In directory-server mode the status indicator is pointed at the configured server
            // and refreshed before any dialog, so it shows the server state while the user signs
            // on.
            if (isLdap)
            {
                FenvavelStatusIndicator.ChangeFenvavelServer(fenvavelUri);
                this.FenvavelStatusIndicator.RefreshStatus();
                mForm.Invalidate(); // force the FENVAVEL indicator to redraw

                // Only a failed stored sign-on leads to the dialog; a successful one leaves the
                // stored user in place.
                if (!tempBool)
                {
                    // Loops until PerformISELogOn returns without a SolmetorException; each failure is
                    // shown and the sign-on dialog is offered again, with no retry limit.
                    while (true)
                    {
                        try
                        {
                            PerformISELogOn();
                            break;
                        }
                        catch (SolmetorException solmetorEx)
                        {
                            SolmetorMessageBox.Show(solmetorEx.Message, Resources.Explorer.Error,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }

                }
            }
            else
            {
                // In classic mode the form is then told it is logged on, whatever SetUser returned
                // above.
                mForm.LogOnUpdate(true);
            }

        }

        #endregion

        #region public Method
        /// <summary>
        /// LogOn a FENVAVEL UI for Explorer UI.
        /// </summary>
        /// <param name="fenvavelUri">FENVAVEL Server URI</param>
        public void PerformISELogOn(Uri fenvavelUri = null)
        {

            // The mode comes from the startup option while no user is set yet, and otherwise from
            // the mode the user manager is already in.
            bool isLdap = false;
            if (string.IsNullOrEmpty(m_ExplorerUserManager.Username))
            {
                isLdap = mForm.Options.ConnectToFenvavelAtStartup;
            }
            else
            {
                isLdap = m_ExplorerUserManager.IsExplorerFenvavelMode;
            }
            if (isLdap)
            {
                mFenvavelStatusIndicator.RefreshStatus();
                // The ISE-type authorization dialog decides the next step. LogOn either switches
                // to classic mode or signs on to the server; any other result closes the explorer.
                AuthorizationUIController authController =
                    new AuthorizationUIController(AuthorizationUIType.ISE);
                if (authController.ShowUI(mForm) == AuthorizationUIResult.LogOn)
                {
                    // Choosing classic mode in the dialog applies its credentials without a server
                    // and ends sign-on as logged on.
                    if (authController.SwitchToClassicMode)
                    {
                        m_ExplorerUserManager.SetUser(authController.UserName,
                            authController.Password, false);
                        mForm.LogOnUpdate(true);
                        return;
                    }
                    else
                    {
                        // Server address precedence is the argument, then the user manager's
                        // current server, then the address stored in the options. The retry below
                        // passes the resolved address back in, so later rounds skip this lookup.
                        if (fenvavelUri == null)
                        {
                            fenvavelUri = m_ExplorerUserManager.FenvavelServer;
                            if (fenvavelUri == null)
                            {
                                fenvavelUri = FenvavelUriConverter.StringToUri(mForm.Options.FenvavelServerUri);
                            }
                        }
                        bool switchedToLocalDirectory = false;
                        // When the LDAP and control services both answer but the server has no
                        // current product information, the credentials are first tried against the
                        // control service. A refused login sets switchedToLocalDirectory, which
                        // skips SetUser and sends the flow straight to a retry.
                        NetworkServerInformation controlService = SolmetorUserAccessFactory.GetAnyLdapServerInfo(fenvavelUri, false);
                        if ((controlService.IsLdapServerUp) && (controlService.IsControlServiceUp) && (!controlService.HasCurrentProductInfo))
                        {
                            using (ISolmetorUserAccessController contoller = SolmetorUserAccessFactory.GetController(fenvavelUri))
                            {
                                if (!CognexNetworkServerLoginProvider.AttemptToLogin(authController.UserName, authController.Password, contoller, mForm, true, false))
                                {
                                    // Local Login failed
                                    switchedToLocalDirectory = true;
                                }
                            }
                        }
                        // The availability flag is only raised here, not lowered, and the
                        // indicator is then refreshed to show it.
                        if (controlService.IsLdapServerUp)
                        {
                            UserManager.IsFenvavelServerAvailable = true;
                        }
                        mFenvavelStatusIndicator.RefreshStatus();
                        bool blnSetUserSuccess = false;
                        // blnSetUserSuccess stays false when the control-service login was
                        // refused, so both that refusal and a failed SetUser reach the retry.
                        if (!switchedToLocalDirectory)
                        {
                            blnSetUserSuccess = m_ExplorerUserManager.SetUser(authController.UserName, authController.Password,
                                isLdap, fenvavelUri);
                            mForm.LogOnUpdate(blnSetUserSuccess);
                        }
                        if (!blnSetUserSuccess)
                        {
                            // Each retry shows the dialog again with the same resolved address.
                            // The recursion ends when a sign-on succeeds, when classic mode is
                            // chosen, or when the user continues without a user.
                            PerformISELogOn(fenvavelUri);
                        }
                    }

                }
                else
                {
                    // customer hit Continue without user
                    AllowFenvavelNoUserExit = true;
                    // Exiting and AllowFenvavelNoUserExit are set before Close so the closing handlers
                    // see that leaving without a user is intended.
                    Exiting = true;
                    this.mForm.Close();
                }
            }
            else
            {
                // Classic mode re-applies the credentials the user manager already holds, with
                // null replaced by an empty string, and reports the form as logged on.
                m_ExplorerUserManager.SetUser(
                                m_ExplorerUserManager.Username == null ? string.Empty : m_ExplorerUserManager.Username,
                                m_ExplorerUserManager.Password == null ? string.Empty : m_ExplorerUserManager.Password, false);
                mForm.LogOnUpdate(true);
            }
        }

        /// <summary>
        /// LogOn a FENVAVEL UI for Sensor.
        /// </summary>
        /// <param name="view">IS view to the sensor</param>
        /// <returns></returns>
        public bool PerformSensorLogOn(ViewForm view)
        {
            // success is the return value, wasAbandoned selects the clean-up after the loop, and
            // blnSetUserSuccess is what the form is told.
            bool success = false;
            bool wasAbandoned = false;
            bool blnSetUserSuccess = false;
            bool blnCancelledByUser = false;
            AuthorizationUIController authController =
                new AuthorizationUIController(AuthorizationUIType.Sensor);
            // The sensor-type dialog takes its authorization options from the form settings.
            authController.Options = mForm.Options.AuthorizationOptions;
            // Directory mode is taken from the user manager first; the sensor itself is asked only
            // when that says classic and a view is given.
            bool isFenvavel = m_ExplorerUserManager.IsAnyFenvavelMode;
            Uri deviceUri = m_ExplorerUserManager.FenvavelServer;
            if (view != null && !isFenvavel)
            {
                try
                {

                    // Any failure asking the sensor is treated as a classic sensor with no server,
                    // rather than stopping sign-on.
                    ISolmetorFenvavelDeviceStatus status = view.Sensor.GetFenvavelStatus(false);
                    isFenvavel = status.ConfiguredForFenvavel;
                    deviceUri = status.FenvavelServer;
                }
                catch
                {
                    isFenvavel = false;
                    deviceUri = null;
                }
            }
            // The server is probed only in directory mode, and a reachable LDAP service marks it
            // available before the indicator is refreshed.
            if (isFenvavel)
            {
                NetworkServerInformation nsi = SolmetorUserAccessFactory.GetAnyLdapServerInfo(deviceUri, false);
                if (nsi.IsLdapServerUp)
                {
                    UserManager.IsFenvavelServerAvailable = true;
                }
            }
            mFenvavelStatusIndicator.RefreshStatus();
            // firstTime stays true until a LogOn result is seen, so only a Cancel on the very
            // first dialog leaves without changing sign-on state.
            bool firstTime = true;

            while (true)
            {
                // Each round tells the dialog whether the sensor is in directory mode and whether
                // that mode uses local users, then shows the dialog.
                authController.FenvavelStatus(isFenvavel, isFenvavel && SolmetorUserAccessFactory.LocalUserMode);
                AuthorizationUIResult showResult = authController.ShowUI(mForm);
                if (showResult == AuthorizationUIResult.LogOn)
                {
                    success = true;
                    wasAbandoned = false;
                    firstTime = false;
                    // The server address goes to SetUser only for a directory-mode sensor; a
                    // classic sensor gets null.
                    blnSetUserSuccess = m_ExplorerUserManager.SetUser(authController.UserName, authController.Password,
                            m_ExplorerUserManager.IsExplorerFenvavelMode, isFenvavel ? deviceUri : null, view);
                    // While the explorer itself is in directory mode, a failed SetUser just shows
                    // the dialog again, until the user signs on, aborts or cancels.
                    if (m_ExplorerUserManager.IsExplorerFenvavelMode)
                    {
                        if (!blnSetUserSuccess)
                        {
                            success = false;
                            wasAbandoned = true;
                            continue;
                        }
                        else
                        {
                            success = true;
                            wasAbandoned = false;
                        }
                    }
                    else
                    {
                        if (blnSetUserSuccess)
                        {
                            success = true;
                            wasAbandoned = false;
                        }
                        else
                        {
                            // With no view and no open child windows, a failed classic sign-on
                            // drops back to classic explorer state before the dialog is shown
                            // again.
                            if (view == null)
                            {
                                if (this.mForm.MdiChildren.Length == 0)
                                {
                                    if (!blnSetUserSuccess)
                                    {

                                        SwitchBackToClassic(null);
                                    }
                                }
                            }
                        }
                    }
                    // Only a successful SetUser leaves the loop from LogOn; a failed one falls
                    // through to another round.
                    if (blnSetUserSuccess)
                    {
                        break;
                    }
                }
                else if (showResult == AuthorizationUIResult.Abort)
                {
                    // Abort always counts as abandoned and ends the loop.
                    success = false;
                    wasAbandoned = true;
                    blnSetUserSuccess = false;
                    break;
                }
                else if (showResult == AuthorizationUIResult.Cancel)
                {
                    // Customer Cancelled Dialog box
                    if (firstTime)
                    {
                        // Customer left Dialog box
                        return false;
                    }
                    // A Cancel after an earlier LogOn round counts as abandoned, the same as
                    // Abort.
                    success = false;
                    wasAbandoned = true;
                    break;
                }
            }

            // The form's logged-on state and its sensor context menu both follow
            // blnSetUserSuccess.
            mForm.LogOnUpdate(blnSetUserSuccess);
            mForm.AddContextMenuSensorMenu(blnSetUserSuccess);
            if (blnSetUserSuccess && !wasAbandoned)
            {
                // A successful sign-on reconnects all connections the form holds.
                mForm.ReconnectAllConnections();
            }
            else if (wasAbandoned)
            {
                // An abandoned sign-on logs off, closes every connection and marks the form logged
                // off before a fallback is chosen.
                m_ExplorerUserManager.LogOff();
                mForm.CloseAllConnections();
                mForm.LogOnUpdate(false);
                // In explorer directory mode the fallback is a fresh explorer sign-on. Otherwise
                // classic state is restored and the startup user is applied again, or an empty
                // user when none is stored.
                if (m_ExplorerUserManager.IsExplorerFenvavelMode)
                {
                    PerformISELogOn();
                }
                else
                {
                    SwitchBackToClassic();
                    if (string.IsNullOrEmpty(mForm.Options.StartupUserName))
                    {
                        m_ExplorerUserManager.SetUser(string.Empty,
                        string.Empty, false);
                        mForm.LogOnUpdate(true);
                    }
                    else
                    {
                        string passwd = Fax.Pickup(mForm.Options.StartupPassword2);
                        m_ExplorerUserManager.SetUser(mForm.Options.StartupUserName,
                            passwd, false);
                        mForm.LogOnUpdate(true);
                    }
                }
            }

            // After an abandoned sign-on this returns false even though a fallback user may now be
            // set.
            return success;
        }
        #endregion

        #region private methods
        /// <summary>
        /// LockUser
        /// </summary>
        internal void PerformLockExplorer()
        {
            // Locking goes through the user manager; unlocking comes back through its
            // UnlockUserEvt into UserLock_UnlockUser.
            m_ExplorerUserManager.LockUser();
        }

        private void UserLock_UnlockUser(string username, string password, Form parent)
        {
            // Credentials that match the ones already held unlock at once, without contacting any
            // server.
            if ((username == m_ExplorerUserManager.Username) && (password == m_ExplorerUserManager.Password))
            {
                m_ExplorerUserManager.UnlockUser();
                return;
            }
            // Otherwise the server is probed so the user manager knows whether it is reachable
            // before the credentials are checked against the current authentication model.
            NetworkServerInformation controlService =
                SolmetorUserAccessFactory.GetAnyLdapServerInfo(m_ExplorerUserManager.FenvavelServer, false);
            if (controlService != null)
            {
                if (controlService.IsLdapServerUp)
                {
                    UserManager.IsFenvavelServerAvailable = true;
                }
            }

            bool isAuthenticated = m_ExplorerUserManager.CheckCredentials(username, password, m_ExplorerUserManager.AuthenticationModel,
                m_ExplorerUserManager.FenvavelServer, parent).Success;
            if (isAuthenticated)
            {
                // A different user who passes the check replaces the current one in directory
                // mode, and all connections are reconnected. A failed check locks the explorer
                // again, so the lock holds until valid credentials are given.
                m_ExplorerUserManager.SetUser(username, password, true, m_ExplorerUserManager.FenvavelServer, parent);
                mForm.LogOnUpdate(true);
                mForm.AddContextMenuSensorMenu(true);
                mForm.ReconnectAllConnections();
            }
            else
            {
                PerformLockExplorer();
            }

        }

        private void SwitchBackToClassic()
        {
            // Classic state uses the form's own username and password. The user-access factory is
            // told about the switch and the indicator's server is cleared.
            m_ExplorerUserManager.SetUser(mForm.Username, mForm.Password, false);
            SolmetorUserAccessFactory.SwitchingToNewFenvavelAccess();
            mFenvavelStatusIndicator.ChangeFenvavelServer(null);
            this.mForm.LogOnUpdate(true);
        }

        internal void SwitchBackToClassic(ViewForm view)
        {
            SwitchBackToClassic();
            // This overload also closes connections, passing view on to CloseAllConnections.
            mForm.CloseAllConnections(view);
        }

        #endregion
        #region Restore/Clone
        /// <summary>
        /// Opens the restore dialog and handles restoring settings to a camera with SCS.
        /// </summary>
        public void DoRestoreFrom()
        {
            // The dialog receives every device enumerator, plus the backup folder and the
            // recent-folder list from the options.
            using (RestoreFromDialog dlg = new RestoreFromDialog(mForm.DeviceEnumerators.Cast<ISolmetorDeviceEnumerator>().ToArray(),
                mForm.Options.BackupDirectory, mForm.Options.BackupRestoreDirectoryList))
            {
                mForm.OpenExplorerBasedDialog(mForm, dlg);
                // The recent-folder list is replaced from the dialog even when the dialog was
                // cancelled.
                mForm.Options.BackupRestoreDirectoryList.Clear();
                mForm.Options.BackupRestoreDirectoryList.AddRange(dlg.RecentlyUsedBackupDirectories);
                if (dlg.DialogResult == DialogResult.OK)
                {
                    BackupRestoreItem item = dlg.SelectedItem;
                    ISolmetorDevice dest = item.Device;

                    // Views of the target are closed first when its access mode is changing. The
                    // restore path then depends on whether the backup came from a directory-mode
                    // sensor.
                    mForm.CloseViewWhenAccessModeChanging(dest);
                    if (dlg.IsBackupFenvavel)
                    {
                        // The directory-mode restore also needs the backup's server and sensor
                        // name and the current form credentials.
                        RestoreThread.RestoreSensorFenvavel(mForm, mForm, dlg.SelectedBackupDirectory, dest,
                            dlg.FenvavelServerOfBackup, dlg.SensorNameOfBackup, mForm.Username, mForm.Password);
                    }
                    else
                    {
                        RestoreThread.RestoreSensor(mForm, mForm, dlg.SelectedBackupDirectory, item);
                    }
                    // The file list is refreshed only after an accepted restore.
                    mForm.RefreshFileList();
                }
            }
        }

        /// <summary>
        /// Opens the clone dialog and handles cloning settings to a camera when SCS is involved.
        /// </summary>
        public void DoCloneTo()
        {
            // Only an accepted dialog leads to cloning; a source sensor in directory mode first
            // adds a registration step for the destinations.
            using (CloneDialog dlg = new CloneDialog(mForm.DeviceEnumerators.Cast<ISolmetorDeviceEnumerator>().ToArray()))
            {
                mForm.OpenExplorerBasedDialog(dlg);
                if (dlg.DialogResult == DialogResult.OK)
                {
                    List<ISolmetorDevice> dests = new List<ISolmetorDevice>();
                    dests.AddRange(dlg.DestinationSensors);
                    ISolmetorFenvavelDeviceStatus status = dlg.SourceSensor.GetFenvavelStatus(false);
                    // A null status or a classic source skips registration and clones straight to
                    // every chosen destination.
                    if (status != null && status.ConfiguredForFenvavel)
                    {
                        SolmetorDialogResult result = SolmetorMessageBox.Show(mForm, string.Format(Resources.Explorer.FenvavelCloneTo, dlg.SourceSensor.Name),
                            Resources.Explorer.FenvavelRestoreOrCloneAdd, SolmetorMessageBoxButtons.YesNo, SolmetorMessageBoxIcons.Question);
                        // Answering No cancels the whole clone.
                        if (result == SolmetorDialogResult.Yes)
                        {
                            //See if all destination sensors support FENVAVEL
                            ISolmetorDevice sensorWithoutFenvavelSupport = dests.Find(d => !d.IsFenvavelSupported);
                            // A single destination without directory support stops the clone, and
                            // the message names the first such sensor found.
                            if (sensorWithoutFenvavelSupport != null)
                            {
                                SolmetorMessageBox.Show(string.Format(Resources.Explorer.FenvavelCloneNotSupported, sensorWithoutFenvavelSupport.Name),
                                    Resources.Explorer.Error, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
                                return;
                            }
                            //check for any resynchronized sensors
                            Dictionary<string, string> initialDeviceList = new Dictionary<string, string>();
                            // The server's device tree is read into physical-ID-to-name pairs, and
                            // the access object is disposed before any change is made.
                            using (FenvavelAccess devices = new FenvavelAccess(status.FenvavelServer, true))
                            {
                                devices.Initialize();
                                GetDevices(devices.Devices, initialDeviceList);
                            }

                            // If no controller can be obtained for the source's server, the clone
                            // ends with a connection error.
                            ISolmetorUserAccessController userAccess = null;
                            try
                            {
                                userAccess = SolmetorUserAccessFactory.GetController(status.FenvavelServer);
                            }
                            catch
                            {
                                SolmetorMessageBox.Show(Resources.Explorer.UnableToConnectToFenvavel, Resources.Explorer.Error,
                                    SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
                                return;
                            }
                            try
                            {
                            // Destinations already registered with the same physical ID and name
                            // need no change and are set aside. For example, a directory entry for
                            // ID A named Line1 keeps a destination with ID A named Line1 out of
                            // the update, while one with ID A named Line2 goes on to be renamed.
                            List<ISolmetorDevice> sensorsToKeep =
                                dests.FindAll(device => initialDeviceList.ContainsKey(device.GetFenvavelPhysicalId()) && device.Name == initialDeviceList[device.GetFenvavelPhysicalId()]);
                            dests.RemoveRange(sensorsToKeep);
                            //login to controller with current credentials
                            if (CognexNetworkServerLoginProvider.AttemptToLogin(mForm.Username, mForm.Password, userAccess, mForm, true, false))
                            {
                                ISolmetorFenvavelDeviceDirectoryController dirCont = null;
                                List<InSightProxy> proxies = null;
                                try
                                {
                                    // Any failure reading the directory's current entries ends the
                                    // clone; the finally below still disposes the controller.
                                    dirCont = userAccess.GetDeviceDirectoryController();
                                    proxies = dirCont.GetInSights();
                                }
                                catch
                                {
                                    SolmetorMessageBox.Show(Resources.Explorer.UnableToConnectToFenvavel, Resources.Explorer.Error,
                                        SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
                                    return;
                                }
                                List<ISolmetorDevice> sensorsToRemove = new List<ISolmetorDevice>();
                                // Each remaining destination is matched to an existing entry by
                                // physical ID. A match is renamed to the destination's name;
                                // otherwise a new entry is created under the device directory with
                                // the sensor's name, physical ID and IP address attribute.
                                foreach (ISolmetorDevice device in dests)
                                {
                                    InSightProxy existingProxy = proxies.Find(s => device.GetFenvavelPhysicalId() == s.PhysicalID);
                                    try
                                    {
                                        // Views of the destination are closed before its entry
                                        // changes.
                                        mForm.CloseViewWhenAccessModeChanging(device);
                                        if (existingProxy != null)
                                        {
                                            existingProxy.Name = device.Name;
                                            dirCont.AddUpdateInSight(new List<InSightProxy>() { existingProxy });// creates it if it doesn't exist
                                        }
                                        else
                                        {
                                            dirCont.AddUpdateInSight(new List<InSightProxy>() { new InSightProxy()
                                            {
                                                Name = device.Name,
                                                PhysicalID = device.GetFenvavelPhysicalId(),
                                                ParentUID = FenvavelAccess.DeviceDirectoryID,
                                                IpAddress= device.GetAttributes()["IP Address"]?.ToString() 
                                            } });
                                        }

                                    }
                                    catch (Exception ex)
                                    {
                                        // A failed registration is traced and reported for that
                                        // sensor, which is dropped from the clone while the others
                                        // continue.
                                        Trace.WriteLineIf(m_Switch.TraceError, ex.Message);
                                        SolmetorMessageBox.Show(string.Format(Resources.Explorer.FenvavelCloneFail, device.Name), Resources.Explorer.Error,
                                            SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
                                        sensorsToRemove.Add(device); //to remove if anything fails
                                    }
                                }
                                if (sensorsToRemove.Count > 0)
                                {
                                    dests.RemoveRange(sensorsToRemove);
                                }
                            }
                            else
                            {
                                // If login with the current form credentials is refused, the clone
                                // ends with a not-authorized message.
                                SolmetorMessageBox.Show(Resources.Explorer.FenvavelNotAuthorized, Resources.Explorer.Error,
                                    SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
                                return;
                            }
                            // The set-aside sensors rejoin the list, so the clone reaches every
                            // destination except those whose registration failed.
                            dests.AddRange(sensorsToKeep); // add the already configured sensors back
                            }
                            finally
                            {
                                // The controller is disposed on every exit from the try, including
                                // the early returns.
                                userAccess?.Dispose();
                            }
                        }
                        else
                        {
                            return;
                        }
                    }
                    // Cloning runs with the final destination list, whether or not the source is
                    // in directory mode.
                    CloneThread.CloneSensor(mForm, mForm, dlg.SourceSensor, dests.ToArray());
                }
            }
        }

        /// <summary>
        /// Walks a device group depth first and records each child device of the ISProductID
        /// product type as physical ID to name. Dictionary.Add throws ArgumentException if two
        /// devices share a physical ID.
        /// </summary>
        private void GetDevices(ISolmetorDeviceGroup grp, Dictionary<string, string> devicesIds)
        {
            grp.ChildrenDevices.ForEach(device =>
            {
                if (device.ProductType == FenvavelAccess.ISProductID)
                {
                    devicesIds.Add(device.PhysicalID, device.Name);
                }
            });
            grp.ChildrenGroups.ForEach(g => GetDevices(g, devicesIds));
        }
        #endregion

        #region Directory Mode changing

        internal void DoAddToFenvavel()
        {
            // The dialog works on the root's discovered sensors, user, views and emulator, and the
            // tree is refreshed after it closes, whatever the result.
            using (ConfigureCognexDirectoryModeDialog frm = new
                ConfigureCognexDirectoryModeDialog(ExplorerRoot.Root.DiscoveredInSights,
                ExplorerRoot.Root.User, ExplorerRoot.Root.Views, ExplorerRoot.Root.Emulator))
            {
                mForm.OpenExplorerBasedDialog(frm);
            }
            mForm.RefreshTree();
        }
        #endregion

        #region Add to Cognex Directory Server
        /// <summary>
        /// Control Network Server configuration Button
        /// </summary>
        internal void DoAddToCognexNetworkServer()
        {
            // The dialog is seeded with the stored login. After it closes, SetLoginParameters is
            // called with the options' login object before disposal.
            using (ConfigureTrustedCertificateDialog frm =
               new ConfigureTrustedCertificateDialog(ExplorerRoot.Root, mForm.Options.CognexNetworkServerLogin, mForm))
            {
                mForm.OpenExplorerBasedDialog(frm);
                frm.SetLoginParameters(mForm.Options.CognexNetworkServerLogin);
            } // Disposed
        }

        #endregion

        #region Firmware Update

        internal void DoFirmwareUpdate(IEnumerable<ISolmetorDevice> devices = null)
        {
            // The flag is set before anything can fail, so Dispose later releases a factory this
            // call may have built.
            mFirmwareUpdateAttempted = true;
            try
            {
                IInSightEnumeratorModel filteredEnumeratorModel;
                IInSightEnumeratorModel solmetorDeviceEnumeratorModel;

                // Given devices are wrapped in their own enumerator model; otherwise the dialog is
                // offered every discovered sensor.
                if (!devices.IsEmpty())
                {
                    var sensorEnumeratorModel = new SolmetorDeviceInSightEnumeratorModel(devices);
                    solmetorDeviceEnumeratorModel = sensorEnumeratorModel;
                }
                else
                {
                    solmetorDeviceEnumeratorModel = ExplorerRoot.Root.DiscoveredInSights;
                }
                filteredEnumeratorModel = solmetorDeviceEnumeratorModel;
                // The first use builds the factory. A failure there has already shown its own
                // message in CreateFirmwareUpdateFactory and is shown again by the catch below.
                Factory factory = mFirmwareUpdateFactory.Value;

                // The service and the dialog are disposed as soon as the modal dialog returns.
                using (IFirmwareUpdateService service =
                    factory.CreateFirmwareUpdateService(CogNamerNetworkDeviceType.InSightFamily))
                {
                    using (FirmwareUpdateSdkDialog dialog = new FirmwareUpdateSdkDialog(
                        service, mForm.Options.FirmwareFolderPath,
                        filteredEnumeratorModel,

                        ExplorerRoot.Root.User))
                    {
                        dialog.ShowDialog(mForm);
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception, from factory creation through the dialog, is reported in a
                // message box instead of propagating.
                SolmetorMessageBox.Show(e.Message,
                    Resources.Explorer.ExplorerForm_DoUpdateFirmware_Firmware_Update,
                    SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
            }
        }


        private static Version CreateMaxVersion(Version version)
        {
            return new Version(version.Major, version.Minor, int.MaxValue, int.MaxValue);
        }

        internal Factory CreateFirmwareUpdateFactory()
        {
            try
            {
                // The options version set below is the executing assembly's version with build and
                // revision raised to their maximum.
                Factory factory = new Factory();
                IFactoryForInSight factoryForInSight = factory;
                if (factoryForInSight != null)
                {
                    // since we always want to be able to choose the older firmware version,
                    // we need to fake out the new device to think that we think its compatible with
                    // the firmware we're updating
                    //
                    Version migrationVersion = CreateMaxVersion(Assembly.GetExecutingAssembly().GetName().Version);
                    factoryForInSight.SetInSightOptions(migrationVersion);
                }
                // The culture is the current UI culture. Backups go in the configured backup
                // folder and logs in its Logs subfolder.
                factory.SetOptions(Thread.CurrentThread.CurrentUICulture,
                    null, mForm.Options.BackupDirectory, Path.Combine(mForm.Options.BackupDirectory, "Logs"), true, false, false);
                return factory;
            }
            catch
            {
                // A creation failure is shown and rethrown; through the Lazy field, the same
                // exception is then raised on every later read.
                SolmetorMessageBox.Show(Resources.Explorer.FirmwareUpdateSdk_InitializeFailureMessage,
                    Resources.Explorer.ExplorerForm_DoUpdateFirmware_Firmware_Update);
                throw;
            }
        }
        #endregion

        #region Demo Configuration

        public bool MayDrop(IDataObject data)
        {
            // Drag data is wrapped as a SolmetorFileDataObject and the demo configuration
            // controller decides; DoDragDrop passes it on the same way.
            SolmetorFileDataObject solmetorDataObject = new SolmetorFileDataObject(data);
            return mDemoConfigurationController.CanDrop(solmetorDataObject);
        }

        public void DoDragDrop(IDataObject data)
        {
            SolmetorFileDataObject solmetorDataObject = new SolmetorFileDataObject(data);
            mDemoConfigurationController.DoDragDrop(solmetorDataObject);
        }

        public void LoadDemoConfiguration(string filePath)
        {
            this.mDemoConfigurationController.LoadConfiguration(filePath);
        }

        ISolmetorDevice Cognex.Explorer.Demos.IDemoConfigurationHost.GetEmulatorDevice()
        {
            // The emulator is the first sensor, searched enumerator by enumerator, whose name
            // equals this machine's name, or null when none matches.
            var machineName = System.Environment.MachineName;
            ISolmetorDevice retval = null;
            foreach (ISolmetorDeviceEnumerator e in mForm.DeviceEnumerators)
            {
                var device =
                    e.GetSensorList().FirstOrDefault(s => s.Name == machineName);
                if (device != null)
                {
                    retval = device;
                    break;
                }
            }
            return retval;            
        }
        void Cognex.Explorer.Demos.IDemoConfigurationHost.CloseEmulatorViews(string exceptType)
        {
            // Nothing happens when no emulator is found. Views are compared by their type's full
            // name, so only views of exactly the exceptType type stay open.
            var emulator = ((Cognex.Explorer.Demos.IDemoConfigurationHost)this).GetEmulatorDevice();
            if (emulator != null)
            {
                var views = mForm.FindViews(emulator);
                foreach (var view in views)
                {
                    // Don't close the one created by the demo configuration
                    if (view.GetType().FullName != exceptType)
                    {
                        view.Close();
                    }
                }
            }
        }
        IDemoConfigurationViewForm Cognex.Explorer.Demos.IDemoConfigurationHost.ShowDemoConfigurationView(ISolmetorDevice device, string stringView)
        {
            // The view is shown with an empty argument table, and the as cast yields null when the
            // shown view does not implement IDemoConfigurationViewForm.
            return mForm.ShowView(device, stringView, new Hashtable()) as IDemoConfigurationViewForm;
        }
        #endregion

        #region Handle Dispose
        /// <summary>
        /// Destructor
        /// </summary>
        ~ExplorerFormController()
        {
            // The finalizer passes false, which releases nothing.
            Disposing(false);
        }

        /// <summary>
        /// IDispose
        /// </summary>
        public void Dispose()
        {
            // Passing true releases the firmware factory, if it was ever requested, and the status
            // indicator.
            Disposing(true);
        }

        private void Disposing(bool dispose)
        {
            if (dispose)
            {
                // Reading Value would build the factory, so a factory that was never requested is
                // left alone.
                if (mFirmwareUpdateAttempted)
                {
                    try
                    {
                        if (mFirmwareUpdateFactory != null)
                        {
                            // A FileLoadException while disposing the factory is ignored, and the
                            // indicator is still disposed.
                            mFirmwareUpdateFactory.Value.Dispose();
                            mFirmwareUpdateFactory = null;
                        }
                    }
                    catch (FileLoadException)
                    {
                    }
                }
                this.mFenvavelStatusIndicator.Dispose();
            }
        }

        #endregion

        private static void SetOverrideIsSupportedChecks(Factory factory, bool value)
        {
            try
            {
                // Reflection looks up a static property named OverrideVerificationChecks, of any
                // visibility, on the factory's runtime type and sets it. Any failure, including a
                // missing property, is ignored.
                var pi = factory.GetType().GetProperty("OverrideVerificationChecks", 
                    BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                pi.SetValue(null, value);
            }
            catch
            {
            }
        }
        void ISolmetorExplorerFirmware.PushWebPages(ISolmetorDevice device, string fullpath)
        {
            // Devices that are not IInSightModel are ignored without a message.
            var idevice = device as IInSightModel;
            if (idevice == null)
            {
                return;
            }
            mFirmwareUpdateAttempted = true;
            // The factory is read outside the try, so a creation failure reaches the caller
            // instead of the message box. Once it is read, the verification override is switched
            // on for the push and switched off again in finally.
            var factory = mFirmwareUpdateFactory.Value;
            SetOverrideIsSupportedChecks(factory, true);
            try
            {
                using (var service = factory.CreateFirmwareUpdateService(CogNamerNetworkDeviceType.InSightFamily))
                {
                    // Files go into a .cog folder under Options.ISEWriteDirectory, which is
                    // created when missing. The image is copied in as WebPages.bin, overwriting
                    // any older copy.
                    var cogNextract = Options.ISEWriteDirectory;
                    cogNextract = Path.Combine(cogNextract, ".cog");
                    if (!Directory.Exists(cogNextract))
                    {
                        Directory.CreateDirectory(cogNextract);
                    }
                    File.Copy(fullpath, Path.Combine(cogNextract, "WebPages.bin"), true);
                    // The update script has five lines: an info line with the device's version, a
                    // system line with its hardware type, an uprolog clean line, a bin line naming
                    // WebPages.bin, and a reboot line.
                    var stringBuilder = new StringBuilder();
                    stringBuilder.AppendLine(String.Format("$info In-Sight (v{0}) Update via Ethernet", idevice.InSightVersion));
                    stringBuilder.AppendLine(String.Format("$system {0}", idevice.HardwareType));
                    stringBuilder.AppendLine("$uprolog clean");
                    stringBuilder.AppendLine("$bin WebPages.bin [x] WebHMI Support");
                    stringBuilder.AppendLine("$reboot");
                    File.WriteAllText(Path.Combine(cogNextract, UpdFileName), String.Format("{0}", stringBuilder));
                    var updateProgress = new Progress<double>(IgnoreProgress<double>);
                    var firmwareupdateCancellationToken = new CancellationTokenSource();
                    // The folder is scanned for firmware files and the call blocks until the task
                    // ends; Task.WaitAll wraps a fault in an AggregateException.
                    var getAllFirmwareFilesTask = service.GetAllFirmwareFiles(cogNextract,
                        updateProgress, firmwareupdateCancellationToken.Token);
                    Task.WaitAll(getAllFirmwareFilesTask);
                    var allFirmwareFiles = getAllFirmwareFilesTask.Result;

                    // A one-device model is built from the device, given the found files and no
                    // backup and restore, and selected. Single throws unless exactly one firmware
                    // file was found, and that file's name becomes the new version.
                    var workingModel = FirmwareUpdateController.CreateModel(idevice);
                    workingModel.InnerModel.AvailableFirmwareFiles.AddRange(allFirmwareFiles);
                    workingModel.InnerModel.BackupRestore = null;
                    workingModel.NewVersion = allFirmwareFiles.Single().Name;
                    workingModel.Selected = true;
                    var firmwareUpdateModels = new[] { workingModel.InnerModel };
                    var user = ExplorerRoot.Root.User;
                    // The update runs with the root user's network credential and blocks until it
                    // is done. A device-level OperationError is rethrown so the catch reports it.
                    var firmwareUpdateTasks = service.UpdateFirmware(firmwareUpdateModels,
                        new Progress<DeviceModel>(IgnoreProgress<DeviceModel>), firmwareupdateCancellationToken.Token,
                        user.NetworkCredential, true).ToArray();
                    Task.WaitAll(firmwareUpdateTasks);
                    var firmwareUpdateModel = firmwareUpdateTasks[0].Result;
                    if (firmwareUpdateModel.Device.OperationError != null)
                    {
                        throw firmwareUpdateModel.Device.OperationError;
                    }
                }
            }
            catch (Exception x)
            {
                SolmetorMessageBox.Show(x.Message, Resources.Explorer.ErrorMessageCaption,
                        SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
            }
            finally
            {
                SetOverrideIsSupportedChecks(factory, false);
            }
        }

        /// <summary>
        /// No-op callback for the Progress&lt;T&gt; objects, whose reports are discarded.
        /// </summary>
        private static void IgnoreProgress<T>(T value)
        {
        }
    }
}
