/*
 * Backs a settings dialog for the sensor's HMI web server, its HTTP or HTTPS server mode, maximum
 * GUI connections and the network-server login used for HTTPS. The constructor reads the sensor's
 * current HMI settings and limits, fills the bindable properties and pick lists, and on sensors
 * with secure mode starts a background HTTPS check whose results feed a sorted status list. Edits
 * raise property-change events that mark the dialog as changed and refresh the accept command.
 * Port edits are validated against each other and against ports already in use on the sensor.
 * Accepting writes the edited values back into the same settings object, stores the login for the
 * sensor's MAC address and sets HttpsModeAction, which callers read together with GetHmiSettings
 * and GetMaxConnectionsValue.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Cognex.Common;
using Cognex.Controls.Commands;
using Cognex.Controls.ViewModel;
using Cognex.InSight.Controls.Display.Extensions;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;
using Newtonsoft.Json.Linq;
using Cognex.Extensions;
using Cognex.Explorer.Diagnostics;
using Cognex.Explorer;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal class HmiSettingsViewModel : BaseViewModel
    {
        /// <summary>
        /// Serves both as the floor when clamping the value read from the sensor and as the minimum
        /// of the max-connections range.
        /// </summary>
        private const int MaxGuiConnectionsLowerLimit = 1;
        private const string MaxGuiConnectionsConfigName = "MaxGUIConnections";
        private const string BulletPrefix = "• ";

        private readonly Icon mOkIcon;
        private readonly Icon mWorkingIcon;
        private readonly Icon mWarningIcon;
        private readonly Icon mErrorIcon;

        private readonly SolmetorIspClient mIspClient;

        private readonly SolmetorHmiSettings mSettings;

        private readonly DelegateCommand mAcceptCommand;

        private readonly ValueRange mInactivityTimeoutRange;
        private readonly ValueRange mPortValueRange;
        private readonly ValueRange mSecurePortValueRange;
        private readonly ValueRange mMaxConnectionsValueRange;

        private readonly BindingList<ValueDisplayItem<string>> mViews;

        /// <summary>
        /// Set by any user-facing property change or range change and exposed as
        /// SensorRestartRequired; InitializePropertyValues clears it after loading so the initial
        /// assignments do not count as edits.
        /// </summary>
        private bool mHasChanged;

        private readonly BindingList<ValueDisplayItem<SolmetorImageResolution>> mImageResolutionItems;
        private readonly bool mIsImageResolutionSupported;
        private readonly bool mIsSecureModeSupported;
        private readonly bool mIsHttpsRunningAtDialogOpen;
        /// <summary>
        /// Server mode the dialog opened with; every is-changing check and some status texts
        /// compare against it, and it never changes after construction.
        /// </summary>
        private readonly HmiServerOption mInitialHmiMode;
        private readonly BindingList<ValueDisplayItem<HmiServerOption>> mHmiServerOptionItems;
        private readonly BindingList<StatusLevelStyleItem> mLedStlyeItems;
        /// <summary>
        /// Committed value: only ApplyChangesToSettings updates it from the range, so
        /// GetMaxConnectionsValue returns the opening value until changes are applied.
        /// </summary>
        private int mMaxConnectionSetting = MaxGuiConnectionsLowerLimit;

        private readonly ICognexNetworkServerInterface mCognexNetworkServerService;

        /// <summary>
        /// Kept sorted by ConnectionStatusComparer rank with no duplicates; the first entry drives
        /// NetworkServerStatus and the accept command checks it for blocking statuses.
        /// </summary>
        private readonly List<CognexNetworkServerConnectionStatus> mStatusList;
        /// <summary>
        /// Baseline for IsChangingNetworkServerInHttpsMode; it is only set when the dialog opens in
        /// HTTPS mode, otherwise it stays null.
        /// </summary>
        private string _initialNetworkServerAddress;
        /// <summary>
        /// Token source of the latest HTTPS check; each new check cancels and disposes the previous
        /// one so late progress reports from it are dropped.
        /// </summary>
        private CancellationTokenSource mTestConnectionCts;

        public HmiSettingsViewModel(SolmetorIspClient solmetorIspClient, ICognexNetworkServerInterface cognexNetworkServerInterface)
        {
            mIspClient = solmetorIspClient;

            mCognexNetworkServerService = cognexNetworkServerInterface;
            mStatusList = new List<CognexNetworkServerConnectionStatus>();

            // The sensor maximum bounds both the clamped current value and the editable range, so
            // the value read from the device can never start outside the range shown in the
            // dialog.
            var sensorMax = mIspClient.Sensor.MaxGuiConnections;
            // Throws when the sensor answers with an empty reply, so construction fails rather
            // than showing an invented connection count.
            var clientMax = GetSystemConfigValue(MaxGuiConnectionsConfigName);
            mMaxConnectionSetting = SolmetorMath.Clamp(clientMax, MaxGuiConnectionsLowerLimit, sensorMax);
            mMaxConnectionsValueRange = new ValueRange(MaxGuiConnectionsLowerLimit, sensorMax);

            // Snapshot taken once; later code compares it with the mode implied by the settings to
            // detect an HTTPS server that should run but does not.
            mIsHttpsRunningAtDialogOpen = mIspClient.Sensor?.GetHttpsEnabled() ?? false;

            // May be null; every use of the settings below is guarded, and CanMakeChangesToHmi
            // stays false so the HMI controls remain read-only.
            mSettings = mIspClient.Sensor?.GetHmiSettings(true);

            if (mSettings != null)
            {
                mInactivityTimeoutRange = new ValueRange(mSettings.MinimumInactivityTimeout, mSettings.MaximumInactivityTimeout);
                mPortValueRange = new ValueRange(mSettings.MinimumPortNumber, mSettings.MaximumPortNumber);
                mSecurePortValueRange = new ValueRange(mSettings.MinimumPortNumber, mSettings.MaximumPortNumber);
            }
            else
            {
                // Zero ranges give the bound controls something to show when the sensor returned
                // no settings; nothing is saved from them because ApplyChangesToSettings skips the
                // settings block.
                mInactivityTimeoutRange = new ValueRange(0, 0, 0);
                mPortValueRange = new ValueRange(0, 0, 0);
                mSecurePortValueRange = new ValueRange(0, 0, 0);
            }

            // Both flags fall back to false when the client or sensor is missing, which hides
            // HTTPS and keeps the resolution control disabled.
            mIsImageResolutionSupported = mIspClient?.Sensor?.ImageResolutionSupported ?? false;
            mIsSecureModeSupported = mIspClient?.Sensor?.SecureModeSupported ?? false;

            mImageResolutionItems = new BindingList<ValueDisplayItem<SolmetorImageResolution>>();

            // Default is left out, so Clamp maps a Default resolution to Half.
            var calTargetedResolutions = RecordPlaybackHelper.Resolutions.Where(r => r != SolmetorImageResolution.Default);

            // The list built here is also the set of accepted values for Clamp, so any resolution
            // not added here is replaced by the fallback.
            foreach (SolmetorImageResolution resolution in calTargetedResolutions)
            {
                var text = RecordPlaybackHelper.GetText(resolution);
                mImageResolutionItems.Add(ValueDisplayItem.New(resolution, text));
            }

            // Subscribed before InitializePropertyValues so that loading the stored port numbers
            // already runs port validation and sets PortNumberError.
            mPortValueRange.PropertyChanged += ValueRange_Changed;
            mSecurePortValueRange.PropertyChanged += ValueRange_Changed;
            mInactivityTimeoutRange.PropertyChanged += ValueRange_Changed;
            mMaxConnectionsValueRange.PropertyChanged += ValueRange_Changed;

            // CanAccept is re-evaluated only when Refresh is called, which is why every change
            // path below ends with a Refresh.
            mAcceptCommand = new DelegateCommand(DoAccept, CanAccept);
            mViews = new BindingList<ValueDisplayItem<string>>();
            mHmiServerOptionItems = new BindingList<ValueDisplayItem<HmiServerOption>>();

            // HTTP is hidden when the sensor is configured for FENVAVEL. HTTPS is hidden when secure
            // mode is not supported.
            foreach (HmiServerOption option in Enums<HmiServerOption>.Values)
            {
                // A case with a when guard only matches if the guard holds, so HTTP and HTTPS are
                // otherwise added like Disabled.
                switch (option)
                {
                    case HmiServerOption.HTTP when IsConfiguredForFenvavel:
                    case HmiServerOption.HTTPS when !mIsSecureModeSupported:
                        continue;
                }
                var text = GetHmiServerOptionText(option);
                mHmiServerOptionItems.Add(ValueDisplayItem.New(option, text));
            }


            // The LED style choices are a fixed list of three, independent of the sensor.
            mLedStlyeItems = new BindingList<StatusLevelStyleItem>();
            mLedStlyeItems.Add(StatusLevelStyleItem.Geometric);
            mLedStlyeItems.Add(StatusLevelStyleItem.OKorNG);
            mLedStlyeItems.Add(StatusLevelStyleItem.Check);

            // The verify button is only active while HTTPS is selected and the sensor is not
            // configured for FENVAVEL; the same test also guards VerifyHttps itself.
            VerifyHttpsCommand = new DelegateCommand(VerifyHttpsOnButtonPress, CanVerifyHttpsOnButtonPress);

            // Icon.FromHandle does not take ownership of the HICON made by GetHicon. OnDispose
            // frees that handle with DestroyIcon before disposing the icons.
            mOkIcon = Icon.FromHandle((IconResources.fenvavel_apply_32).GetHicon());
            mWorkingIcon = Icon.FromHandle((IconResources.Working).GetHicon());
            mWarningIcon = Icon.FromHandle((IconResources.ServerWarning).GetHicon());
            mErrorIcon = Icon.FromHandle((IconResources.ServerError).GetHicon());

            // Must run before InitializePropertyValues, which copies this value into
            // HmiServerOption.
            mInitialHmiMode = GetInitialHmiMode();
            InitializePropertyValues();
            // Seeds the status list with None or HttpsUnsupported so the display and the accept
            // command start from a defined state before any check runs.
            ClearStatus();

            if (mIsSecureModeSupported)
                VerifyHttps(ignoreErrors: true);
        }

        /// <summary>
        /// The order of checks matters. A running HTTPS server wins even when the settings say the
        /// server is disabled. A disabled or missing settings object wins over the FENVAVEL and secure
        /// configuration flags.
        /// </summary>
        private HmiServerOption GetInitialHmiMode()
        {
            if (mIsHttpsRunningAtDialogOpen)
                return HmiServerOption.HTTPS;

            if (mSettings == null || !mSettings.ServerEnabled)
                return HmiServerOption.Disabled;

            if (mCognexNetworkServerService?.IsSensorConfiguredForFenvavel ?? false)
                return HmiServerOption.HTTPS;

            if (mCognexNetworkServerService?.IsSensorConfiguredForSecure ?? false)
                return HmiServerOption.HTTPS;

            return HmiServerOption.HTTP;
        }

        /// <summary>
        /// True when the settings imply HTTPS but no HTTPS server was running at open, for example
        /// a sensor configured for secure mode whose server failed; this also forces an HTTPS
        /// action on accept.
        /// </summary>
        private bool IsSensorInHttpsModeWithInternalError()
        {
            return !mIsHttpsRunningAtDialogOpen && mInitialHmiMode == HmiServerOption.HTTPS;
        }

        /// <summary>
        /// Disposal order: cancel the running check first so its progress callback ignores further
        /// results, then release the token source and the icon handles.
        /// </summary>
        protected override void OnDispose(bool disposing)
        {
            base.OnDispose(disposing);

            if (disposing)
            {
                // Cancelling an already cancelled source is skipped; the source is disposed either
                // way.
                if (mTestConnectionCts?.IsCancellationRequested == false)
                    mTestConnectionCts.Cancel();

                mTestConnectionCts?.Dispose();
                Cognex.Explorer.Win32.SafeNativeMethods.DestroyIcon(mOkIcon.Handle);
                Cognex.Explorer.Win32.SafeNativeMethods.DestroyIcon(mWorkingIcon.Handle);
                Cognex.Explorer.Win32.SafeNativeMethods.DestroyIcon(mWarningIcon.Handle);
                Cognex.Explorer.Win32.SafeNativeMethods.DestroyIcon(mErrorIcon.Handle);
                mOkIcon.Dispose();
                mWorkingIcon.Dispose();
                mWarningIcon.Dispose();
                mErrorIcon.Dispose();
            }
        }

        /// <summary>
        /// Copies sensor values into the bindable properties; each assignment can raise change
        /// notifications, so the change flag is reset only at the end.
        /// </summary>
        private void InitializePropertyValues()
        {
            // Uses the clamped committed value, not the raw sensor reply.
            MaxConnections.Value = mMaxConnectionSetting;
            mViews.Clear();
            mViews.AddRange(GetViews());

            if (mSettings != null)
            {
                AllowFocus = mSettings.AllowFocus;
                AllowLocalStorage = mSettings.AllowLocalStorage;
                AllowJobLoad = mSettings.AllowJobLoad;
                AllowJobSave = mSettings.AllowJobSave;
                AllowAdjustImage = mSettings.AllowAdjustImage;
                AllowSoftOnline = mSettings.AllowSoftOnline;
                AllowSwitchView = mSettings.AllowSwitchView;
                AllowTrigger = mSettings.AllowTrigger;
                EnableHttpImages = mSettings.EnableHttpImages;
                Port.Value = mSettings.PortNumber;
                SecurePort.Value = mSettings.SecurePortNumber;
                HmiServerOption = mInitialHmiMode;
                InactivityTimeout.Value = mSettings.InactivityTimeout;
                // A stored resolution that is not offered, such as Default, is shown as Half.
                ImageResolution = Clamp(mSettings.ImageResolution);
                AllowFilmstrip = mSettings.AllowFilmstrip;
                AllowFilmstripSaveImage = mSettings.AllowFilmstripSaveImage;
                // Casts between the settings' style type and the view's style type by underlying
                // value, so both enums must keep matching values.
                LedStyle = (SolmetorStatusLevelStyle)mSettings.LedStyle;
            }

            // Login fields load only when the dialog opens in HTTPS mode; otherwise they stay
            // empty until AfterPropertyChanged fills them on a switch to HTTPS.
            if ((mCognexNetworkServerService != null) && (HmiServerOption == HmiServerOption.HTTPS))
            {
                CognexNetworkServerAddress = mCognexNetworkServerService.CognexNetworkServerLogin.HostAddress;
                CognexNetworkServerPassword = mCognexNetworkServerService.CognexNetworkServerLogin.Password;
                CognexNetworkServerSavePassword = mCognexNetworkServerService.CognexNetworkServerLogin.SavePassword;
                // Recorded after the address setter has trimmed the value, so an address that
                // differs only in surrounding spaces does not count as changed.
                _initialNetworkServerAddress = CognexNetworkServerAddress;
            }

            // Clears the flag set by the assignments above so that only real user edits make
            // SensorRestartRequired true.
            mHasChanged = false;
            mAcceptCommand.Refresh();
        }

        /// <summary>
        /// Writes the edited values into the settings object that GetHmiSettings returns; it saves
        /// nothing to the sensor itself.
        /// </summary>
        public void ApplyChangesToSettings()
        {
            // Max connections is committed even when the settings object is null, because it can
            // be edited on its own.
            mMaxConnectionSetting = MaxConnections.Value;

            if (mSettings != null)
            {
                mSettings.AllowFocus = AllowFocus;
                mSettings.AllowLocalStorage = AllowLocalStorage;
                mSettings.AllowJobLoad = AllowJobLoad;
                mSettings.AllowJobSave = AllowJobSave;
                mSettings.AllowAdjustImage = AllowAdjustImage;
                mSettings.AllowSoftOnline = AllowSoftOnline;
                mSettings.AllowSwitchView = AllowSwitchView;
                mSettings.AllowTrigger = AllowTrigger;
                mSettings.EnableHttpImages = EnableHttpImages;
                mSettings.PortNumber = Port.Value;
                mSettings.SecurePortNumber = SecurePort.Value;
                // The settings keep only on or off; whether that means HTTP or HTTPS reaches
                // callers through HttpsModeAction.
                mSettings.ServerEnabled = HmiServerOption != HmiServerOption.Disabled;
                mSettings.InactivityTimeout = InactivityTimeout.Value;
                mSettings.ImageResolution = Clamp(ImageResolution);
                mSettings.AllowFilmstrip = AllowFilmstrip;
                mSettings.AllowFilmstripSaveImage = AllowFilmstripSaveImage;
                mSettings.LedStyle = (Cognex.InSight.SolmetorStatusLevelStyle)LedStyle;
            }
            // Computed after the values are copied so callers reading HttpsModeAction see the
            // outcome of this apply.
            UpdateHttpsModeAction();
        }

        /// <summary>
        /// Returns the same object that ApplyChangesToSettings modified, or null when the sensor
        /// returned no settings.
        /// </summary>
        public SolmetorHmiSettings GetHmiSettings()
        {
            return mSettings;
        }

        /// <summary>
        /// Returns the value from the last apply, or the opening value if nothing was applied.
        /// </summary>
        public int GetMaxConnectionsValue()
        {
            return mMaxConnectionSetting;
        }

        /// <summary>
        /// Called by the accept command only when something changed; login handling runs only when
        /// HTTPS is the selected mode.
        /// </summary>
        private void UpdateModel()
        {
            ApplyChangesToSettings();

            if (mCognexNetworkServerService != null && (HmiServerOption == HmiServerOption.HTTPS))
            {
                // The service login always receives the typed password so the current session can
                // connect, even if the user chose not to save it.
                UpdateCognexNetworkServerLogin(mCognexNetworkServerService.CognexNetworkServerLogin, overrideSavePassword: true);

                // Reuses a stored login for this address when one exists, otherwise starts a new
                // one with just the address, and registers it under the sensor's MAC address.
                var newLogin = CognexNetworkServerLoginOptions.GetCognexNetworkServerLogin(CognexNetworkServerAddress)
                    ?? new CognexNetworkServerLogin { HostAddress = CognexNetworkServerAddress };
                CognexNetworkServerLoginOptions.AddCognexNetworkServerLogin(mIspClient.Sensor.MacAddress, newLogin);

                // Without the override, the stored login keeps the password only when
                // save-password is ticked; otherwise its password is set to an empty string.
                UpdateCognexNetworkServerLogin(newLogin);
            }
        }

        /// <summary>
        /// Resets to None first so an earlier apply cannot leave a stale action.
        /// </summary>
        private void UpdateHttpsModeAction()
        {
            HttpsModeAction = HttpsConnectionAction.None;
            // Example: opened in HTTP, now HTTPS gives Enable; opened in HTTPS with the server not
            // running and the user picks Disabled gives Disable; unchanged HTTP gives None.
            if (IsChangingHmiMode() || IsChangingNetworkServerInHttpsMode() || IsSensorInHttpsModeWithInternalError())
                HttpsModeAction = HmiServerOption == HmiServerOption.HTTPS ? HttpsConnectionAction.Enable : HttpsConnectionAction.Disable;
        }

        public bool AllowFocus
        {
            get { return GetField<bool>(nameof(AllowFocus), true); }
            set { SetField(value, true, nameof(AllowFocus)); }
        }

        /// <summary>
        /// Uses the licensed check, unlike AllowAdjustImageEnabled, so focus control also needs the
        /// HMI web view tool on the sensor.
        /// </summary>
        public bool AllowFocusEnabled
        {
            get { return CanEditRestrictedServerOption(); }
        }

        public bool AllowLocalStorage
        {
            get { return GetField<bool>(nameof(AllowLocalStorage), true); }
            set { SetField(value, true, nameof(AllowLocalStorage)); }
        }

        public bool AllowJobLoad
        {
            get { return GetField<bool>(nameof(AllowJobLoad), true); }
            set { SetField(value, true, nameof(AllowJobLoad)); }
        }

        public bool AllowJobSave
        {
            get { return GetField<bool>(nameof(AllowJobSave), true); }
            set { SetField(value, true, nameof(AllowJobSave)); }
        }

        public bool AllowAdjustImage
        {
            get { return GetField<bool>(nameof(AllowAdjustImage), true); }
            set { SetField(value, true, nameof(AllowAdjustImage)); }
        }

        /// <summary>
        /// Needs only settings, permission and an enabled server; no licence check.
        /// </summary>
        public bool AllowAdjustImageEnabled
        {
            get { return CanEditServerOption(); }
        }

        public bool AllowSoftOnline
        {
            get { return GetField<bool>(nameof(AllowSoftOnline), true); }
            set { SetField(value, true, nameof(AllowSoftOnline)); }
        }

        public bool EnableHttpImages
        {
            get { return GetField<bool>(nameof(EnableHttpImages), true); }
            set { SetField(value, true, nameof(EnableHttpImages)); }
        }

        public bool AllowFilmstrip
        {
            get { return GetField<bool>(nameof(AllowFilmstrip), true); }
            set { SetField(value, true, nameof(AllowFilmstrip)); }
        }

        public bool AllowFilmstripSaveImage
        {
            get { return GetField<bool>(nameof(AllowFilmstripSaveImage), true); }
            set { SetField(value, true, nameof(AllowFilmstripSaveImage)); }
        }

        /// <summary>
        /// PassIcon, FailIcon and WarnIcon are chosen from this style.
        /// </summary>
        public SolmetorStatusLevelStyle LedStyle
        {
            get { return GetField<SolmetorStatusLevelStyle>(nameof(LedStyle), true); }
            set { SetField(value, true, nameof(LedStyle)); }
        }

        public IEnumerable<StatusLevelStyleItem> LedStyles
        {
            get { return mLedStlyeItems; }
        }

        public bool AllowSoftOnlineEnabled
        {
            get { return CanEditRestrictedServerOption(); }
        }

        public bool AllowSwitchView
        {
            get { return GetField<bool>(nameof(AllowSwitchView), true); }
            set { SetField(value, true, nameof(AllowSwitchView)); }
        }

        public bool AllowSwitchViewEnabled
        {
            get { return CanEditServerOption(); }
        }

        public bool AllowTrigger
        {
            get { return GetField<bool>(nameof(AllowTrigger), true); }
            set { SetField(value, true, nameof(AllowTrigger)); }
        }

        public bool AllowTriggerEnabled
        {
            get { return CanEditRestrictedServerOption(); }
        }

        public string DefaultView
        {
            get { return GetField<string>(nameof(DefaultView), true); }
            set { SetField(value, true, nameof(DefaultView)); }
        }

        public bool DefaultViewEnabled
        {
            get { return CanEditServerOption(); }
        }

        public ValueRange InactivityTimeout
        {
            get { return mInactivityTimeoutRange; }
        }

        public bool InactivityTimeoutEnabled
        {
            get { return CanEditServerOption(); }
        }

        public IEnumerable<ValueDisplayItem<SolmetorImageResolution>> ImageResolutionItems
        {
            get { return mImageResolutionItems; }
        }

        public SolmetorImageResolution ImageResolution
        {
            get { return GetField<SolmetorImageResolution>(nameof(ImageResolution), true); }
            set { SetField(value, true, nameof(ImageResolution)); }
        }

        /// <summary>
        /// Also disabled when the sensor does not report image resolution support.
        /// </summary>
        public bool ImageResolutionEnabled
        {
            get { return CanEditServerOption() && mIsImageResolutionSupported; }
        }

        public ValueRange MaxConnections
        {
            get { return mMaxConnectionsValueRange; }
        }

        public bool MaxConnectionsEnabled
        {
            // Independent of the HMI settings object, so it can be enabled while the rest of the
            // dialog is read-only.
            get { return CanEditMaxConnections(); }
        }

        public ValueRange Port
        {
            get { return mPortValueRange; }
        }

        public ValueRange SecurePort
        {
            get { return mSecurePortValueRange; }
        }

        public bool PortEnabled
        {
            get { return CanEditServerOption(); }
        }

        /// <summary>
        /// The secure port is only editable while HTTPS is selected on a sensor that supports
        /// secure mode.
        /// </summary>
        public bool SecurePortEnabled
        {
            get { return CanEditServerOption() && HttpsEnabled && mIsSecureModeSupported; }
        }

        public BindingList<ValueDisplayItem<string>> Views
        {
            get { return mViews; }
        }

        public bool ViewsEnabled
        {
            get { return CanEditServerOption(); }
        }

        /// <summary>
        /// Reports any edit, including ones later reverted by the user, since the flag is never
        /// recomputed from the values.
        /// </summary>
        public bool SensorRestartRequired
        {
            get { return mHasChanged; }
        }

        public HmiServerOption HmiServerOption
        {
            get { return GetField<HmiServerOption>(nameof(HmiServerOption), true); }
            set { SetField(value, true, nameof(HmiServerOption)); }
        }

        /// <summary>
        /// False when no network-server service was supplied.
        /// </summary>
        public bool IsConfiguredForFenvavel
        {
            get { return mCognexNetworkServerService?.IsSensorConfiguredForFenvavel ?? false; }
        }

        /// <summary>
        /// Whether the HMI server runs (any server option but Disabled); switching it on chooses HTTP.
        /// </summary>
        public bool ServerEnabled
        {
            get { return HmiServerOption != HmiServerOption.Disabled; }
            set
            {
                if (value != ServerEnabled)
                {
                    HmiServerOption = value ? HmiServerOption.HTTP : HmiServerOption.Disabled;
                }
            }
        }

        public bool ServerEnabledEnabled
        {
            // Depends only on settings and permission, not on the selected mode, so the server can
            // be switched back on from Disabled.
            get { return CanMakeChangesToHmi; }
        }

        public IEnumerable<ValueDisplayItem<HmiServerOption>> HmiServerOptions
        {
            get { return mHmiServerOptionItems; }
        }

        /// <summary>
        /// Both a settings object and modify permission are required.
        /// </summary>
        public bool CanMakeChangesToHmi
        {
            get { return mSettings != null && UserHasModifyPermission; }
        }

        /// <summary>
        /// Hidden when only None is listed, because its text is empty; on sensors without secure
        /// mode the status shows even for users who cannot edit.
        /// </summary>
        public bool StatusVisible
        {
            get { return (CanMakeChangesToHmi || !mIsSecureModeSupported) && StatusDetails != string.Empty; }
        }

        /// <summary>
        /// Selecting HTTPS counts only on sensors with secure mode support.
        /// </summary>
        public bool HttpsEnabled
        {
            get { return HmiServerOption == HmiServerOption.HTTPS && mIsSecureModeSupported; }
        }

        /// <summary>
        /// Login fields are disabled under FENVAVEL configuration, while
        /// HttpsOrFenvavelControlsEnabled stays on in that case.
        /// </summary>
        public bool HttpsControlsEnabled
        {
            get { return HttpsEnabled && !IsConfiguredForFenvavel && CanEditServerOption(); }
        }

        /// <summary>
        /// Unlike HttpsControlsEnabled, FENVAVEL configuration enables these controls even when
        /// HTTPS is not the selected option.
        /// </summary>
        public bool HttpsOrFenvavelControlsEnabled
        {
            get { return (IsConfiguredForFenvavel || HttpsEnabled) && CanEditServerOption(); }
        }

        /// <summary>
        /// Only UpdateHttpsModeAction sets it; it stays None until changes are applied.
        /// </summary>
        public HttpsConnectionAction HttpsModeAction { get; private set; }

        /// <summary>
        /// Filmstrip sub-options also need the filmstrip itself turned on.
        /// </summary>
        public bool FilmstripControlsEnabled
        {
            get { return CanEditFilmstripOptions(); }
        }

        public bool FilmstripEnabled
        {
            get { return CanEditServerOption(); }
        }

        /// <summary>
        /// Recomputed from LedStyle on each read.
        /// </summary>
        public Image PassIcon
        {
            get { return StatusIconImages.GetPassIcon(LedStyle); }
        }

        public Image FailIcon
        {
            get { return StatusIconImages.GetFailIcon(LedStyle); }
        }

        public Image WarnIcon
        {
            get { return StatusIconImages.GetWarnIcon(LedStyle); }
        }

        public string CognexNetworkServerAddress
        {
            get { return GetField<string>(nameof(CognexNetworkServerAddress), true); }
            // Trims on every set, so the stored address never has surrounding spaces; null stays
            // null.
            set { SetField(value?.Trim(), true, nameof(CognexNetworkServerAddress)); }
        }

        public string CognexNetworkServerPassword
        {
            get { return GetField<string>(nameof(CognexNetworkServerPassword), true); }
            set { SetField(value, true, nameof(CognexNetworkServerPassword)); }
        }

        public bool CognexNetworkServerSavePassword
        {
            get { return GetField<bool>(nameof(CognexNetworkServerSavePassword), true); }
            set { SetField(value, true, nameof(CognexNetworkServerSavePassword)); }
        }

        public string StatusDetails
        {
            get { return GetField<string>(nameof(StatusDetails), true); }
            set { SetField(value, true, nameof(StatusDetails)); }
        }

        public string SensorHostName
        {
            get { return mIspClient.Sensor.HostName; }
        }

        /// <summary>
        /// Read-only here; ValidatePortNumber is the only place that sets it, through the shared
        /// field store.
        /// </summary>
        public string PortNumberError
        {
            get { return GetField<string>(nameof(PortNumberError), true); }
        }

        /// <summary>
        /// Null or empty means both ports passed validation; CanAccept requires this.
        /// </summary>
        public bool IsPortNumberValid
        {
            get { return string.IsNullOrEmpty(PortNumberError); }
        }

        /// <summary>
        /// Checks run in order and stop at the first error: the changed port's range, equality with
        /// the other port, a clash with other services' ports on the sensor, then the other port's
        /// range.
        /// </summary>
        private void ValidatePortNumber(ValueRange changedPortRange, ValueRange unchangedPortRange)
        {
            string error = null;
            var portNumber = changedPortRange.Value;
            // Compared by reference with the SecurePort range, so the caller must pass the range
            // objects exposed by Port and SecurePort.
            var isSecure = changedPortRange == SecurePort;

            // Example: range 1 to 65535 and value 0 gives the range message formatted with 1 and
            // 65535.
            if (changedPortRange.Minimum > portNumber || changedPortRange.Maximum < portNumber)
            {
                error = string.Format(isSecure ? InSightDisplay.InvalidSecurePort_ValidRange : InSightDisplay.InvalidPort_ValidRange,
                    changedPortRange.Minimum, changedPortRange.Maximum);
            }
            else if (portNumber == unchangedPortRange.Value)
            {
                // HTTP and secure ports may not share a number; example: Port 443 while SecurePort
                // is 443.
                error = InSightDisplay.InvalidPort_PortsEqual;
            }
            else
            {
                // Asks the sensor each time validation reaches this step, so the answer reflects
                // the ports currently in use.
                var portsInUse = mIspClient.Sensor.GetPortsInUse();
                var key = isSecure ? SolmetorInSightPorts.Https : SolmetorInSightPorts.Http;

                // The entry for the port's own service is skipped, so keeping a port's current
                // number is not reported as a clash with itself.
                var portsToSearch = portsInUse.Where(kvp => kvp.Key != key && kvp.Value == portNumber);
                if (portsToSearch.Any())
                    error = isSecure ? InSightDisplay.InvalidSecurePortNumber : InSightDisplay.InvalidPortNumber;
            }

            // Runs only when the changed port is fine; the message is the other port's kind, which
            // is why the format choice is reversed here.
            if (error == null && (unchangedPortRange.Minimum > unchangedPortRange.Value || unchangedPortRange.Maximum < unchangedPortRange.Value))
            {
                error = string.Format(isSecure ? InSightDisplay.InvalidPort_ValidRange : InSightDisplay.InvalidSecurePort_ValidRange,
                    unchangedPortRange.Minimum, unchangedPortRange.Maximum);
            }

            // Only one error field is shared by both ports, so an out-of-range value in the other
            // port is also reported here.
            SetField(error, true, nameof(PortNumberError));
        }

        /// <summary>
        /// Returns the integer the sensor replies to a system-config query for the given name.
        /// </summary>
        private int GetSystemConfigValue(string name)
        {
            var msg = $"GetSystemConfig(\"{name}\")";

            // A null client gives a null reply, which lands in the throw below.
            string val = mIspClient?.EvMessageHandler.SendEvCommandAndGetResponse(msg);
            // A non-numeric reply makes int.Parse throw; an empty or null reply throws
            // ApplicationException.
            if (!string.IsNullOrEmpty(val))
                return int.Parse(val);
            else
                throw new ApplicationException();
        }

        /// <summary>
        /// Needs modify permission and a sensor that reports multiple-GUI support.
        /// </summary>
        private bool CanEditMaxConnections()
        {
            return UserHasModifyPermission && (mIspClient?.Sensor?.MultipleGuisSupported ?? false);
        }

        public BaseCommand AcceptCommand
        {
            get { return mAcceptCommand; }
        }

        /// <summary>
        /// Runs after each property change raised through the base class; it marks edits and can
        /// auto-fill the login when HTTPS is chosen.
        /// </summary>
        protected override void AfterPropertyChanged(string propertyName)
        {
            base.AfterPropertyChanged(propertyName);

            // Status output from verification and the save-password tick do not count as edits, so
            // a check finishing does not make the dialog look changed.
            if (propertyName == "CognexNetworkServerSavePassword" || propertyName == "StatusDetails" ||  propertyName == "NetworkServerStatus")
            {
                return;
            }

            // Every other property counts as an edit and re-evaluates whether OK is allowed.
            mHasChanged = true;
            mAcceptCommand.Refresh();

            // Auto-fill happens only when HTTPS was just picked and neither the service login nor
            // the address field has a host yet.
            if (propertyName == "HmiServerOption" && HmiServerOption == HmiServerOption.HTTPS && string.IsNullOrEmpty(mCognexNetworkServerService.CognexNetworkServerLogin.HostAddress)
                && string.IsNullOrEmpty(CognexNetworkServerAddress))
            {
                var hostNameForDevice = CognexNetworkServerLoginOptions.GetCognexNetworkServerHostNameForDevice(mIspClient.Sensor.MacAddress);
                // Prefers the login stored for this sensor's MAC address and falls back to any
                // stored login.
                var login = CognexNetworkServerLoginOptions.GetCognexNetworkServerLogin(hostNameForDevice) ?? CognexNetworkServerLoginOptions.GetAnyCognexNetworkServerLogin();
                if (login != null)
                {
                    CognexNetworkServerAddress = login.HostAddress;
                    CognexNetworkServerPassword = login.Password;
                    CognexNetworkServerSavePassword = login.SavePassword;
                    // Starts a check with errors on open ignored, so missing permission to update
                    // the server is not reported right away.
                    VerifyHttps(true);
                }
            }
        }

        /// <summary>
        /// Without changes, accepting leaves the settings and login untouched.
        /// </summary>
        private void DoAccept(object tag)
        {
            if (mHasChanged)
            {
                UpdateModel();
            }
        }

        /// <summary>
        /// OK is allowed if the user may edit either the HMI settings or max connections, both
        /// ports are valid, and no blocking HTTPS status applies.
        /// </summary>
        private bool CanAccept(object tag)
        {
            return ((CanMakeChangesToHmi || CanEditMaxConnections() ) && 
                IsPortNumberValid &&
                !ShouldHttpsStatusDisableOk());
        }

        /// <summary>
        /// Each item keeps the raw view name as its value and shows the localized name as its text.
        /// </summary>
        private IEnumerable<ValueDisplayItem<string>> GetViews()
        {
            return GetAvailableViewNames().Select(name => new { name, localized = name.GetLocalizedName() })
                                          .Select(a => new ValueDisplayItem<string>(a.name, a.localized));
        }

        /// <summary>
        /// Reads the page list from the sensor's system resource and returns the name of each item.
        /// </summary>
        private IEnumerable<string> GetAvailableViewNames()
        {
            IEnumerable<string> names = Enumerable.Empty<string>();
            try
            {
                // The path is a fixed system resource on the sensor; a null reply leaves the list
                // empty.
                var responseMessage = mIspClient.SystemResource.Get("/system/settings/pages");
                if (responseMessage != null)
                {
                    JObject jObject = JObject.Parse(responseMessage.ToString());
                    if (jObject != null)
                    {
                        JToken jToken = jObject["items"];
                        // ToArray runs inside the try, so a missing items array or a bad entry is
                        // caught here instead of failing later in the binding.
                        names = jToken.Select(v => (string)v["name"]).ToArray();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and the dialog continues with no views.
                SolmetorTrace.LogError(ex, nameof(GetAvailableViewNames));
            }

            return names;
        }

        /// <summary>
        /// Any value not offered in the resolution list is replaced by the fallback, Half unless a
        /// caller passes another.
        /// </summary>
        private SolmetorImageResolution Clamp(SolmetorImageResolution desired, SolmetorImageResolution defaultResolution = SolmetorImageResolution.Half)
        {
            if (!mImageResolutionItems.Any(i => i.Value == desired))
            {
                desired = defaultResolution;
            }

            return desired;
        }

        /// <summary>
        /// False when there is no client or connected user.
        /// </summary>
        private bool UserHasModifyPermission => mIspClient?.ConnectedUser?.HasModifyPermission("IS.CFG") ?? false;

        /// <summary>
        /// Defaults to true when the client or sensor is missing, unlike the permission check.
        /// </summary>
        private bool HasLicensedFunctionality =>
            mIspClient?.Sensor?.SupportsTool(SolmetorSupportedTools.HmiWebView) ?? true;

        /// <summary>
        /// The base rule for most HMI controls: settings present, modify permission and a server
        /// option other than Disabled.
        /// </summary>
        private bool CanEditServerOption() => (mSettings != null) && UserHasModifyPermission && (HmiServerOption != HmiServerOption.Disabled);
        /// <summary>
        /// Adds the licence check on top of the base rule for the restricted options.
        /// </summary>
        private bool CanEditRestrictedServerOption() => CanEditServerOption() && HasLicensedFunctionality;


        /// <summary>
        /// Public, unlike the other edit checks; the filmstrip sub-options also need
        /// AllowFilmstrip.
        /// </summary>
        public bool CanEditFilmstripOptions()
        {
            return CanEditServerOption() && AllowFilmstrip;
        }

        /// <summary>
        /// Handles all four ranges; only port ranges are validated, but any range change marks the
        /// dialog as changed.
        /// </summary>
        private void ValueRange_Changed(object sender, PropertyChangedEventArgs args)
        {
            if (sender == Port)
            {
                ValidatePortNumber(Port, SecurePort);
            }

            if (sender == SecurePort)
            {
                ValidatePortNumber(SecurePort, Port);
            }

            // Range value changes go through the range's own event, not AfterPropertyChanged, so
            // the flag and Refresh are repeated here.
            mHasChanged = true;
            mAcceptCommand.Refresh();
        }

        #region Controllers
        public ICognexNetworkServerInterface CognexNetworkServerInterface { get { return mCognexNetworkServerService; } }

        #endregion

        public BaseCommand VerifyHttpsCommand { get; private set; }

        /// <summary>
        /// Unlike the check at open, a button press reports every status, including missing
        /// permission to update the server.
        /// </summary>
        public void VerifyHttpsOnButtonPress(object tag)
        {
            VerifyHttps(ignoreErrors: false);
        }

        /// <summary>
        /// This resets the status and starts a new background check. It does nothing unless HTTPS
        /// is selected and the sensor is not configured for FENVAVEL.
        /// </summary>
        private void VerifyHttps(bool ignoreErrors)
        {
            // The previous check is cancelled so its late results are dropped.
            if (mTestConnectionCts?.IsCancellationRequested == false)
                mTestConnectionCts.Cancel();
            // Disposal happens even when the early return below skips starting a new check.
            mTestConnectionCts?.Dispose();

            // Clearing before the mode test means that with HTTP or Disabled selected the status
            // simply goes back to its idle state.
            ClearStatus();

            if (HmiServerOption != HmiServerOption.HTTPS || IsConfiguredForFenvavel)
                return;

            // The service login gets the typed address and password before connecting so the check
            // uses what is on screen.
            UpdateCognexNetworkServerLogin(mCognexNetworkServerService.CognexNetworkServerLogin, overrideSavePassword: true);

            // OnDispose cancels the latest token source.
            var cts = new CancellationTokenSource();
            mTestConnectionCts = cts;

            // Evaluating makes HasInvalidStatusForHttpsOk true, so OK stays disabled while a
            // relevant check runs.
            AddStatusToList(CognexNetworkServerConnectionStatus.Evaluating);
            // Progress of T posts callbacks to the synchronization context captured here, so
            // status updates reach the list on the creating thread.
            var progress = new Progress<CognexNetworkServerConnectionStatus>(status =>
            {
                // Checks the source captured for this call, not the field, so a later check does
                // not revive this one's results.
                if (cts.IsCancellationRequested)
                    return;
                // The first real result replaces the Evaluating entry; later results are simply
                // added.
                mStatusList.Remove(CognexNetworkServerConnectionStatus.Evaluating);
                AddStatusToList(status);
            });

            // Returns at once; the statuses arrive later through the progress object.
            VerifyHttpsInBackground(progress, ignoreErrors);
        }

        /// <summary>
        /// The check runs on a thread-pool task so the dialog stays responsive. Every status goes
        /// back through the progress object, and none of them touch the list directly.
        /// </summary>
        private void VerifyHttpsInBackground(IProgress<CognexNetworkServerConnectionStatus> progress, bool ignoreErrorsOnOpen)
        {
            // Runs off the calling thread, so it calls the service directly but reports results
            // only through progress.
            Action taskAction = () =>
            {
                // Reported before connecting so the mode error appears whatever the connection
                // gives.
                if (IsSensorInHttpsModeWithInternalError())
                {
                    ReportNewStatus(progress, CognexNetworkServerConnectionStatus.HttpsModeError);
                }

                // A blocking call to the network server; its status may be suppressed below but
                // still decides whether to continue.
                var connectionStatus = mCognexNetworkServerService.ConnectToServer();
                // When errors on open are ignored, only the insufficient-permission status is
                // dropped; all others are reported.
                if (!ignoreErrorsOnOpen || !IsInvalidStatusOnOpen(connectionStatus))
                    ReportNewStatus(progress, connectionStatus);

                // With no usable connection or rejected credentials, the detailed network checks
                // are skipped.
                if (connectionStatus == CognexNetworkServerConnectionStatus.ConnectionFailed ||
                    connectionStatus == CognexNetworkServerConnectionStatus.InvalidUserCredentialsForServer)
                {
                    return;
                }

                // Each status from the detailed sensor check is reported separately under the same
                // suppression rule.
                foreach (var networkStatus in mCognexNetworkServerService.DetermineSensorHttpsStatus())
                {
                    if (!ignoreErrorsOnOpen || !IsInvalidStatusOnOpen(networkStatus))
                        ReportNewStatus(progress, networkStatus);
                }
            };

            // The token only stops the task if cancelled before it starts; a running check
            // finishes and its results are dropped in the progress callback.
            Task.Run(taskAction, (mTestConnectionCts ?? (mTestConnectionCts = new CancellationTokenSource())).Token);
        }

        private void ReportNewStatus(
            IProgress<CognexNetworkServerConnectionStatus> progress, CognexNetworkServerConnectionStatus status)
        {
            progress.Report(status);
        }

        /// <summary>
        /// Only insufficient permission to update the server is hidden during the check at open.
        /// </summary>
        private bool IsInvalidStatusOnOpen(CognexNetworkServerConnectionStatus connectionStatus)
        {
            return connectionStatus == CognexNetworkServerConnectionStatus.InsufficientPermissionToUpdateServer;
        }
        #region Controlling OK button behavior

        /// <summary>
        /// A blocking status disables OK only when the user is moving to HTTPS or changing the
        /// server address in HTTPS; staying in HTTP or leaving HTTPS is never blocked.
        /// </summary>
        private bool ShouldHttpsStatusDisableOk() => (IsChangingNetworkServerInHttpsMode() || IsChangingToHttps()) && HasInvalidStatusForHttpsOk();

        /// <summary>
        /// True only for a switch into HTTPS from HTTP or Disabled.
        /// </summary>
        private bool IsChangingToHttps()
        {
            return mInitialHmiMode != HmiServerOption.HTTPS && HmiServerOption == HmiServerOption.HTTPS;
        }

        /// <summary>
        /// Compares the trimmed current address with the address loaded at open.
        /// </summary>
        private bool IsChangingNetworkServerInHttpsMode()
        {
            return mInitialHmiMode == HmiServerOption.HTTPS && HmiServerOption == HmiServerOption.HTTPS &&
                _initialNetworkServerAddress != CognexNetworkServerAddress;
        }

        /// <summary>
        /// Includes Evaluating, so OK waits for a running check, and HttpsUnsupported, which
        /// ClearStatus sets on sensors without secure mode.
        /// </summary>
        private bool HasInvalidStatusForHttpsOk()
        {
            return
                mStatusList.Contains(CognexNetworkServerConnectionStatus.HttpsUnsupported) ||
                mStatusList.Contains(CognexNetworkServerConnectionStatus.Evaluating) ||
                 mStatusList.Contains(CognexNetworkServerConnectionStatus.InsufficientPermissionToUpdateServer) ||
                 mStatusList.Contains(CognexNetworkServerConnectionStatus.InvalidUserCredentialsForServer) ||
                 mStatusList.Contains(CognexNetworkServerConnectionStatus.ConnectionFailed);
        }

        /// <summary>
        /// Any difference from the opening mode counts, including HTTPS to Disabled.
        /// </summary>
        private bool IsChangingHmiMode()
        {
            return mInitialHmiMode != HmiServerOption;
        }

        #endregion

        #region Server status controller

        /// <summary>
        /// Leaves exactly one entry: None on sensors with secure mode, HttpsUnsupported otherwise,
        /// and refreshes the display through AddStatusToList.
        /// </summary>
        public void ClearStatus()
        {
            mStatusList.Clear();
            AddStatusToList(mIsSecureModeSupported ? CognexNetworkServerConnectionStatus.None : CognexNetworkServerConnectionStatus.HttpsUnsupported);
        }

        /// <summary>
        /// Same test that VerifyHttps uses to decide whether to start a check.
        /// </summary>
        private bool CanVerifyHttpsOnButtonPress(object tag)
        {
            return HttpsEnabled && !IsConfiguredForFenvavel;
        }

        private CognexNetworkServerConnectionStatus mConnectionStatus;
        /// <summary>
        /// The first entry of the sorted status list; it changes only through
        /// SetStatusDetailsAndResult.
        /// </summary>
        public CognexNetworkServerConnectionStatus NetworkServerStatus
        {
            get { return mConnectionStatus; }
            // Raises a change only for a new value; AfterPropertyChanged ignores this name, so it
            // never marks an edit.
            set { if (mConnectionStatus != value) { mConnectionStatus = value; FirePropertyChanged(); } }
        }

        #region Service interaction

        /// <summary>
        /// Copies the dialog's login fields into the given login and always uses the default user
        /// name.
        /// </summary>
        private void UpdateCognexNetworkServerLogin(ICognexNetworkServerLogin login, bool overrideSavePassword = false)
        {
            login.HostAddress = CognexNetworkServerAddress;
            login.UserName = CognexNetworkServerLoginOptions.DefaultUserName;
            login.SavePassword = CognexNetworkServerSavePassword;
            // Example: save-password off with override gives the typed password; save-password off
            // without override gives an empty string.
            login.Password = overrideSavePassword || CognexNetworkServerSavePassword ? CognexNetworkServerPassword : string.Empty;
        }

        /// <summary>
        /// Adds a status at its ranked position and redraws the status text and OK state.
        /// </summary>
        private void AddStatusToList(CognexNetworkServerConnectionStatus connectionStatus)
        {
            // Duplicates are ignored, so a status reported twice appears once.
            if (mStatusList.Contains(connectionStatus))
                return;

            // The list is kept sorted, so a binary search finds the position by rank.
            var newIndex = mStatusList.BinarySearch(connectionStatus, new ConnectionStatusComparer());
            // A negative result is the bitwise complement of the insert position; example: list
            // ranked 2 and 98, inserting rank 8 gives ~1, so it goes at index 1.
            newIndex = newIndex < 0 ? ~newIndex : newIndex;
            mStatusList.Insert(newIndex, connectionStatus);

            // Display and OK state are updated after every insertion, including the first one made
            // by ClearStatus.
            SetStatusDetailsAndResult();
            mAcceptCommand.Refresh();
        }

        /// <summary>
        /// Builds the status text from the display list and sets the overall status from the raw
        /// list.
        /// </summary>
        private void SetStatusDetailsAndResult()
        {
            var sortedStatusList = PrepareStatusListForDisplay();
            // None stays in the display list only when it is the single entry, so two or more
            // entries are always bulleted.
            var isBulleted = sortedStatusList.Count > 2 || (sortedStatusList.Count == 2 && !sortedStatusList.Contains(CognexNetworkServerConnectionStatus.None));

            var networkStatusDetail = new StringBuilder();
            foreach (var i in sortedStatusList)
            {
                if (networkStatusDetail.Length != 0)
                    networkStatusDetail.Append(Environment.NewLine);

                if (isBulleted)
                    networkStatusDetail.Append(BulletPrefix);

                networkStatusDetail.Append(GetServerConnectionStatusString(i));
            }
            StatusDetails = networkStatusDetail.ToString();

            // Taken from the raw list, which can still hold None or a ServerReady that the display
            // list left out.
            NetworkServerStatus = mStatusList.GetAt(0);
        }

        /// <summary>
        /// Returns a new list in rank order with None removed, and None alone when nothing else
        /// remains.
        /// </summary>
        private List<CognexNetworkServerConnectionStatus> PrepareStatusListForDisplay()
        {
            var newList = new List<CognexNetworkServerConnectionStatus>();
            foreach (var connectionStatus in mStatusList)
            {
                if (connectionStatus == CognexNetworkServerConnectionStatus.None)
                {
                    continue;
                }

                // This state only applies to HMI given internal errors - so don't enqueue status
                // if we know the actual reason for HTTPS exception
                if (connectionStatus == CognexNetworkServerConnectionStatus.ServerReady &&
                    mStatusList.Contains(CognexNetworkServerConnectionStatus.HttpsModeError))
                {
                    continue;
                }

                newList.Add(connectionStatus);
            }

            // An empty result would give no text; the lone None turns into an empty string and
            // hides the status area.
            if (!newList.Any())
                newList.Add(CognexNetworkServerConnectionStatus.None);

            return newList;
        }

        /// <summary>
        /// Options without a resource text fall back to their enum name.
        /// </summary>
        private static string GetHmiServerOptionText(HmiServerOption serverOption)
        {
            string text;
            if (!sHmiServerOptionText.TryGetValue(serverOption, out text))
                text = $"{serverOption}";

            return text;
        }

        /// <summary>
        /// Display texts for the three server options, looked up by GetHmiServerOptionText.
        /// </summary>
        private static readonly Dictionary<HmiServerOption, string> sHmiServerOptionText = new Dictionary<HmiServerOption, string>
        {
            { HmiServerOption.Disabled, Cognex.InSight.Explorer.Resources.Resource.GeneralStringDisabled },
            { HmiServerOption.HTTP, Cognex.InSight.Explorer.Resources.Resource.HTTP},
            { HmiServerOption.HTTPS, Cognex.InSight.Explorer.Resources.Resource.HTTPS },
        };

        /// <summary>
        /// Orders statuses by rank; lower ranks sort first and therefore become
        /// NetworkServerStatus.
        /// </summary>
        private class ConnectionStatusComparer : IComparer<CognexNetworkServerConnectionStatus>
        {
            public int Compare(CognexNetworkServerConnectionStatus x, CognexNetworkServerConnectionStatus y)
            {
                // A status missing from the table gets -1 and sorts before every listed one.
                var a = sStatusOrder.GetValueOrDefault(x, -1);
                var b = sStatusOrder.GetValueOrDefault(y, -1);
                return a.CompareTo(b);
            }

            /// <summary>
            /// Errors rank below Evaluating, ServerReady and None, so any error sorts ahead of them
            /// and becomes the overall status.
            /// </summary>
            private static readonly Dictionary<CognexNetworkServerConnectionStatus, int> sStatusOrder = new Dictionary<CognexNetworkServerConnectionStatus, int>
            {
                { CognexNetworkServerConnectionStatus.HttpsUnsupported, 00 },
                { CognexNetworkServerConnectionStatus.HttpsModeError, 02 },
                { CognexNetworkServerConnectionStatus.InsufficientPermissionToUpdateServer, 04 },
                { CognexNetworkServerConnectionStatus.InvalidUserCredentialsForServer, 06 },
                { CognexNetworkServerConnectionStatus.ConnectionFailed, 08 },
                { CognexNetworkServerConnectionStatus.DeviceAndServerNotOnSameSubnet, 10 },
                { CognexNetworkServerConnectionStatus.ConnectedInvalidCertificate, 12 },
                { CognexNetworkServerConnectionStatus.TimeDifferenceTooLargeForAuthentication, 14 },
                { CognexNetworkServerConnectionStatus.TimeSynchronizationNotConfigured, 16 },
                { CognexNetworkServerConnectionStatus.CannotReachTheServerCheckTheDnsServerAndGateway, 18 },
                { CognexNetworkServerConnectionStatus.CannotReachTheServerCheckTheGateway, 20 },
                { CognexNetworkServerConnectionStatus.UnableToCheckForPotentialNetworkProblems, 22 },
                { CognexNetworkServerConnectionStatus.Evaluating, 96 },
                { CognexNetworkServerConnectionStatus.ServerReady, 98 },
                { CognexNetworkServerConnectionStatus.None, 100 },
            };
        }

        /// <summary>
        /// Maps a status to display text; several texts depend on the opening mode or on other
        /// entries in the list.
        /// </summary>
        private string GetServerConnectionStatusString(CognexNetworkServerConnectionStatus connectionStatus)
        {
            switch (connectionStatus)
            {
                case CognexNetworkServerConnectionStatus.HttpsUnsupported: return Cognex.InSight.Explorer.Resources.Resource.HttpsUnsupported;

                case CognexNetworkServerConnectionStatus.ServerReady:
                    // ServerReady reads as OK only when the dialog opened in HTTPS and no
                    // invalid-certificate status is listed; otherwise it reads as ready to
                    // configure.
                    return (mInitialHmiMode == HmiServerOption.HTTPS && !mStatusList.Contains(CognexNetworkServerConnectionStatus.ConnectedInvalidCertificate))
                        ? Cognex.InSight.Explorer.Resources.Resource.NetworkServer_Ok
                        : Cognex.InSight.Explorer.Resources.Resource.NetworkServer_ReadyToConfigure;
                // Shows the address being contacted, taken from the current field value.
                case CognexNetworkServerConnectionStatus.Evaluating: return string.Format(InSightDisplay.DisplayConnectionConnectingTo, CognexNetworkServerAddress);
                case CognexNetworkServerConnectionStatus.ConnectionFailed:
                    // The connection-failed text differs when the dialog opened in HTTPS mode.
                    return mInitialHmiMode != HmiServerOption.HTTPS
                        ? Cognex.InSight.Explorer.Resources.Resource.NetworkServer_ConnectionFailed
                        : Cognex.InSight.Explorer.Resources.Resource.NetworkServer_DownFirmwareWarning;
                case CognexNetworkServerConnectionStatus.HttpsModeError: return Cognex.InSight.Explorer.Resources.Resource.NetworkServer_HttpsModeError;
                case CognexNetworkServerConnectionStatus.InvalidUserCredentialsForServer: return Cognex.InSight.Explorer.Resources.Resource.NetworkServer_InvalidUserCredentialsForServer;
                case CognexNetworkServerConnectionStatus.InsufficientPermissionToUpdateServer: return Cognex.InSight.Explorer.Resources.Resource.NetworkServer_InsufficientPermissionToUpdateServer;
                case CognexNetworkServerConnectionStatus.TimeDifferenceTooLargeForAuthentication: return Cognex.InSight.Explorer.Resources.Resource.NetworkServer_TimeDifferenceTooLargeForAuthentication;
                case CognexNetworkServerConnectionStatus.TimeSynchronizationNotConfigured: return Cognex.InSight.Explorer.Resources.Resource.NetworkServer_TimeSynchronizationNotConfigured;
                case CognexNetworkServerConnectionStatus.ConnectedInvalidCertificate: return Cognex.InSight.Explorer.Resources.Resource.NetworkServer_ConnectedInvalidCertificate;
                case CognexNetworkServerConnectionStatus.CannotReachTheServerCheckTheDnsServerAndGateway: return Cognex.InSight.Explorer.Resources.Resource.NetworkServer_CannotReachTheServerCheckTheDnsServerAndGateway;
                case CognexNetworkServerConnectionStatus.CannotReachTheServerCheckTheGateway: return Cognex.InSight.Explorer.Resources.Resource.NetworkServer_CannotReachTheServerCheckTheGateway;
                case CognexNetworkServerConnectionStatus.DeviceAndServerNotOnSameSubnet: return Cognex.InSight.Explorer.Resources.Resource.NetworkServer_DeviceAndServerNotOnSameSubnet;
                case CognexNetworkServerConnectionStatus.UnableToCheckForPotentialNetworkProblems: return Cognex.InSight.Explorer.Resources.Resource.NetworkServer_UnableToCheckForPotentialNetworkProblems;
                // None and any unlisted status give an empty string, which StatusVisible treats as
                // nothing to show.
                default: return "";
            }
        }

        #endregion
        #endregion
    }
}
