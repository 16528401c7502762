/*
 * Drives the dialog that discovers networked sensors, lists those whose ethernet settings can be
 * changed, and applies new network settings, a factory reset or an admin password reset to the
 * selected one. Discovery results arrive from a one-second polling timer and from boot
 * notifications. Each included device becomes an AddSensorsDeviceChecker that CheckDevice either
 * shows at once or starts, then examines again when the checker raises CheckCompleted.
 * _DetectedDevices, keyed by MAC id, holds the checker chosen for each device and also feeds the
 * duplicate host name and IP address checks. View updates are marshalled to the UI thread, and the
 * searching indicator ends once the list has settled and no checker is still pending.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using Cognex.Telvaren;
using Cognex.Telvaren.Net;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Net.Implementation;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.Services;
using Cognex.InSight;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.Internal;
using System.Threading;
using System.Net;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.Authorization;
using Cognex.InSight.UserAccess.Internal;
using Cognex.InSight.Sensor;
using Cognex.Explorer.Resources;
using Cognex.InSight.Explorer.Resources;
using ExplorerResources = Cognex.Explorer.Resources.Explorer;

namespace Cognex.Explorer
{
    /// <summary>
    /// Extends EthernetSettingsController, which supplies the field validation state
    /// (m_ValidHostName, m_ValidIPAddress, AllControlDataValid) that the overrides at the end of
    /// this class adjust before deferring to the base handlers.
    /// </summary>
    class AddSensorsController : EthernetSettingsController, IDisposable
    {
        readonly IAddSensorsView _View;
        readonly ISolmetorExplorer _Explorer;
        readonly ITelvarenSystemManager _sysMgr;
        readonly ITelvarenSystemDiscoveryService _detectionService;
        readonly ITelvarenSystemBootDetectionService _bootDetectionService;
        /// <summary>
        /// Device the view had selected the last time OnSelectedDeviceChanged ran. It is compared
        /// by reference so the fields are reloaded only when the selection really changes.
        /// </summary>
        ITelvarenSystemInformation _SelectedDevice;
        /// <summary>
        /// <para>Flag indicating whether or not we should show known systems in the UI</para>
        /// <para>
        /// We do not show known systems unless they can respond to a request to change ethernet
        /// settings.  This flag allows users to discover known sensors that are on networks or
        /// subnets that the host is not configured for.
        /// </para>
        /// </summary>
        bool _ShowAllSensors = false;
        /// <summary>
        /// Flag indicating whether or not we should still be running and reporting updates
        /// </summary>
        bool _Running = false;
        /// <summary>
        /// List of devices that we are lookiing for system logo and logo responses from
        /// </summary>
        readonly Dictionary<long, AddSensorsDeviceChecker> _DetectedDevices = new Dictionary<long, AddSensorsDeviceChecker>();
        /// <summary>
        /// List of checkers that are waiting to be done
        /// </summary>
        readonly List<AddSensorsDeviceChecker> _CheckingDevices = new List<AddSensorsDeviceChecker>();
        /// <summary>
        /// Username used when sending commands to the sensors.
        /// </summary>
        string _Username;
        /// <summary>
        /// Password used when sending commands to the sensors.
        /// </summary>
        string _Password;

        /// <summary>
        /// Flag to indicate we have initialized the UI from detected devices at least one time
        /// </summary>
        bool _ListInitialized = false;
        /// <summary>
        /// Flag indicating we have added at least one device to the dialog
        /// </summary>
        bool _DeviceAddedToDialog = false;
        /// <summary>
        /// Flag indicating we have received at least one SensorListChanged event
        /// </summary>
        bool _GotSensorListChanged = false;
        /// <summary>
        /// Number of timer ticks without a changed, non-empty discovery result before the list is
        /// treated as settled. At the 1000 ms interval this is about five seconds.
        /// </summary>
        const int START_TIMEOUT = 5;
        private readonly System.Windows.Forms.Timer _periodicTimer;
        /// <summary>
        /// Counts down from START_TIMEOUT on quiet ticks. It is set to -1 once the countdown has
        /// run out, and OnRefreshList restores it to START_TIMEOUT.
        /// </summary>
        private int _timeout = START_TIMEOUT;
        /// <summary>
        /// Last array returned by the discovery service that was processed. It lets the timer tell
        /// a new result from one it has already handled.
        /// </summary>
        private ITelvarenSystemInformation[] _lastDetectedSystems = null;

        /// <summary>
        /// Address prefixes that IncludeDevice rejects. Exclude replaces the whole list rather than
        /// adding to it.
        /// </summary>
        private List<string> _ExclusionList = new List<string>();
        /// <summary>
        /// Cache from a local adapter address to its IPv4 subnet mask, filled lazily by
        /// GetSubnetMaskForAdapter and emptied by OnRefreshList.
        /// </summary>
        private readonly Dictionary<IPAddress, IPAddress> _AdapterSubnetMasks = new Dictionary<IPAddress, IPAddress>();

        #region Device Identification Support
        /// <summary>
        /// Device to flash
        /// </summary>
        ITelvarenSystemInformation _flashDevice = null;
        /// <summary>
        /// The device flash service, used to remain connected to the device,
        /// make it flash while we are idle, and to stop it from flashing
        /// </summary>
        ITelvarenSystemIdentifyService _flashService = null;
        /// <summary>
        /// Cancel async method for flash services
        /// </summary>
        ITelvarenAsyncMethod _flashMethod = null;
        #endregion

        #region Device Reset Imports
        //Flag indicating whether the Reset To Factor Defaults is checked.
        bool mResetChecked;
        /// <summary>
        /// Mirrors the password reset checkbox. OnAdd uses it only to decide whether to show the
        /// add confirmation prompt.
        /// </summary>
        private bool mResetPasswordChecked;
        #endregion


        /// <summary>
        /// Takes the current explorer credentials, obtains the discovery and boot detection
        /// services from the system manager and starts a discovery pass. It then starts the settle
        /// timer and clears the device fields. _Running is set last, so timer ticks and boot events
        /// that arrive earlier are ignored.
        /// </summary>
        internal AddSensorsController(IAddSensorsView view, ISolmetorExplorer explorer)
            : base(view)
        {
            _View = view;
            _Explorer = explorer;
            _Username = explorer.Username;
            _Password = explorer.Password;

            // The system manager obtained here is disposed in Dispose along with the services it
            // produced.
            _sysMgr = TelvarenApplication.GetSystemManager();

            /*
             * Create the services that we are going to use while on this dialog.
             * The system detection service allows us to find devices that are
             * not properly configured.  The system boot detection service notifies
             * us whenever a device boots, this is necessary to get devices that
             * are programmed with an invalid IP address or no IP address.
             */
            _detectionService = (ITelvarenSystemDiscoveryService)_sysMgr.GetService(typeof(ITelvarenSystemDiscoveryService));
            _bootDetectionService = (ITelvarenSystemBootDetectionService)_sysMgr.GetService(typeof(ITelvarenSystemBootDetectionService));
            // Only the discovery service is checked. A missing discovery service makes the dialog
            // unusable, so construction fails with an exception.
            if (_detectionService == null)
            {
                throw new ApplicationException("Error creating system detection service");
            }
            // Asks discovery to report devices whose network configuration does not match the host
            // as well, so they can be corrected from this dialog.
            _detectionService.DetectMisconfiguredDevices = true;
            _bootDetectionService.SystemBootDetected
                += new TelvarenSystemInformationEventHandler(_detectionService_SystemBootDetected);
            // Starts the first discovery pass. Its results are read later by _periodicTimer_Tick
            // through GetDetectedSystems.
            _detectionService.RefreshDetectedSystems();

            //Setup timer for waiting for the search of the sensors to settle
            _periodicTimer = new System.Windows.Forms.Timer();
            // A Windows Forms timer raises Tick on the UI thread, so the tick handler runs on the
            // same thread as the view.
            _periodicTimer.Interval = 1000;
            _periodicTimer.Tick += new EventHandler(_periodicTimer_Tick);
            _periodicTimer.Enabled = true;

            // Passing null disables and empties every settings field until a device is selected.
            UpdateDeviceFields(null);
            _Running = true;
        }

        /// <summary>
        /// Polls the discovery results once a second. A changed, non-empty result is processed at
        /// once. After START_TIMEOUT quiet ticks (5 ticks, about 5 s) the current list is processed
        /// anyway and _GotSensorListChanged is set, which lets the searching indicator end once no
        /// checkers are pending.
        /// </summary>
        void _periodicTimer_Tick(object sender, EventArgs e)
        {
            if (_Running)
            {
                ITelvarenSystemInformation[] devices = _detectionService.GetDetectedSystems();
                // Arrays compare by reference here, so any non-empty array instance other than the
                // last one processed counts as a change. An empty result always goes to the
                // countdown branch.
                if (!object.Equals(devices, _lastDetectedSystems) && devices.Length > 0)
                {
                    _lastDetectedSystems = devices;
                    OnSensorListChanged();

                    // Once something has been shown, a later change also marks the list as having
                    // had its change event, so searching can finish when the checkers drain.
                    if (_DeviceAddedToDialog)
                    {
                        //set time out for registing to be stable.
                        _GotSensorListChanged = true;
                    }
                }
                else
                {
                    // Trace: with _timeout at 5, the first five quiet ticks only decrement it to
                    // 0. The sixth tick falls through and processes the list.
                    if (_timeout > 0)
                    {
                        _timeout--;
                        return;
                    }

                    _GotSensorListChanged = true;
                    OnSensorListChanged();

                    // With -1 the countdown never restarts, so every later quiet tick reprocesses
                    // the current list. CheckDevice keeps that cheap by skipping devices that
                    // already have a showing or replaced checker.
                    _timeout = -1;
                }
            }
        }

        /// <summary>
        /// Boot notifications can arrive for devices that discovery missed, for example ones
        /// without a usable IP address. Such a device gets a checker created with the flag set to
        /// true, which CheckDevice passes through its ShowOnDialog path.
        /// </summary>
        void _detectionService_SystemBootDetected(object sender,
            TelvarenSystemInformationEventArgs e)
        {
            if (!_Running) return;
            if (IncludeDevice(e.SystemInformation))
            {
                CheckDevice(new AddSensorsDeviceChecker(e.SystemInformation, true, this));
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Stops reporting first, so late timer ticks, boot events and checker completions become
        /// no-ops. It then releases the timer, both services and the system manager, and finally
        /// aborts any checkers still running.
        /// </summary>
        public void Dispose()
        {
            _Running = false;
            if (_periodicTimer != null)
                _periodicTimer.Dispose();
            if (_detectionService != null)
                _detectionService.Dispose();
            if (_bootDetectionService != null) { _bootDetectionService.Dispose(); }
            // The system manager from TelvarenApplication is disposed here too, so this controller is
            // treated as its owner.
            if (_sysMgr != null) { _sysMgr.Dispose(); }

            // we will bail out if we have not emptied the list after 10 tries (1 second)
            int attempts = 10;
            // Gives outstanding checkers at most 10 rounds of 100 ms, about one second, to leave
            // _CheckingDevices before Dispose returns anyway.
            while (_CheckingDevices.Count > 0 && attempts-- > 0)
            {
                // force removal of checkers if we do not complete soon
                lock (_CheckingDevices)
                {
                    foreach (AddSensorsDeviceChecker checker in _CheckingDevices)
                    {
                        checker.Abort();
                        // Unsubscribing stops an aborted checker from calling back into
                        // CheckDevice after the controller is gone.
                        checker.CheckCompleted -= new EventHandler(checker_CheckCompleted);
                    }
                }
                Thread.Sleep(100);
            }
        }

        #endregion

        /// <summary>
        /// Initializes the controller and shows the searching indicator.
        /// </summary>
        public override void Init()
        {
            // The base initialisation runs first. OnSelectedDeviceChanged then sets the field
            // state and the OK button from whatever the view has selected.
            base.Init();
            OnSelectedDeviceChanged();
            _View.IndicateSearching = true;
        }

        /// <summary>
        /// Sets the exclusion list for the device discovery.
        /// </summary>
        /// <param name="exclusionList">The exclusion list.</param>
        public void Exclude(List<string> exclusionList)
        {
            // A null argument becomes an empty list, so IncludeDevice can always call Exists
            // without a null check.
            if (exclusionList == null)
            {
                exclusionList = new List<string>();
            }
            _ExclusionList = exclusionList;
        }

        /// <summary>
        /// Get the associated subnet mask for an Adapter
        /// </summary>
        /// <param name="adapter">The adapter the mask is being retrieved for</param>
        /// <returns>the subnet mask of that adapter</returns>
        internal IPAddress GetSubnetMaskForAdapter(IPAddress adapter)
        {
            // Double-checked lookup. The first test avoids the lock when the mask is cached, and
            // the second test inside the lock stops two threads from both scanning and adding the
            // same key, which would make Add throw.
            if (!_AdapterSubnetMasks.ContainsKey(adapter))
            {
                lock (_AdapterSubnetMasks)
                {
                    if (!_AdapterSubnetMasks.ContainsKey(adapter))
                    {
                        System.Net.NetworkInformation.NetworkInterface[] nics;
                        nics = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
                        foreach (System.Net.NetworkInformation.NetworkInterface networkInterface in nics)
                        {
                            // Only non-loopback interfaces that support IPv4 are searched, since a
                            // mask is needed only for real adapters.
                            if (networkInterface.Supports(System.Net.NetworkInformation.NetworkInterfaceComponent.IPv4)
                                && (networkInterface.NetworkInterfaceType != System.Net.NetworkInformation.NetworkInterfaceType.Loopback))
                            {
                                System.Net.NetworkInformation.IPInterfaceProperties ipProperties = networkInterface.GetIPProperties();
                                System.Net.NetworkInformation.UnicastIPAddressInformationCollection uni = ipProperties.UnicastAddresses;
                                foreach (System.Net.NetworkInformation.UnicastIPAddressInformation addrInfo in uni)
                                {
                                    if (addrInfo.Address.Equals(adapter))
                                    {
                                        IPAddress mask = addrInfo.IPv4Mask;
                                        // Only a mask actually found is cached. The result is
                                        // returned while the lock is still held.
                                        _AdapterSubnetMasks.Add(adapter, mask);
                                        return mask;
                                    }
                                }
                            }
                        }
                        return new IPAddress(new byte[] { 255, 255, 255, 255 });
                    }
                }
            }
            // Reached when the mask was already cached, or, from a second thread, after another
            // thread added it.
            return _AdapterSubnetMasks[adapter];
        }

        /// <summary>
        /// Check if we want to show this device in the dialog, based on configuration
        /// </summary>
        /// <param name="device">Device to check for</param>
        /// <returns>True if we want to show the device</returns>
        bool IncludeDevice(ITelvarenSystemInformation device)
        {
            // Any exclusion entry that is a prefix of the device address rejects it. An empty
            // prefix would therefore reject every device.
            if (_ExclusionList.Exists(delegate (string prefix)
            {
                return device.Address.StartsWith(prefix);
            }))
            {
                return false;
            }

            // Skip the device if it's an Emu device
            if (device.Address.StartsWith("telvaren-isemu"))
            {
                return false;
            }

            //If the ConnectionSettings of the device is not Ethernet, then this enumerator does not negotiate the connection.
            if (device.ConnectionSettings as TelvarenEthernetSettings == null)
            {
                // Only ethernet-connected devices are handled. UpdateDeviceFields and OnAdd rely
                // on this when they cast ConnectionSettings to TelvarenEthernetSettings.
                return false;
            }

            /* Only show the device if its ethernet settings can be changed */
            TelvarenConnectionParameters parameters = new TelvarenConnectionParameters(
                device.Address, null, string.Empty);
            // Asks the system manager whether the change ethernet settings service is available
            // for this address, using no user name and an empty password.
            if (!_sysMgr.CanConnect(parameters, typeof(ITelvarenSystemChangeEthernetSettingsService)))
            {
                return false;
            }

            return true;
        }

        #region SensorListChanged

        /// <summary>
        /// Processes the current list of sensors found by the detection service
        /// </summary>
        void OnSensorListChanged()
        {
            // Holding the _DetectedDevices lock keeps the whole pass consistent with CheckDevice,
            // which takes the same lock, and with the duplicate name and IP checks that read the
            // dictionary.
            if (!_Running)
                return;
            lock (_DetectedDevices)
            {
                bool anyAdded = false;
                foreach (ITelvarenSystemInformation device in _detectionService.GetDetectedSystems())
                {
                    if (IncludeDevice(device))
                    {
                        anyAdded = true;
                        // Discovery checkers are created with the flag set to false, unlike boot
                        // detection. CheckDevice therefore starts them running rather than showing
                        // them at once.
                        CheckDevice(new AddSensorsDeviceChecker(device, false, this));
                    }
                }

                // if nothing was added and we are after the first round of checking
                // the devices, we should notify the user that nothing was found.  
                if (!_ListInitialized && (!anyAdded) && _Running)
                {
                    // Only on the first pass: when no device passes IncludeDevice, searching ends
                    // immediately with the "nothing found" message, without waiting for checkers.
                    _ListInitialized = true;
                    DoneSearching(true);
                }
            }
        }

        /// <summary>
        /// Removes the searching indicator and shows a message indicating no devices were found
        /// </summary>
        private void DoneSearching(bool noDevicesFound)
        {
            // Checkers and boot events call this from worker threads. In that case the call is
            // re-posted synchronously to the view's thread, and an ObjectDisposedException from a
            // closed dialog is ignored.
            if (_View.Control != null && _View.Control.InvokeRequired)
            {
                try
                {
                    _View.Control.Invoke(new DoneSearchingInvoker(DoneSearching), noDevicesFound);
                }
                catch (ObjectDisposedException)
                {
                    // no need to log exception
                }
                return;
            }
            // Runs on the UI thread. It clears the searching indicator and shows the information
            // box only when nothing was found.
            _View.IndicateSearching = false;
            if (noDevicesFound)
            {
                _View.ShowMessageBox(Resource.err_7732, SolmetorMessageBoxIcons.Information, SolmetorMessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Delegate to use to call delegate
        /// </summary>
        private delegate void DoneSearchingInvoker(bool doneSearching);

        /// <summary>
        /// Check to see whether we need to getRequestLogo for the device
        /// </summary>
        /// <param name="checker">Checker of the device to check for</param>
        private void CheckDevice(AddSensorsDeviceChecker checker)
        {
            // Decides, under the _DetectedDevices lock, whether a checker replaces the one already
            // recorded for the same MAC id, and whether to show it now or start it running. View
            // changes are made only after the lock is released. Afterwards it ends searching when
            // the list is settled and no checker is pending.
            bool shouldShowOnDialog = false;
            ITelvarenSystemInformation oldDevice = null;

            // A checker that is already on the dialog is not processed again. Only the search
            // completion test at the end still runs.
            if (!checker.ShowingOnDialog)
            {
                /* We lock on the detected devices dictionary because most people
                 * will be using the same lock so we don't want to be blocking on
                 * a different variable
                 * This code avoids unnecessary calls to refresh the list.
                 */
                lock (_DetectedDevices)
                {
                    AddSensorsDeviceChecker oldChecker = null;

                    bool checkNotAdded = true;

                    // Devices are identified by MAC id, so the same sensor found by discovery and
                    // by boot detection competes for one entry.
                    if (_DetectedDevices.ContainsKey(checker.DeviceSettings.MacId))
                    {
                        oldChecker = _DetectedDevices[checker.DeviceSettings.MacId];
                        // ShouldReplace decides whether the new checker supersedes the stored one.
                        // If it returns false, the new checker is dropped and the dialog is left
                        // as it is.
                        checkNotAdded = checker.ShouldReplace(oldChecker);

                        // When the replacement is going to be shown and the old one is showing,
                        // the old device is queued for removal from the view list so the sensor
                        // does not appear twice.
                        if (checkNotAdded && checker.ShowOnDialog && oldChecker.ShowingOnDialog)
                        {
                            oldDevice = oldChecker.Device;
                            oldChecker.ShowingOnDialog = false;
                        }
                    }
                    if (checkNotAdded)
                    {
                        if (checker.ShowOnDialog)
                        {
                            // A checker with ShowOnDialog set is recorded and marked as showing
                            // here. The view itself is updated only after the lock has been
                            // released.
                            _DetectedDevices[checker.DeviceSettings.MacId] = checker;
                            checker.ShowingOnDialog = true;
                            shouldShowOnDialog = true;
                        }
                        else
                        {
                            // A checker that has not run yet is registered for completion and
                            // started. Its result comes back through checker_CheckCompleted, which
                            // calls this method again.
                            if (!checker.DeviceChecked)
                            {
                                lock (_CheckingDevices)
                                {
                                    if (_Running)
                                    {
                                        checker.CheckCompleted +=
                                            new EventHandler(checker_CheckCompleted);
                                        // The _Running test under the _CheckingDevices lock stops
                                        // new checkers from being started once Dispose has begun
                                        // aborting them.
                                        _CheckingDevices.Add(checker);
                                        checker.Start();
                                    }
                                }
                            }
                            else
                            {
                                // A checked checker that will not be shown still replaces the
                                // stored entry. Any old device it displaces is removed from the
                                // list.
                                if (oldChecker != null)
                                {
                                    oldDevice = oldChecker.Device;
                                    oldChecker.ShowingOnDialog = false;
                                }
                                _DetectedDevices[checker.DeviceSettings.MacId] = checker;
                            }
                        }
                    }
                }
            }
            // Removal comes before the add, so a replaced device briefly disappears from the list
            // and then reappears with the new entry.
            if (oldDevice != null)
            {
                RemoveDevice(oldDevice);
            }
            if (shouldShowOnDialog && _Running)
            {
                // The first device shown ends the searching indicator without the "nothing found"
                // message.
                if (!_ListInitialized)
                {
                    _ListInitialized = true;
                    DoneSearching(false);
                }
                AddDevice(checker.Device);
                _DeviceAddedToDialog = true;
            }

            // Search completion: the timer has delivered a list change and no checker is still
            // running. The message appears only if nothing was ever shown.
            if (_Running && !_ListInitialized && _GotSensorListChanged
                && _CheckingDevices.Count == 0)
            {
                _ListInitialized = true;
                if (!_DeviceAddedToDialog)
                {
                    DoneSearching(true);
                }
            }
        }

        /// <summary>
        /// Raised when a started checker finishes, possibly on a worker thread. The checker leaves
        /// the pending list before CheckDevice examines it again.
        /// </summary>
        void checker_CheckCompleted(object sender, EventArgs e)
        {
            AddSensorsDeviceChecker checker = (AddSensorsDeviceChecker)sender;
            // Detaching first means each checker triggers this handler only once.
            checker.CheckCompleted -= new EventHandler(checker_CheckCompleted);
            lock (_CheckingDevices)
            {
                _CheckingDevices.Remove(checker);
            }

            if (_Running)
            {
                // On this second pass the checker has DeviceChecked set, so CheckDevice either
                // shows it or records it without starting it again.
                CheckDevice(checker);

                // Repeats the completion test in case this was the last pending checker.
                if (!_ListInitialized && _GotSensorListChanged
                    && _CheckingDevices.Count == 0)
                {
                    _ListInitialized = true;

                    if (!_DeviceAddedToDialog)
                    {
                        DoneSearching(true);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Removes a device from the view on the UI thread. Like DoneSearching, it re-invokes
        /// itself through the control and ignores a disposed dialog.
        /// </summary>
        void RemoveDevice(ITelvarenSystemInformation device)
        {
            if (_View.Control != null && _View.Control.InvokeRequired)
            {
                try
                {
                    _View.Control.Invoke(new EthernetDeviceDelegate(RemoveDevice), device);
                }
                catch (ObjectDisposedException)
                {
                    // no need to log exception
                }
                return;
            }
            _View.RemoveDeviceFromList(device);
        }

        /// <summary>
        /// Adds a device to the view on the UI thread, using the same marshalling pattern as
        /// RemoveDevice.
        /// </summary>
        void AddDevice(ITelvarenSystemInformation device)
        {
            if (_View.Control != null && _View.Control.InvokeRequired)
            {
                try
                {
                    _View.Control.Invoke(new EthernetDeviceDelegate(AddDevice), device);
                }
                catch (ObjectDisposedException)
                {
                    // no need to log exception
                }
                return;
            }
            _View.AddDeviceToList(device);
        }

        #region Device Updating Functions

        /// <summary>
        /// Sets which reset, password reset and flash options are available for the device, then
        /// loads its network settings through the base UpdateFields. Null disables and clears every
        /// field and error text.
        /// </summary>
        void UpdateDeviceFields(ITelvarenSystemInformation device)
        {
            if (device != null)
            {
                _View.DhcpEnabled = true;
                _View.HostNameEnabled = true;

                /*
                 * For In-Sight sensors running 3.x firmware, reset is forced and
                 * password reset and flashing are not available.
                 */
                if (device.TypeInformation.BrowseName == "In-Sight" && (device.SoftwareVersion.StartsWith("3.")))
                {
                    // For devices with this browse name and firmware starting with "3.", a factory
                    // reset is forced on and cannot be cleared, and password reset and flashing
                    // are unavailable.
                    _View.ResetChecked = true;
                    _View.ResetEnabled = false;
                    _View.ResetPasswordEnabled = false;
                    _View.ResetPasswordChecked = false;
                    _View.FlashEnabled = false;
                }
                else
                {
                    // Reset and flash availability depend on whether the system manager can reach
                    // the matching service at this address without credentials.
                    TelvarenConnectionParameters cp = new TelvarenConnectionParameters(device.Address, null, string.Empty);
                    _View.ResetEnabled = _sysMgr.CanConnect(cp, typeof(ITelvarenSystemResetToDefaultService));
                    bool passwordResetSupported = false;
                    try
                    {
                        // Parsing a version string it does not recognise throws. The catch below
                        // leaves password reset disabled.
                        SolmetorHostVersion version = SolmetorHostVersion.Parse(device.SoftwareVersion);
                        if (_sysMgr.CanConnect(cp, typeof(ITelvarenSystemAdminPasswordResetService)) && version != null)
                        {
                            // Password reset is offered only when the service is reachable and the
                            // firmware compares at or above the fixed minimum version 4.8.0.1.110.
                            passwordResetSupported = version.CompareTo(new SolmetorHostVersion(4, 8, 0, 1, 110)) >= 0;
                        }
                    }
                    catch
                    {
                        // unknown version, password reset stays disabled
                    }
                    _View.ResetPasswordEnabled = passwordResetSupported;
                    _View.FlashEnabled = _sysMgr.CanConnect(cp, typeof(ITelvarenSystemIdentifyService));
                }

                // The cast is valid because IncludeDevice lets through only devices with
                // TelvarenEthernetSettings.
                UpdateFields((TelvarenEthernetSettings)device.ConnectionSettings);
            }
            else
            {
                // No selection: every input is disabled and every value and error message is
                // cleared, so nothing from the previous device remains.
                _View.DhcpEnabled = false;
                _View.HostNameEnabled = false;
                _View.IPAddressEnabled = false;
                _View.ResetEnabled = false;
                _View.ResetPasswordEnabled = false;
                _View.StaticIpFieldsEnabled = false;
                _View.FlashEnabled = false;

                _View.IPAddress = null;
                _View.HostName = string.Empty;
                _View.SubnetMask = null;
                _View.DefaultGateway = null;
                _View.DnsServer = null;
                _View.DomainName = string.Empty;

                _View.DnsServerErrorInfo = string.Empty;
                _View.DefaultGatewayErrorInfo = string.Empty;
                _View.HostNameErrorInfo = string.Empty;
                _View.IPAddressErrorInfo = string.Empty;
                _View.SubnetMaskErrorInfo = string.Empty;
                _View.DomainNameErrorInfo = string.Empty;
            }
        }

        /// <summary>
        /// Reloads the device fields only when the view's selection is a different object from the
        /// last one. The OK button state is recomputed on every call.
        /// </summary>
        internal void OnSelectedDeviceChanged()
        {
            ITelvarenSystemInformation newDevice = _View.SelectedDevice;

            if (newDevice != _SelectedDevice)
            {
                UpdateDeviceFields(newDevice);
            }
            OnAllControlDataValidChanged();
            // Stored after the update, so UpdateDeviceFields and OnAllControlDataValidChanged run
            // while _SelectedDevice still holds the previous selection.
            _SelectedDevice = newDevice;
        }
        #endregion

        /// <summary>
        /// Restarts discovery from scratch. Pending checkers are aborted, recorded devices and the
        /// view list are cleared, and the search flags and countdown are restored to their starting
        /// values before a new discovery pass begins.
        /// </summary>
        internal void OnRefreshList()
        {
            lock (_CheckingDevices)
            {
                foreach (AddSensorsDeviceChecker checker in _CheckingDevices)
                {
                    checker.Abort();
                }
                // The aborted checkers are not unsubscribed here. If one completes later,
                // checker_CheckCompleted removes it from an empty list and passes it to
                // CheckDevice again.
                _CheckingDevices.Clear();
            }
            lock (_DetectedDevices)
            {
                // Clearing both the dictionary and the view list under one lock keeps them in step
                // with CheckDevice.
                _DetectedDevices.Clear();
                _View.ClearDeviceList();

                _ListInitialized = false;
                _GotSensorListChanged = false;
                _DeviceAddedToDialog = false;
                _View.IndicateSearching = true;
                _timeout = START_TIMEOUT;
            }
            lock (_AdapterSubnetMasks)
            {
                // Adapter masks are read again after a refresh in case the host's network
                // configuration has changed.
                _AdapterSubnetMasks.Clear();
            }
            _detectionService.RefreshDetectedSystems();
        }

        /// <summary>
        /// Stores the choice and restarts discovery so the list is rebuilt.
        /// </summary>
        internal void OnShowAllSensors(bool showAll)
        {
            _ShowAllSensors = showAll;
            OnRefreshList();
        }

        /// <summary>
        /// Indicate if all sensors should be shown in the dialog
        /// </summary>
        internal bool ShowAllSensors
        {
            get
            {
                return _ShowAllSensors;
            }
        }

        #region Device Identification Functions
        /// <summary>
        /// Makes the selected sensor identify itself for up to 15 minutes. The identify service
        /// connection is kept and reused while the same device stays selected; choosing another
        /// device stops the old one and connects anew.
        /// </summary>
        internal void OnFlashSensor()
        {
            if (_flashDevice != _View.SelectedDevice || _flashService == null)
            {
                _flashDevice = _View.SelectedDevice;
                // Any earlier identify run and service are released before connecting to the newly
                // selected device.
                OnStopFlashing();
                if (_flashDevice != null)
                {
                    TelvarenConnectionParameters parameters = new TelvarenConnectionParameters(
                        _flashDevice.Address, _Username, _Password);

                    //We want to default to the real address of the sensor if we can do so -
                    //in case our current address is misconfigured.
                    parameters.Address = _flashDevice.TypeInformation.DisplayStringToAddress(_flashDevice.BrowseName);
                    // Unlike availability checks, this connection uses the stored user name and
                    // password.
                    _flashService = (ITelvarenSystemIdentifyService)_sysMgr.Connect(parameters, typeof(ITelvarenSystemIdentifyService));
                }
            }
            if (_flashService != null)
            {
                // Each call starts a new identify run lasting up to 15 minutes on the kept
                // service. OnStopFlashing aborts it.
                _flashMethod = _flashService.BeginIdentify(new TimeSpan(0, 15, 0));
                _flashMethod.Start();
            }
        }

        /// <summary>
        /// Aborts the identify run, then disposes the run and the service when they implement
        /// IDisposable. Both fields are nulled so OnFlashSensor reconnects next time.
        /// </summary>
        internal void OnStopFlashing()
        {
            if (_flashMethod != null)
            {
                _flashMethod.Abort();
                if (_flashMethod as IDisposable != null) { ((IDisposable)_flashMethod).Dispose(); }
                _flashMethod = null;
            }
            if (_flashService != null)
            {
                if (_flashService as IDisposable != null)
                {
                    ((IDisposable)_flashService).Dispose();
                }
                _flashService = null;
            }
        }
        #endregion

        #region Adding/Changing Device
        /// <summary>
        /// Builds new ethernet settings from the view, keeping the device's MAC id and local
        /// interface, and asks for confirmation. It then runs a factory reset followed by the
        /// settings change, a password reset only, or the settings change only, depending on the
        /// view's checkboxes.
        /// </summary>
        internal void OnAdd()
        {
            ITelvarenSystemInformation device = _View.SelectedDevice;
            if (device == null || _detectionService == null)
            {
                return;
            }
            TelvarenEthernetSettings old = (TelvarenEthernetSettings)device.ConnectionSettings;
            string address = (_View.IPAddress == null) ? "0.0.0.0" : _View.IPAddress.ToString();
            string subnetMask = (_View.SubnetMask == null) ? "0.0.0.0" : _View.SubnetMask.ToString();
            string gateway = (_View.DefaultGateway == null) ? "0.0.0.0" : _View.DefaultGateway.ToString();
            string dnsServer = (_View.DnsServer == null) ? "0.0.0.0" : _View.DnsServer.ToString();
            string domain = _View.DomainName;

            TelvarenEthernetSettings newsettings = new TelvarenEthernetSettings(
                _View.HostName,
                old.MacId,
                address,
                subnetMask,
                gateway,
                dnsServer,
                domain,
                _View.DhcpChecked,
                TelvarenEthernetDeviceScope.Local,
                old.LocalInterface);

            // When reset is checked, a warning must be confirmed. Otherwise the add prompt is
            // shown unless password reset is checked, so a password reset proceeds without any
            // prompt.
            if (mResetChecked)
            {
                if (SolmetorDialogResult.OK != _View.ShowMessageBox(
                        ExplorerResources.AddSensors_ResetToFactory,
                        SolmetorMessageBoxIcons.Warning, SolmetorMessageBoxButtons.OKCancel))
                {
                    return;
                }
            }
            else if (!mResetPasswordChecked && SolmetorDialogResult.OK != _View.ShowMessageBox(
                    ExplorerResources.AddSensors_AddPrompt,
                    SolmetorMessageBoxIcons.Error, SolmetorMessageBoxButtons.OKCancel))
            {
                return;
            }

            bool listNeedsRefresh = true;
            // The operation is chosen from the view's checkbox properties, while the prompts above
            // depend on the mirrored flags set by the checkbox handlers.
            if (_View.ResetChecked)
            {
                // The settings are changed only if the reset reported success. A failed reset also
                // skips the final refresh.
                listNeedsRefresh = RunReset(device);
                if (listNeedsRefresh)
                {
                    RunChangeEthernetSettings(device, newsettings);
                }
            }
            else if (_View.ResetPasswordChecked)
            {
                RunPasswordReset(device);
                // A password reset never triggers a discovery refresh here.
                listNeedsRefresh = false;
            }
            else
            {
                listNeedsRefresh = RunChangeEthernetSettings(device, newsettings);
            }
            if (listNeedsRefresh)
            {
                // A successful change also calls OnRefreshList inside RunChangeEthernetSettings,
                // so discovery can be restarted twice.
                _detectionService.RefreshDetectedSystems();
            }
        }

        /// <summary>
        /// Connects to the admin password reset service, adding the dashed MAC id to the URL when
        /// one is known, and runs the reset behind a modal progress dialog. Returns false when the
        /// service is unavailable or reports an error; the service is disposed either way.
        /// </summary>
        bool RunPasswordReset(ITelvarenSystemInformation device)
        {
            /*
             * At this time In-Sight 5100 and 7000 throw an exception if asked to do a password reset.
             */
            if (device.TypeInformation.BrowseName == "In-Sight")
            {
                // For this device type with firmware starting "3." or "2.", true is returned
                // without contacting the device.
                if (device.SoftwareVersion.StartsWith("3.") || device.SoftwareVersion.StartsWith("2."))
                {
                    return true;
                }
            }

            TelvarenEthernetSettings ethernetSettings = device.ConnectionSettings as TelvarenEthernetSettings;

            TelvarenUrl url = new TelvarenUrl(device.Address);
            // A MAC id of 0 means none is known, so the URL carries only the address.
            if (ethernetSettings != null && ethernetSettings.MacId != 0)
            {
                url.Parameters.Add("macid",
                    TelvarenNetworkHelper.MacIdLongToStringDashed(ethernetSettings.MacId));
            }

            TelvarenConnectionParameters connParms = new TelvarenConnectionParameters(
                url, _Username, _Password);
            ITelvarenSystemAdminPasswordResetService service =
                (ITelvarenSystemAdminPasswordResetService)_sysMgr.Connect(connParms, typeof(ITelvarenSystemAdminPasswordResetService));
            if (service == null)
            {
                _View.ShowMessageBox(string.Format(Resource.err_7731,
                    ExplorerResources.ErrorInitializingResetService),
                    SolmetorMessageBoxIcons.Error, SolmetorMessageBoxButtons.OK);
                return false;
            }

            try
            {
                // The progress dialog blocks until the async method finishes or the dialog closes.
                // Its result is then read from the progress thread.
                ITelvarenAsyncMethod method = service.BeginAdminPasswordReset();
                TelvarenProgressThread thread = new TelvarenProgressThread(method);
                using (ProgressDialog dlg = new ProgressDialog(thread))
                {
                    dlg.ShowDialog(_View.Control);
                    if (thread.Result.ErrorMessage != string.Empty)
                    {
                        _View.ShowMessageBox(thread.Result.ErrorMessage,
                            SolmetorMessageBoxIcons.Error, SolmetorMessageBoxButtons.OK);
                        return false;
                    }
                }
            }
            finally
            {
                if (service is IDisposable) { ((IDisposable)service).Dispose(); }
            }

            return true;
        }

        /// <summary>
        /// Same connection and progress-dialog pattern as RunPasswordReset, using the reset to
        /// default service. The URL also carries the current host name, and true means the caller
        /// may go on to change the settings.
        /// </summary>
        bool RunReset(ITelvarenSystemInformation device)
        {
            /*
             * For InSight/In-Sight 7000 series cameras, we're overriding whatever the user selected and doing an immediate reset
             */
            if (device.TypeInformation.BrowseName == "In-Sight")
            {
                // For these older firmware versions, true is returned without a separate reset.
                // RunChangeEthernetSettings then asks for the reset through its own URL.
                if (device.SoftwareVersion.StartsWith("3.") || device.SoftwareVersion.StartsWith("2."))
                {
                    return true;
                }
            }

            TelvarenEthernetSettings ethernetSettings = device.ConnectionSettings as TelvarenEthernetSettings;

            TelvarenUrl url = new TelvarenUrl(device.Address);
            if (ethernetSettings != null && ethernetSettings.MacId != 0)
            {
                url.Parameters.Add("macid",
                    TelvarenNetworkHelper.MacIdLongToStringDashed(ethernetSettings.MacId));
                url.Parameters.Add("hostname", ethernetSettings.HostName);
            }

            TelvarenConnectionParameters connParms = new TelvarenConnectionParameters(
                url, _Username, _Password);
            ITelvarenSystemResetToDefaultService service =
                (ITelvarenSystemResetToDefaultService)_sysMgr.Connect(connParms, typeof(ITelvarenSystemResetToDefaultService));
            if (service == null)
            {
                _View.ShowMessageBox(string.Format(Resource.err_7731,
                    "Error initializing reset service"),
                    SolmetorMessageBoxIcons.Error, SolmetorMessageBoxButtons.OK);
                return false;
            }

            try
            {
                ITelvarenAsyncMethod method = service.BeginResetToDefaults();
                TelvarenProgressThread thread = new TelvarenProgressThread(method);
                using (ProgressDialog dlg = new ProgressDialog(thread))
                {
                    // The dialog result is not examined; success depends only on the progress
                    // thread reporting an empty error message.
                    System.Windows.Forms.DialogResult res = dlg.ShowDialog(_View.Control);
                    if (thread.Result.ErrorMessage != string.Empty)
                    {
                        _View.ShowMessageBox(thread.Result.ErrorMessage,
                            SolmetorMessageBoxIcons.Error, SolmetorMessageBoxButtons.OK);
                        return false;
                    }
                }
            }
            finally
            {
                if (service is IDisposable) { ((IDisposable)service).Dispose(); }
            }

            return true;
        }

        /// <summary>
        /// Applies new ethernet settings to a device. A stored FENVAVEL record for a renamed host
        /// is moved first. Rejected credentials lead to a log on prompt and a retry with a fresh
        /// connection. Returns false on a service, authorisation or device error and true
        /// otherwise, including after an exception that was caught and shown.
        /// </summary>
        bool RunChangeEthernetSettings(ITelvarenSystemInformation device,
            TelvarenEthernetSettings deviceSettings)
        {
            // Starts from the plain address. The URL built below replaces it only when a reset
            // flag or a MAC id is added.
            TelvarenConnectionParameters parameters = new TelvarenConnectionParameters(
                device.Address, _Username, _Password);
            TelvarenEthernetSettings ethernetSettings = device.ConnectionSettings as TelvarenEthernetSettings;

            /*
             * For InSight/In-Sight 7000 series cameras, we don't need to check the FENVAVEL status
             */
            TelvarenUrl url = new TelvarenUrl(device.Address);
            if (device.TypeInformation.BrowseName == "In-Sight")
            {
                if (device.SoftwareVersion.StartsWith("3.") || device.SoftwareVersion.StartsWith("2."))
                {
                    // The reset flag makes these older devices restart as part of the settings
                    // change.
                    url.Parameters["reset"] = "true"; //we want to reset this camera as soon as we change the ethernet settings
                    parameters.URL = url;
                }
            }

            if (ethernetSettings != null && ethernetSettings.MacId != 0)
            {
                url.Parameters.Add("macid",
                    TelvarenNetworkHelper.MacIdLongToStringDashed(ethernetSettings.MacId));
                url.Parameters.Add("hostname", ethernetSettings.HostName);
                parameters.URL = url;
            }

            FenvavelHostNameChange fenvavelHostCheck = null;
            // The FENVAVEL handling below is needed only when the host name changes.
            if (ethernetSettings.HostName != deviceSettings.HostName)
            {
                /* Check to see if access information has been stored for the old host name.
                 * If it has, we'll change that prior to changing the sensor, otherwise
                 * the program will not know how to connect */
                ISolmetorDevice solmetorDevice = null;
                // Searches every device enumerator for a FENVAVEL-capable device whose name equals
                // the old host name. The first match wins.
                foreach (ISolmetorDeviceEnumerator enumerator in _Explorer.DeviceEnumerators)
                {
                    solmetorDevice = enumerator.GetSensorList()
                        .ToList().Find(delegate(ISolmetorDevice find)
                            {
                                return find.IsFenvavelSupported && find.Name == ethernetSettings.HostName;
                            });
                    if (solmetorDevice != null)
                    {
                        break;
                    }
                }
                // Stored access information is keyed by the old host name. The FENVAVEL record is moved
                // before the sensor is renamed, otherwise the program could not find the renamed
                // device.
                if (solmetorDevice != null && solmetorDevice.GetFenvavelStatus(false).ConfiguredForFenvavel)
                {
                    fenvavelHostCheck = new FenvavelHostNameChange(_View.ParentForm,
                        _Username, _Password, solmetorDevice);
                    // Declining or failing the authorisation abandons the whole change before the
                    // device is contacted.
                    if (!fenvavelHostCheck.AuthorizeChange(deviceSettings.HostName))
                    {
                        return false;
                    }
                }
            }

            // On the first credential failure the log on dialog opens straight away. From the
            // second failure on, the user is first asked whether to try again.
            bool first = true;
            bool askRetry;
            do
            {
                askRetry = false;

                // A new connection is made on each attempt so updated credentials in parameters
                // take effect.
                ITelvarenSystemChangeEthernetSettingsService service =
                    (ITelvarenSystemChangeEthernetSettingsService)_sysMgr.Connect(parameters, typeof(ITelvarenSystemChangeEthernetSettingsService));
                if (service == null)
                {
                    _View.ShowMessageBox(string.Format(Resource.err_7731,
                        "Error initializing change service"),
                        SolmetorMessageBoxIcons.Error, SolmetorMessageBoxButtons.OK);
                    return false;
                }

                try
                {
                    ITelvarenAsyncMethod method = service.BeginChange(deviceSettings);
                    TelvarenProgressThread thread = new TelvarenProgressThread(method);
                    using (ProgressDialog dlg = new ProgressDialog(thread))
                    {
                        dlg.ShowDialog(_View.Control);
                        // Rejected credentials are not reported as an error. Instead the user may
                        // log on again, and askRetry repeats the loop with the new user name and
                        // password.
                        if (thread.Result.Exception is TelvarenInvalidLogonException)
                        {
                            string errorMessage = string.Format("{0}{1}\n\n{2}",
                                string.Format(ExplorerResources.ExplorerFormLogonAccessMessage1,
                                    device.BrowseName),
                                thread.Result.ErrorMessage,
                                string.Format(ExplorerResources.ExplorerFormLogonAccessMessage3,
                                    device.BrowseName));
                            if (first || SolmetorDialogResult.Yes == _View.ShowMessageBox(errorMessage,
                                SolmetorMessageBoxIcons.Error, SolmetorMessageBoxButtons.YesNo))
                            {
                                AuthorizationUIController authorization =
                                    new AuthorizationUIController(AuthorizationUIType.Sensor);
                                authorization.FenvavelStatus(false, false);
                                authorization.RememberPasswordVisible = false;
                                authorization.LogOffButtonVisible = false;

                                if (authorization.ShowUI(_View.ParentForm) == AuthorizationUIResult.LogOn)
                                {
                                    // The new credentials are kept for later commands in this
                                    // dialog, including the restart command and further changes.
                                    _Username = authorization.UserName;
                                    _Password = authorization.Password;
                                    parameters.Username = _Username;
                                    parameters.Password = _Password;
                                    askRetry = true;
                                }
                            }
                        }
                        else if (thread.Result.ErrorMessage != string.Empty)
                        {
                            // Any other error is shown and ends the method. The FENVAVEL record is
                            // not committed.
                            _View.ShowMessageBox(thread.Result.ErrorMessage,
                                SolmetorMessageBoxIcons.Error, SolmetorMessageBoxButtons.OK);
                            return false;
                        }
                        else
                        {
                            if (fenvavelHostCheck != null)
                            {
                                // The FENVAVEL record is committed only after the device accepted the
                                // new settings.
                                fenvavelHostCheck.CompleteChange();
                            }
                            _View.ShowMessageBox(ExplorerResources.AddSensors_SetNetworkSuccess,
                                SolmetorMessageBoxIcons.Information, SolmetorMessageBoxButtons.OK);

                            // An exception here, such as SolmetorNetworkException when the MAC cannot
                            // be resolved, is caught below and shown. The method still returns
                            // true and the list refresh is skipped.
                            SendCogNamerRestartCommand(deviceSettings);

                            // The list is rebuilt after success so the device appears with its new
                            // settings.
                            OnRefreshList();
                        }
                    }
                }
                catch (Exception x)
                {
                    // Exceptions from the change or the restart command are shown without ending
                    // the loop. The method then returns true unless a retry was requested.
                    SolmetorMessageBox.Show(x.Message, ExplorerResources.ErrorMessageCaption,
                        SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Exclamation);
                }
                finally
                {
                    if (service is IDisposable)
                    {
                        ((IDisposable)service).Dispose();
                    }
                }
                // Cleared after the first pass, so later credential failures ask before showing
                // the log on dialog again.
                first = false;
            } while (askRetry);
            return true;
        }

        /// <summary>
        /// Finds the device by MAC address through the listener and sends it a restart command with
        /// the current credentials. Throws SolmetorNetworkException when the device cannot be
        /// resolved.
        /// </summary>
        void SendCogNamerRestartCommand(TelvarenEthernetSettings deviceSettings)
        {
            using (TelvarenCogNamerListener listener = new TelvarenCogNamerListener())
            {
                listener.DiscoverMisconfiguredDevices = true;
                // The MAC id is converted to the text form that PhysicalAddress.Parse accepts.
                PhysicalAddress address = PhysicalAddress.Parse(
                    TelvarenNetworkHelper.MacIdLongToString(deviceSettings.MacId));
                // The lookup is tried with false first and, only if that finds nothing, again with
                // true.
                TelvarenCogNamerDevice dev = TelvarenCogNamerListener.ResolveDevice(address, false);
                if (dev == null)
                {
                    dev = TelvarenCogNamerListener.ResolveDevice(address, true);
                    if (dev == null)
                    {
                        throw new SolmetorNetworkException();
                    }
                }
                listener.SendRestartCommand(dev, _Username, _Password);
            }
        }
        #endregion

        #region Reset Processing

        /// <summary>
        /// Only records the state. OnAdd reads it to decide between the reset warning and the add
        /// prompt.
        /// </summary>
        internal void OnResetCheckboxChanged(bool state)
        {
            this.mResetChecked = state;
        }

        internal void OnResetPasswordCheckboxChanged(bool state)
        {
            this.mResetPasswordChecked = state;

            // A password reset does not change network settings, so all address and name inputs
            // are disabled. Clearing the box reloads the fields from the current device.
            if (this.mResetPasswordChecked)
            {
                _View.IPAddressEnabled = false;

                _View.DhcpEnabled = false;
                _View.HostNameEnabled = false;
                _View.StaticIpFieldsEnabled = false;
            }
            else
            {
                //Should reset to the initial state.
                UpdateDeviceFields(_SelectedDevice);
            }
        }
        #endregion

        /// <summary>
        /// OK is enabled only with a selected device and all fields valid. It runs whenever the
        /// base controller's validity changes and on each selection change.
        /// </summary>
        protected override void OnAllControlDataValidChanged()
        {
            ITelvarenSystemInformation dev = _View.SelectedDevice;
            _View.OKEnabled = (dev != null && this.AllControlDataValid);
        }

        /// <summary>
        /// Rejects a host name that matches, ignoring case, the browse name of another recorded
        /// device. It sets the error, marks the name invalid and updates validity. Otherwise the
        /// base validation decides.
        /// </summary>
        public override void OnHostNameChanged(string hostName)
        {
            lock (_DetectedDevices)
            {
                foreach (AddSensorsDeviceChecker dev in _DetectedDevices.Values)
                {
                    // The selected device is skipped by DeviceID, so keeping a device's own
                    // current name is not an error.
                    if (dev.Device.BrowseName.Equals(hostName, StringComparison.InvariantCultureIgnoreCase)
                        && _View.SelectedDevice.DeviceID != dev.Device.DeviceID)
                    {
                        _View.HostNameErrorInfo = Explorer.Resources.Explorer.SensorNameAlreadyExistsError;
                        this.m_ValidHostName = false;
                        this.UpdateAllControlDataValid();
                        return;
                    }
                }
            }
            // Reached only when no conflict was found. The base handler then performs its own
            // checks.
            base.OnHostNameChanged(hostName);
        }

        /// <summary>
        /// Rejects a static IP address already used by another recorded device, comparing text
        /// forms. The check runs only while the address field is enabled and holds a value;
        /// otherwise the base validation alone applies.
        /// </summary>
        public override void OnStaticIPAddressChanged(IPAddress ipAddr)
        {
            if (_View.IPAddressEnabled && ipAddr != null)
            {
                lock (_DetectedDevices)
                {
                    foreach (AddSensorsDeviceChecker dev in _DetectedDevices.Values)
                    {
                        if (dev.DeviceSettings.IpAddress.Equals(ipAddr.ToString()) && _View.SelectedDevice.DeviceID != dev.Device.DeviceID)
                        {
                            _View.IPAddressErrorInfo = Explorer.Resources.Explorer.IPAddressAlreadyExistsError;
                            this.m_ValidIPAddress = false;
                            this.UpdateAllControlDataValid();
                            return;
                        }
                    }
                }
            }
            base.OnStaticIPAddressChanged(ipAddr);
        }

        /// <summary>
        /// Signature used to marshal AddDevice and RemoveDevice onto the view's thread with
        /// Control.Invoke.
        /// </summary>
        private delegate void EthernetDeviceDelegate(ITelvarenSystemInformation device);
    }
}
