/*
 * Shows a settings screen where the user edits the restore-on-startup option and the admin
 * password, opens sub-screens for network, display, sensor, image and access settings, and runs
 * backup, restore and factory reset through platform services. The constructor builds the
 * controls, loads them from a default settings object, and hooks OK through a presenter so that
 * btnOk_Click writes the checkbox and any pending password back. Sub-screens get the same
 * _settings instance, so their edits land in it directly. A password change is held in
 * _adminPassword and is applied to the permissions service only on OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Platform;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.VisionView.Controls.Properties;
using Cognex.VisionView.Common;
using Cognex.VisionView.Platform;
using Cognex.VisionView.Platform.Services;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.PlugIn;
using System.IO;

namespace Cognex.Telvaren.VisionView.Controls
{
    internal class TelvarenVisionViewSettingsScreen : TelvarenScreen
    {
        const char BackupRestoreNameReplaceCharacter = '_';

        #region Private Fields

        /// <summary>
        /// Starts as a new object so the constructor and the OK handler have something to read and
        /// write before the Settings property is assigned.
        /// </summary>
        TelvarenVisionViewSettings _settings = new TelvarenVisionViewSettings();
        /// <summary>
        /// Filled only by the Settings setter, so it stays null for a screen that never had
        /// Settings assigned.
        /// </summary>
        TelvarenVisionViewSettings _originalSettings;
        /// <summary>
        /// Null means the password is unchanged. It is set by the access-control callback only when
        /// that screen returns OK with a value that differs from the mask.
        /// UpdateSettingsFromControls applies it.
        /// </summary>
        string _adminPassword = null;
        /// <summary>
        /// Ties the OK and Cancel buttons to this screen, with btnOk_Click as the OK handler. The
        /// designer code wires no Click event for either button.
        /// </summary>
        Cognex.Telvaren.Controls.TelvarenOKCancelPresenter _closePresenter;
        Cognex.Telvaren.Controls.TelvarenGroupAlignmentPresenter _alignmentPresenter;

        #endregion Private Fields

        public TelvarenVisionViewSettingsScreen()
            : base()
        {
            // This must run first, because UpdateControlsFromSettings and both presenters use
            // controls that are created here.
            InitializeComponent();
            UpdateControlsFromSettings();
            _closePresenter = new TelvarenOKCancelPresenter(this, btnOk, btnCancel, new CancelEventHandler(btnOk_Click), null, true);
            
            // see if it really does support removable media
            IHardwareService ha = TelvarenPlatformServices.GetService<IHardwareService>();
            // Only the button captions change here. Whether the buttons are enabled is decided in
            // UpdateControlsFromSettings by IBackupService.
            if (ha.SupportsRemovableMedia())
            {
                btnBackupToUSB.Text = Strings.BackupToRemovableMedia;
                btnRestoreFromUSB.Text = Strings.RestoreFromRemovableMedia;
            }

            // Disable and hide the Display Settings menu buton if brightness doesn't exits.
            this.btnDisplaySettings.Enabled = false;
            // The button stays hidden and disabled unless at least one of the four display-related
            // services below is registered.
            this.btnDisplaySettings.Visible = false;
            if (TelvarenPlatformServices.GetService<IBackLightService>() != null
                || TelvarenPlatformServices.GetService<IDisplayResolutionService>() != null
                || TelvarenPlatformServices.GetService<ITelvarenScreenModePresenter>() != null
                || TelvarenPlatformServices.GetService<ITouchScreenService>() != null)
            {
                this.btnDisplaySettings.Enabled = true;
                this.btnDisplaySettings.Visible = true;
            }


            // Created last, after the designer has placed grpAlign and its child groups.
            _alignmentPresenter = new TelvarenGroupAlignmentPresenter(this, grpAlign, false);
        }

        #region Private Methods

        /// <summary>
        /// The getter returns the live object that sub-screens edit. The setter also stores a copy,
        /// made with the copy constructor, as the unedited baseline, then refreshes the controls.
        /// Assigning null clears both objects. In that case OK would fail, because
        /// UpdateSettingsFromControls writes to _settings without a null check.
        /// </summary>
        public TelvarenVisionViewSettings Settings
        {
            get
            {
                return _settings;
            }
            set
            {
                _settings = value;
                _originalSettings = (value == null) ? null : new TelvarenVisionViewSettings(value);
                UpdateControlsFromSettings();
            }
        }

        /// <summary>
        /// Just like the Settings, but not edited.
        /// </summary>
        public TelvarenVisionViewSettings OriginalSettings
        {
            get
            {
                return _originalSettings;
            }
        }

        /// <summary>
        /// The checkbox is updated only when settings exist. The backup and restore buttons are
        /// enabled only if IBackupService is registered. Factory reset is enabled only if
        /// IHardwareService is registered.
        /// </summary>
        private void UpdateControlsFromSettings()
        {
            // Update the startup grouping checkbox
            if (_settings != null)
                chkRestoreOnStartup.Checked = _settings.RestoreViewsOnRun;

            // Set the U/I for disabling/enabling.
            btnBackupToUSB.Enabled = btnRestoreFromUSB.Enabled = TelvarenPlatformServices.GetService<IBackupService>() != null;

            // Can disable/enable factory reset based on whether we have hardware support.
            btnRestoreFactoryDefaults.Enabled = (TelvarenPlatformServices.GetService<IHardwareService>() != null);
        }

        /// <summary>
        /// Runs on OK. It assumes _settings is non-null.
        /// </summary>
        private void UpdateSettingsFromControls()
        {
            //update the run on startup setting
            _settings.RestoreViewsOnRun = chkRestoreOnStartup.Checked;

            //Only set the password if the user changed it
            if (_adminPassword != null)
            {
                // The pending password may be an empty string, for example when the user cleared
                // the masked field. In that case an empty string is passed on.
                TelvarenPlatformServices.GetService<IPermissionsService>().SetPassword(_adminPassword);
            }
        }

        /// <summary>
        /// Handle the button click event for the network settings.
        /// </summary>
        private void btnNetworkSettings_Click(object sender, EventArgs e)
        {
            // Plug-in backup settings are pushed before the network screen opens and popped in the
            // callback's finally block. On OK there is an extra pop(false) and push pair before
            // the final pop(true). So Cancel gives push, pop(true), and OK gives push, pop(false),
            // push, pop(true).
            try
            {
                ITelvarenPlugInManager plugInMgr = TelvarenApplication.GetPlugInManager();
                if (plugInMgr != null)
                    plugInMgr.PushPlugInBackupSettings();
                TelvarenVisionViewNetworkScreen networkScreen = new TelvarenVisionViewNetworkScreen();
                ScreenContainer.ShowScreen(networkScreen, 
                    result => 
                    {
                        try
                        {
                            if (result == TelvarenDialogResult.OK)
                            {
                                if (plugInMgr != null)
                                {
                                    // Store plug-in settings
                                    plugInMgr.PopPlugInBackupSettings(false);
                                    plugInMgr.PushPlugInBackupSettings();
                                }

                                // A false result from CommitSettings only produces a message. The
                                // plug-in pop in the finally block still runs.
                                if (networkScreen.NetworkInterface.CommitSettings() == false)
                                    TelvarenMessageBox.Show(this, Strings.TheNetworkInterfaceWasNotReset, string.Empty,
                                                       MessageBoxButtons.OK);
                            }
                        }
                        finally
                        {
                            if (plugInMgr != null)
                                plugInMgr.PopPlugInBackupSettings(true);
                        }
                    });
            }
            catch (Exception ex)
            {
                // Catches exceptions thrown while building or showing the network screen. The
                // callback has its own try/finally and does not catch.
                TelvarenApplication.LogCriticalException("btnNetworkSettings_Click", ex);
            }
        }

        /// <summary>
        /// Handle the button click event for the display settings.
        /// </summary>
        private void btnDisplaySettings_Click(object sender, EventArgs e)
        {
            // The first registered service wins, in this order: display resolution, then
            // backlight, then screen mode. Only the backlight screen is given _settings.
            ITelvarenScreen displayScreen = null;
            if (TelvarenPlatformServices.GetService<IDisplayResolutionService>() != null)
            {
                displayScreen = new TelvarenVisionViewVGADisplaySettingsScreen();
            }
            else if (TelvarenPlatformServices.GetService<IBackLightService>() != null)
            {
                displayScreen = new TelvarenVisionViewDisplaySettingsScreen();
                ((TelvarenVisionViewDisplaySettingsScreen) displayScreen).Settings = _settings;
            }
            else if (TelvarenPlatformServices.GetService<ITelvarenScreenModePresenter>() != null)
            {
                displayScreen = new TelvarenVisionViewPCDisplaySettingsScreen();
            }

            // When none of the three services is registered, the click does nothing.
            if (displayScreen != null)
                ScreenContainer.ShowScreen(displayScreen);
        }

        /// <summary>
        /// Handle the button click event for the sensor settings.
        /// </summary>
        private void btnSensorSettings_Click(object sender, EventArgs e)
        {
            try
            {
                TelvarenVisionViewSensorSettingsScreen sensorScreen = new TelvarenVisionViewSensorSettingsScreen();
                // The sensor screen edits the shared _settings object in place, so its changes are
                // kept even if this screen is later cancelled.
                sensorScreen.Settings = _settings;
                ScreenContainer.ShowScreen(sensorScreen);
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnSensorSettings_Click", ex);
            }
        }

        /// <summary>
        /// Handle the button click event for the image quality settings.
        /// </summary>
        private void btnQualitySettings_Click(object sender, EventArgs e)
        {
            try
            {
                TelvarenVisionViewImageSettingsScreen qualityScreen = new TelvarenVisionViewImageSettingsScreen();
                // As with the sensor screen, the image screen edits the shared _settings object.
                qualityScreen.Settings = _settings;
                ScreenContainer.ShowScreen(qualityScreen);
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnSensorSettings_Click", ex);
            }
        }

        /// <summary>
        /// Handle the button click event for the ok button.
        /// </summary>
        private void btnOk_Click(object sender, CancelEventArgs e)
        {
            // Copies the control values into _settings and applies any pending password before the
            // presenter closes the screen.
            UpdateSettingsFromControls();
        }

        /// <summary>
        /// Handle the button click event for the restore factory defaults button.
        /// </summary>
        private void btnRestoreFactoryDefaults_Click(object sender, EventArgs e)
        {
            try
            {
                // A Yes/No confirmation guards the reset. Only a Yes result continues.
                TelvarenMessageBox.Show(this,
                    Strings.RestoreAllSettingsToFactoryDefaults,
                    Strings.AreYouSure,
                    MessageBoxButtons.YesNo,
                    result =>
                    {
                        if (result == TelvarenDialogResult.Yes)
                        {
                            // During automated testing, the Yes answer is accepted but the reset
                            // is skipped.
                            if (TelvarenBullInChinaShop.AutomatedTestingActive)
                                return;

                            try
                            {
                                // Commit is set before the reset call, so it stays true even if
                                // ResetToFactoryDefaults then throws and is logged.
                                _settings.Commit = true;
                                TelvarenPlatformServices.GetService<IHardwareService>().ResetToFactoryDefaults();
                            }
                            catch (Exception ex)
                            {
                                TelvarenApplication.LogCriticalException("btnRestoreFactoryDefaults_Click", ex); 
                            }
                        }
                    });
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnRestoreFactoryDefaults_Click", ex);
            }
        }

        /// <summary>
        /// Handle the button click event for the restore usb backup.
        /// </summary>
        private void btnRestoreFromUSBDrive_click(object sender, EventArgs e)
        {
            // Under automated testing this returns before any dialog appears. The backup handler
            // has no such check.
            try
            {
                if (TelvarenBullInChinaShop.AutomatedTestingActive)
                    return;

                // Starts true and is cleared only when the device's backup folder exists. A
                // missing USB root and a missing folder therefore both show the "not available"
                // message. Once the folder is found, later restore errors are reported inside the
                // callback instead.
                bool restoreFailed = true;
                string usbPath = TelvarenPlatformServices.GetService<IEnvironmentService>().GetUSBRootPath();
                if (!String.IsNullOrEmpty(usbPath))
                {
                    // Replace invalid path characters with '_'
                    string devName = ((INetworkService)((IServiceProvider)TelvarenPlatformServices.GetPlatform()).GetService(typeof(INetworkService))).GetDeviceInfo().Name;
                    // The same name rule as the backup handler: invalid path characters, then
                    // spaces, become '_'. This keeps restore looking in the folder that backup
                    // created.
                    foreach (char c in Path.GetInvalidPathChars())
                        devName = devName.Replace(c, BackupRestoreNameReplaceCharacter);

                    string backupFolder = Path.Combine(usbPath, devName.Replace(' ', BackupRestoreNameReplaceCharacter));
                    if (Directory.Exists(backupFolder))
                    {
                        restoreFailed = false;

                        string sRestoreFormat = TelvarenPlatformServices.GetService<IHardwareService>().SupportsRemovableMedia() ?
                            Strings.BackupRestoreRestoreFromRemovableMedia :
                            Strings.USBBackupRestoreRestoreFromTheUsbDrive;

                        TelvarenMessageBox.Show(this, sRestoreFormat, Strings.AreYouSure, MessageBoxButtons.YesNo,
                                           result =>
                                               {
                                                   if (result == TelvarenDialogResult.Yes)
                                                   {
                                                       try
                                                       {
                                                           // Commit is set before RestoreFrom runs, so it is
                                                           // already true if the restore throws.
                                                           _settings.Commit = true;
                                                           TelvarenPlatformServices.GetService<IBackupService>().RestoreFrom(backupFolder, false);
                                                       }
                                                       catch (ApplicationException aex)
                                                       {
                                                           // ApplicationException and IOException show the
                                                           // exception text to the user without logging. Any
                                                           // other exception is logged and shows a generic
                                                           // message.
                                                           TelvarenMessageBox.Show(this,
                                                                              string.Format(Strings.USBBackupRestoreFailedToRestoreTheDeviceMsg, aex.Message),
                                                                              null, MessageBoxButtons.OK);
                                                       }
                                                       catch (IOException ioEx)
                                                       {
                                                           TelvarenMessageBox.Show(this, string.Format(Strings.USBBackupRestoreFailedToRestoreTheDeviceMsg, ioEx.Message),
                                                                              null, MessageBoxButtons.OK);
                                                       }
                                                       catch (Exception ex)
                                                       {
                                                           TelvarenApplication.LogCriticalException("btnRestoreFromUSBDrive_click", ex);
                                                           TelvarenMessageBox.Show(this, Strings.USBBackupRestoreFailedToRestoreTheDevice,
                                                                              null, MessageBoxButtons.OK);
                                                       }
                                                   }
                                               }
                                               );
                    }
                }

                if (restoreFailed)
                {
                    string sRestoreFormat = TelvarenPlatformServices.GetService<IHardwareService>().SupportsRemovableMedia() ?
                            Strings.BackupRestoreRemovableMediaNotAvailable :
                            Strings.USBBackupRestoreUsbNotAvailable;

                    TelvarenMessageBox.Show(this, string.Format(sRestoreFormat), null, MessageBoxButtons.OK);
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnRestoreToUSBDrive_Click", ex);
            }
        }

        /// <summary>
        /// Handle the button click event for the backup to usb.
        /// </summary>
        private void btnBackupToUSBDrive_clicked(object sender, EventArgs e)
        {
            try
            {
                // An empty or null root path goes to the "not available" branch, with
                // removable-media wording when the hardware supports it.
                string usbPath = TelvarenPlatformServices.GetService<IEnvironmentService>().GetUSBRootPath();
                if (!string.IsNullOrEmpty(usbPath))
                {
                    //We need to create the subfolder based on the name of the device 
                    string devName = TelvarenPlatformServices.GetService<INetworkService>().GetDeviceInfo().Name;
                    // Replace invalid path chars with '_' char per SR00057002
                    foreach (char c in Path.GetInvalidPathChars())
                        devName = devName.Replace(c, BackupRestoreNameReplaceCharacter);
                    string backupFolder = Path.Combine(usbPath, devName.Replace(' ', BackupRestoreNameReplaceCharacter));

                    // The per-device folder is created on first backup, so restore can later find
                    // it by the same name.
                    if (!Directory.Exists(backupFolder))
                        Directory.CreateDirectory(backupFolder);

                    // SR00040785 - AddBack: SCORPA-403 Back Lens or focus adjustments do not update on the GUI after reboot or camera restart
                    try
                    {
                        // Screen settings are saved before the backup so the backup includes them.
                        // Any exception from this step is swallowed, and the backup still runs.
                        ITelvarenScreenModePresenter screenModePresenter = TelvarenPlatformServices.GetService<ITelvarenScreenModePresenter>();
                        if (screenModePresenter != null)
                            screenModePresenter.SaveAllScreenSettings();
                    }
                    catch { }
                    // Exceptions from this call, or from directory creation, reach the outer
                    // catches. ApplicationException and IOException show their message; anything
                    // else is logged with a generic message.
                    TelvarenPlatformServices.GetService<IBackupService>().BackupTo(backupFolder);

                    TelvarenMessageBox.Show(this, Strings.USBBackupRestoreBackupComplete, null, MessageBoxButtons.OK);
                }
                else
                {
                    string backupFormat = TelvarenPlatformServices.GetService<IHardwareService>().SupportsRemovableMedia() ?
                            Strings.BackupRestoreRemovableMediaNotAvailable :
                            Strings.USBBackupRestoreUsbNotAvailable;

                    string message = String.Format(backupFormat);
                    TelvarenMessageBox.Show(this, message, null, MessageBoxButtons.OK);
                }
            }
            catch (ApplicationException aex)
            {
                TelvarenMessageBox.Show(this, String.Format(Strings.USBBackupRestoreFailedToBackupMsg, aex.Message), null, MessageBoxButtons.OK);
            }
            catch (IOException ioEx)
            {
                TelvarenMessageBox.Show(this, String.Format(Strings.USBBackupRestoreFailedToBackupMsg, ioEx.Message), null, MessageBoxButtons.OK);
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnBackupToUSBDrive_clicked", ex);
                TelvarenMessageBox.Show(this, Strings.USBBackupRestoreFailedToBackup, null, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Shows a masked password rather than the real one. If no change is pending and the empty
        /// password does not verify, six asterisks are shown; otherwise an empty string. If a
        /// change is pending, one asterisk is shown per character, so a pending four-character
        /// password shows as "****".
        /// </summary>
        private void btnAccessControl_Click(object sender, EventArgs e)
        {
            try
            {
                TelvarenVisionViewAdminSettingsScreen accessControlScreen = new TelvarenVisionViewAdminSettingsScreen();
                
                accessControlScreen.Settings = _settings;
                string fakePassword = string.Empty;
                if (_adminPassword == null)
                {
                    IPermissionsService ha = (IPermissionsService)((IServiceProvider)TelvarenPlatformServices.GetPlatform()).GetService(typeof(IPermissionsService));
                    if (!ha.VerifyPassword(string.Empty))
                    {
                        fakePassword = "******";
                    }
                }
                else
                {
                    for (int i = 0; i < _adminPassword.Length; i++)
                    {
                        fakePassword += "*";
                    }
                }
                accessControlScreen.AdminPassword = fakePassword;    
                ScreenContainer.ShowScreen(accessControlScreen, 
                    result =>
                    {
                        if (result == TelvarenDialogResult.OK)
                        {
                            // A returned value equal to the mask counts as unchanged. So typing a
                            // password identical to the mask is ignored, while clearing a
                            // six-asterisk mask stores an empty pending password.
                            if (accessControlScreen.AdminPassword != fakePassword)
                            {
                                //only set the password if it changed
                                _adminPassword = accessControlScreen.AdminPassword;
                            }
                        }
                    });
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnNetworkSettings_Click", ex);
            }            
        }

        /// <summary>
        /// Runs on each resize of grpAlign. grpManage takes half its width minus 6 and sits 3
        /// pixels from its right edge. The top group and the startup group match that width, and
        /// the startup group is aligned under it. For example, a width of 800 gives 394 wide at X =
        /// 800 - 394 - 3 = 403.
        /// </summary>
        private void OnGroupResize(object sender, EventArgs e)
        {
            //
            // Resize the manage group
            //
            grpManage.Size = new Size(grpAlign.Width / 2 - 6, grpManage.Size.Height);
            grpManage.Location = new Point(grpAlign.Width - grpManage.Width - 3, grpManage.Location.Y);

            //
            // Make our group at the top as wide as the smaller group
            //
            grpVisionViewSettings.Size = new Size(grpManage.Width, grpVisionViewSettings.Height);

            //
            // Resize group for startup options
            //
            grpStartup.Size = new Size(grpManage.Width, grpStartup.Height);
            grpStartup.Location = new Point(grpManage.Location.X, grpStartup.Location.Y);
        }

        #endregion Private Methods

        /// <summary>
        /// Releases the unmanaged resources used by the Cognex.Telvaren.VisionView.Controls.TelvarenVisionViewSettingsScreen and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// Indicates whether we are being called from Dispose() or from the finalizer.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when called with disposing true and the
            // container exists, then lets the base class release its own resources.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenVisionViewSettingsScreen));
            this.btnDisplaySettings = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnNetworkSettings = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnSensorSettings = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnOk = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnCancel = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnRestoreFactoryDefaults = new Cognex.Telvaren.Controls.TelvarenButton();
            this.lblTitle = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.btnImageSettings = new Cognex.Telvaren.Controls.TelvarenButton();
            this.grpAlign = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.grpStartup = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.telvarenGroupBox3 = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.chkRestoreOnStartup = new Cognex.Telvaren.Controls.TelvarenCheckBox();
            this.grpManage = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.telvarenGroupBox2 = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.btnBackupToUSB = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnRestoreFromUSB = new Cognex.Telvaren.Controls.TelvarenButton();
            this.grpVisionViewSettings = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.grpSecurityInner = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.btnAccessControl = new Cognex.Telvaren.Controls.TelvarenButton();
            this.grpAlign.SuspendLayout();
            this.grpStartup.SuspendLayout();
            this.telvarenGroupBox3.SuspendLayout();
            this.grpManage.SuspendLayout();
            this.telvarenGroupBox2.SuspendLayout();
            this.grpVisionViewSettings.SuspendLayout();
            this.grpSecurityInner.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnDisplaySettings
            // 
            resources.ApplyResources(this.btnDisplaySettings, "btnDisplaySettings");
            this.btnDisplaySettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnDisplaySettings.TelvarenDisabledImage = null;
            this.btnDisplaySettings.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnDisplaySettings.DisabledImage = null;
            this.btnDisplaySettings.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnDisplaySettings.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.DisplaySetup;
            this.btnDisplaySettings.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            this.btnDisplaySettings.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnDisplaySettings.Latched = false;
            this.btnDisplaySettings.Name = "btnDisplaySettings";
            this.btnDisplaySettings.Pushed = false;
            this.btnDisplaySettings.PushedBackgroundImage = null;
            this.btnDisplaySettings.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter;
            this.btnDisplaySettings.TextDecoration.DropShadow = true;
            this.btnDisplaySettings.Click += new System.EventHandler(this.btnDisplaySettings_Click);
            // 
            // btnNetworkSettings
            // 
            resources.ApplyResources(this.btnNetworkSettings, "btnNetworkSettings");
            this.btnNetworkSettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnNetworkSettings.TelvarenDisabledImage = null;
            this.btnNetworkSettings.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnNetworkSettings.DisabledImage = null;
            this.btnNetworkSettings.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnNetworkSettings.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.NetworkSetup;
            this.btnNetworkSettings.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            this.btnNetworkSettings.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnNetworkSettings.Latched = false;
            this.btnNetworkSettings.Name = "btnNetworkSettings";
            this.btnNetworkSettings.Pushed = false;
            this.btnNetworkSettings.PushedBackgroundImage = null;
            this.btnNetworkSettings.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter;
            this.btnNetworkSettings.TextDecoration.DropShadow = true;
            this.btnNetworkSettings.Click += new System.EventHandler(this.btnNetworkSettings_Click);
            // 
            // btnSensorSettings
            // 
            resources.ApplyResources(this.btnSensorSettings, "btnSensorSettings");
            this.btnSensorSettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnSensorSettings.TelvarenDisabledImage = null;
            this.btnSensorSettings.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnSensorSettings.DisabledImage = null;
            this.btnSensorSettings.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnSensorSettings.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.SensorSetup;
            this.btnSensorSettings.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            this.btnSensorSettings.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnSensorSettings.Latched = false;
            this.btnSensorSettings.Name = "btnSensorSettings";
            this.btnSensorSettings.Pushed = false;
            this.btnSensorSettings.PushedBackgroundImage = null;
            this.btnSensorSettings.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter;
            this.btnSensorSettings.TextDecoration.DropShadow = true;
            this.btnSensorSettings.Click += new System.EventHandler(this.btnSensorSettings_Click);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnOk.TelvarenDisabledImage = null;
            this.btnOk.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnOk.DisabledImage = null;
            this.btnOk.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnOk.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.CheckMark;
            this.btnOk.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            this.btnOk.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnOk.Latched = false;
            this.btnOk.Name = "btnOk";
            this.btnOk.Pushed = false;
            this.btnOk.PushedBackgroundImage = null;
            this.btnOk.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter;
            this.btnOk.TextDecoration.DropShadow = true;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnCancel.TelvarenDisabledImage = null;
            this.btnCancel.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnCancel.DisabledImage = null;
            this.btnCancel.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnCancel.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.XMark;
            this.btnCancel.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            this.btnCancel.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnCancel.Latched = false;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Pushed = false;
            this.btnCancel.PushedBackgroundImage = null;
            this.btnCancel.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter;
            this.btnCancel.TextDecoration.DropShadow = true;
            // 
            // btnRestoreFactoryDefaults
            // 
            resources.ApplyResources(this.btnRestoreFactoryDefaults, "btnRestoreFactoryDefaults");
            this.btnRestoreFactoryDefaults.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(68)))), ((int)(((byte)(83)))));
            this.btnRestoreFactoryDefaults.TelvarenButtonImage = null;
            this.btnRestoreFactoryDefaults.TelvarenDisabledImage = null;
            this.btnRestoreFactoryDefaults.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnRestoreFactoryDefaults.DisabledImage = null;
            this.btnRestoreFactoryDefaults.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnRestoreFactoryDefaults.Image = null;
            this.btnRestoreFactoryDefaults.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            this.btnRestoreFactoryDefaults.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnRestoreFactoryDefaults.Latched = false;
            this.btnRestoreFactoryDefaults.Name = "btnRestoreFactoryDefaults";
            this.btnRestoreFactoryDefaults.Pushed = false;
            this.btnRestoreFactoryDefaults.PushedBackgroundImage = null;
            this.btnRestoreFactoryDefaults.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter;
            this.btnRestoreFactoryDefaults.TextDecoration.DropShadow = true;
            this.btnRestoreFactoryDefaults.Click += new System.EventHandler(this.btnRestoreFactoryDefaults_Click);
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.lblTitle.BackgroundImage = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.DiamondPlateDark;
            this.lblTitle.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Sidewave;
            this.lblTitle.Border.Size = 0;
            this.lblTitle.TelvarenImage = null;
            this.lblTitle.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblTitle.Image = null;
            this.lblTitle.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            // 
            // btnImageSettings
            // 
            resources.ApplyResources(this.btnImageSettings, "btnImageSettings");
            this.btnImageSettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnImageSettings.TelvarenDisabledImage = null;
            this.btnImageSettings.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnImageSettings.DisabledImage = null;
            this.btnImageSettings.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnImageSettings.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.ImageQuality;
            this.btnImageSettings.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            this.btnImageSettings.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnImageSettings.Latched = false;
            this.btnImageSettings.Name = "btnImageSettings";
            this.btnImageSettings.Pushed = false;
            this.btnImageSettings.PushedBackgroundImage = null;
            this.btnImageSettings.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter;
            this.btnImageSettings.TextDecoration.DropShadow = true;
            this.btnImageSettings.Click += new System.EventHandler(this.btnQualitySettings_Click);
            // 
            // grpAlign
            // 
            resources.ApplyResources(this.grpAlign, "grpAlign");
            this.grpAlign.BackColor = System.Drawing.Color.Transparent;
            this.grpAlign.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.grpAlign.Border.IndentSize = 0;
            this.grpAlign.Border.Margin = 0;
            this.grpAlign.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Square;
            this.grpAlign.Border.Size = 0;
            this.grpAlign.Controls.Add(this.grpStartup);
            this.grpAlign.Controls.Add(this.grpManage);
            this.grpAlign.Controls.Add(this.grpVisionViewSettings);
            this.grpAlign.DisabledForeColor = System.Drawing.Color.Transparent;
            this.grpAlign.ForeColor = System.Drawing.Color.Transparent;
            this.grpAlign.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            this.grpAlign.Name = "grpAlign";
            this.grpAlign.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            this.grpAlign.Resize += new System.EventHandler(this.OnGroupResize);
            // 
            // grpStartup
            // 
            resources.ApplyResources(this.grpStartup, "grpStartup");
            this.grpStartup.BackColor = System.Drawing.Color.Gray;
            this.grpStartup.Border.Margin = 0;
            this.grpStartup.Controls.Add(this.telvarenGroupBox3);
            this.grpStartup.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(49)))), ((int)(((byte)(60)))));
            this.grpStartup.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            this.grpStartup.Name = "grpStartup";
            this.grpStartup.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            this.grpStartup.TextDecoration.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(232)))), ((int)(((byte)(170)))));
            // 
            // telvarenGroupBox3
            // 
            resources.ApplyResources(this.telvarenGroupBox3, "telvarenGroupBox3");
            this.telvarenGroupBox3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.telvarenGroupBox3.Border.IndentSize = 0;
            this.telvarenGroupBox3.Border.Inset = true;
            this.telvarenGroupBox3.Border.Margin = 0;
            this.telvarenGroupBox3.Border.Size = 4;
            this.telvarenGroupBox3.Controls.Add(this.chkRestoreOnStartup);
            this.telvarenGroupBox3.ForeColor = System.Drawing.Color.Black;
            this.telvarenGroupBox3.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            this.telvarenGroupBox3.Name = "telvarenGroupBox3";
            this.telvarenGroupBox3.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            this.telvarenGroupBox3.TextDecoration.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(232)))), ((int)(((byte)(170)))));
            // 
            // chkRestoreOnStartup
            // 
            resources.ApplyResources(this.chkRestoreOnStartup, "chkRestoreOnStartup");
            this.chkRestoreOnStartup.BackColor = System.Drawing.Color.Transparent;
            this.chkRestoreOnStartup.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.chkRestoreOnStartup.Border.IndentSize = 0;
            this.chkRestoreOnStartup.Border.Margin = 2;
            this.chkRestoreOnStartup.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Square;
            this.chkRestoreOnStartup.Border.Size = 0;
            this.chkRestoreOnStartup.BoxFill.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(219)))), ((int)(((byte)(184)))));
            this.chkRestoreOnStartup.BoxFill.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(105)))), ((int)(((byte)(123)))));
            this.chkRestoreOnStartup.BoxSize = 0;
            this.chkRestoreOnStartup.Checked = true;
            this.chkRestoreOnStartup.CheckImage = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.BoxCheck;
            this.chkRestoreOnStartup.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.chkRestoreOnStartup.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.chkRestoreOnStartup.Name = "chkRestoreOnStartup";
            this.chkRestoreOnStartup.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter;
            this.chkRestoreOnStartup.TextDecoration.DropShadow = true;
            this.chkRestoreOnStartup.TextDecoration.GlowSize = 0;
            // 
            // grpManage
            // 
            resources.ApplyResources(this.grpManage, "grpManage");
            this.grpManage.BackColor = System.Drawing.Color.Gray;
            this.grpManage.Border.Margin = 0;
            this.grpManage.Controls.Add(this.telvarenGroupBox2);
            this.grpManage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(49)))), ((int)(((byte)(60)))));
            this.grpManage.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            this.grpManage.Name = "grpManage";
            this.grpManage.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            this.grpManage.TextDecoration.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(232)))), ((int)(((byte)(170)))));
            // 
            // telvarenGroupBox2
            // 
            resources.ApplyResources(this.telvarenGroupBox2, "telvarenGroupBox2");
            this.telvarenGroupBox2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.telvarenGroupBox2.Border.IndentSize = 0;
            this.telvarenGroupBox2.Border.Inset = true;
            this.telvarenGroupBox2.Border.Margin = 0;
            this.telvarenGroupBox2.Border.Size = 4;
            this.telvarenGroupBox2.Controls.Add(this.btnBackupToUSB);
            this.telvarenGroupBox2.Controls.Add(this.btnRestoreFactoryDefaults);
            this.telvarenGroupBox2.Controls.Add(this.btnRestoreFromUSB);
            this.telvarenGroupBox2.ForeColor = System.Drawing.Color.Black;
            this.telvarenGroupBox2.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            this.telvarenGroupBox2.Name = "telvarenGroupBox2";
            this.telvarenGroupBox2.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            this.telvarenGroupBox2.TextDecoration.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(232)))), ((int)(((byte)(170)))));
            // 
            // btnBackupToUSB
            // 
            resources.ApplyResources(this.btnBackupToUSB, "btnBackupToUSB");
            this.btnBackupToUSB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnBackupToUSB.TelvarenDisabledImage = null;
            this.btnBackupToUSB.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnBackupToUSB.DisabledImage = null;
            this.btnBackupToUSB.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnBackupToUSB.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.BackupToUSB;
            this.btnBackupToUSB.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            this.btnBackupToUSB.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnBackupToUSB.Latched = false;
            this.btnBackupToUSB.Name = "btnBackupToUSB";
            this.btnBackupToUSB.Pushed = false;
            this.btnBackupToUSB.PushedBackgroundImage = null;
            this.btnBackupToUSB.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter;
            this.btnBackupToUSB.TextDecoration.DropShadow = true;
            this.btnBackupToUSB.Click += new System.EventHandler(this.btnBackupToUSBDrive_clicked);
            // 
            // btnRestoreFromUSB
            // 
            resources.ApplyResources(this.btnRestoreFromUSB, "btnRestoreFromUSB");
            this.btnRestoreFromUSB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnRestoreFromUSB.TelvarenDisabledImage = null;
            this.btnRestoreFromUSB.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnRestoreFromUSB.DisabledImage = null;
            this.btnRestoreFromUSB.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnRestoreFromUSB.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.RestoreFromUSB;
            this.btnRestoreFromUSB.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            this.btnRestoreFromUSB.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnRestoreFromUSB.Latched = false;
            this.btnRestoreFromUSB.Name = "btnRestoreFromUSB";
            this.btnRestoreFromUSB.Pushed = false;
            this.btnRestoreFromUSB.PushedBackgroundImage = null;
            this.btnRestoreFromUSB.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter;
            this.btnRestoreFromUSB.TextDecoration.DropShadow = true;
            this.btnRestoreFromUSB.Click += new System.EventHandler(this.btnRestoreFromUSBDrive_click);
            // 
            // grpVisionViewSettings
            // 
            this.grpVisionViewSettings.BackColor = System.Drawing.Color.Gray;
            this.grpVisionViewSettings.Border.Margin = 0;
            this.grpVisionViewSettings.Controls.Add(this.grpSecurityInner);
            resources.ApplyResources(this.grpVisionViewSettings, "grpVisionViewSettings");
            this.grpVisionViewSettings.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(49)))), ((int)(((byte)(60)))));
            this.grpVisionViewSettings.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            this.grpVisionViewSettings.Name = "grpVisionViewSettings";
            this.grpVisionViewSettings.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            this.grpVisionViewSettings.TextDecoration.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(232)))), ((int)(((byte)(170)))));
            // 
            // grpSecurityInner
            // 
            resources.ApplyResources(this.grpSecurityInner, "grpSecurityInner");
            this.grpSecurityInner.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.grpSecurityInner.Border.IndentSize = 0;
            this.grpSecurityInner.Border.Inset = true;
            this.grpSecurityInner.Border.Margin = 0;
            this.grpSecurityInner.Border.Size = 4;
            this.grpSecurityInner.Controls.Add(this.btnImageSettings);
            this.grpSecurityInner.Controls.Add(this.btnAccessControl);
            this.grpSecurityInner.Controls.Add(this.btnSensorSettings);
            this.grpSecurityInner.Controls.Add(this.btnNetworkSettings);
            this.grpSecurityInner.Controls.Add(this.btnDisplaySettings);
            this.grpSecurityInner.ForeColor = System.Drawing.Color.Black;
            this.grpSecurityInner.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            this.grpSecurityInner.Name = "grpSecurityInner";
            this.grpSecurityInner.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            this.grpSecurityInner.TextDecoration.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(232)))), ((int)(((byte)(170)))));
            // 
            // btnAccessControl
            // 
            resources.ApplyResources(this.btnAccessControl, "btnAccessControl");
            this.btnAccessControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnAccessControl.TelvarenDisabledImage = null;
            this.btnAccessControl.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnAccessControl.DisabledImage = null;
            this.btnAccessControl.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnAccessControl.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.SecuritySettings;
            this.btnAccessControl.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            this.btnAccessControl.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnAccessControl.Latched = false;
            this.btnAccessControl.Name = "btnAccessControl";
            this.btnAccessControl.Pushed = false;
            this.btnAccessControl.PushedBackgroundImage = null;
            this.btnAccessControl.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter;
            this.btnAccessControl.TextDecoration.DropShadow = true;
            this.btnAccessControl.Click += new System.EventHandler(this.btnAccessControl_Click);
            // 
            // TelvarenVisionViewSettingsScreen
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.Border.IndentSize = 0;
            this.Border.Margin = 0;
            this.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Square;
            this.Border.Size = 0;
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.grpAlign);
            this.Name = "TelvarenVisionViewSettingsScreen";
            resources.ApplyResources(this, "$this");
            this.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopRight;
            this.grpAlign.ResumeLayout(false);
            this.grpStartup.ResumeLayout(false);
            this.telvarenGroupBox3.ResumeLayout(false);
            this.grpManage.ResumeLayout(false);
            this.telvarenGroupBox2.ResumeLayout(false);
            this.grpVisionViewSettings.ResumeLayout(false);
            this.grpSecurityInner.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
        private Cognex.Telvaren.Controls.TelvarenButton btnDisplaySettings;
        private Cognex.Telvaren.Controls.TelvarenButton btnNetworkSettings;
        private Cognex.Telvaren.Controls.TelvarenButton btnSensorSettings;
        /// <summary>
        /// OK has no Click handler in the designer code. Its action comes from _closePresenter,
        /// which calls btnOk_Click.
        /// </summary>
        private Cognex.Telvaren.Controls.TelvarenButton btnOk;
        /// <summary>
        /// Cancel has no handler here and leaves _settings and the password untouched. Edits made
        /// by sub-screens to the shared _settings object stay.
        /// </summary>
        private Cognex.Telvaren.Controls.TelvarenButton btnCancel;
        private Cognex.Telvaren.Controls.TelvarenButton btnRestoreFactoryDefaults;
        private Cognex.Telvaren.Controls.TelvarenLabel lblTitle;
        private Cognex.Telvaren.Controls.TelvarenButton btnImageSettings;
        /// <summary>
        /// Its Resize event drives OnGroupResize, which lays out the three child groups inside it.
        /// </summary>
        private Cognex.Telvaren.Controls.TelvarenGroupBox grpAlign;
        private Cognex.Telvaren.Controls.TelvarenButton btnAccessControl;
        private Cognex.Telvaren.Controls.TelvarenGroupBox grpVisionViewSettings;
        /// <summary>
        /// Holds the image, access-control, sensor, network and display buttons.
        /// </summary>
        private Cognex.Telvaren.Controls.TelvarenGroupBox grpSecurityInner;
        private Cognex.Telvaren.Controls.TelvarenGroupBox grpManage;
        private Cognex.Telvaren.Controls.TelvarenGroupBox telvarenGroupBox2;
        /// <summary>
        /// Enabled only when IBackupService exists. Its caption is replaced when the hardware
        /// reports removable media.
        /// </summary>
        private Cognex.Telvaren.Controls.TelvarenButton btnBackupToUSB;
        private Cognex.Telvaren.Controls.TelvarenButton btnRestoreFromUSB;
        private Cognex.Telvaren.Controls.TelvarenGroupBox grpStartup;
        private Cognex.Telvaren.Controls.TelvarenGroupBox telvarenGroupBox3;
        /// <summary>
        /// Checked by default in the designer, then overwritten from RestoreViewsOnRun whenever
        /// settings are non-null.
        /// </summary>
        private Cognex.Telvaren.Controls.TelvarenCheckBox chkRestoreOnStartup;
    }
}
