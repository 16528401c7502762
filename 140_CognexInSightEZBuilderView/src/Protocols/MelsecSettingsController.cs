/*
 * Connects an MC-protocol settings view with a Melsec protocol object. Setting Protocol copies its
 * controller type, IP address, port, timeout and both addresses into a local settings object and
 * two device objects, then pushes them to the view. View edits come in through the On...Changed
 * methods, which validate the input and update the local copies. The On...Commit methods write
 * those copies back to the protocol, while device-type and port changes write to it at once.
 * LoadLists must rerun whenever the controller type changes, because the device table maps the
 * view's list indexes to device types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Display.Protocols;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Sensor;
using Cognex.InSight.Internal;

namespace Cognex.InSight.EZBuilderView.Protocols
{
    using EZBuilderView = Cognex.InSight.EZBuilderView.Resources.EZBuilderView;

    public class MelsecSettingsController : IMelsecSettingsController
    {
        /// <summary>
        /// Constructs the controller using the supplied view.
        /// </summary>
        /// <param name="view">The view to interface with.</param>
        public MelsecSettingsController(IMelsecSettingsView view)
        {
            // Field initializers have already run here, so mDeviceTable, mSettings and mDevice
            // exist before LoadLists uses them.
            mView = view;
            // Fills the device lists from the default controller type held by mSettings, so the
            // view has items before any protocol is assigned.
            LoadLists();
            mDirty = false;
        }

        /// <summary>
        /// Filter for hiding controller type choices in the settings editor.
        /// </summary>
        public Predicate<SolmetorMCProtocolScannerControllerType> ControllerTypeFilter { get; set; }

        /// <summary>
        /// Gets or sets the protocol associated with the settings being edited.
        /// </summary>
        public Melsec Protocol
        {
            get
            {
                return mProtocol;
            }

            set
            {
                // Reference comparison: assigning the same protocol again reloads nothing and
                // leaves the view and the dirty flag untouched.
                if (mProtocol != value)
                {
                    // Both devices restart at type X so that no device type chosen for a previous
                    // protocol carries over; their addresses are then set from the new protocol
                    // below.
                    mDevice[SOURCE].Type = SolmetorMelsecDeviceType.X;
                    mDevice[DESTINATION].Type = SolmetorMelsecDeviceType.X;

                    mProtocol = value;
                    var controllerType = mProtocol.ControllerType;

                    // With no filter the expression is !null ?? false, which is false, so the
                    // protocol's type is kept. A filter that rejects the type swaps in the first
                    // type it allows; First throws InvalidOperationException if the filter allows
                    // none.
                    if (!ControllerTypeFilter?.Invoke(controllerType) ?? false)
                    {
                        controllerType = SolmetorMelsecDevice.GetControllerTypes(null, ControllerTypeFilter).First();
                    }

                    mSettings.ControllerType = controllerType;
                    // Must follow the ControllerType assignment so the device table matches the
                    // new controller before UpdateView looks up indexes in it.
                    LoadLists();
                    mSettings.IpAddress = mProtocol.IpAddress;
                    mSettings.Port = mProtocol.Port;
                    mSettings.Timeout = mProtocol.Timeout;

                    // Each device's controller type is set before its FullAddress, so the address
                    // is applied against the right controller.
                    mDevice[SOURCE].ControllerType = controllerType;
                    mDevice[SOURCE].FullAddress = mProtocol.SourceAddress;

                    mDevice[DESTINATION].ControllerType = controllerType;
                    mDevice[DESTINATION].FullAddress = mProtocol.DestinationAddress;

                    UpdateView();

                    mDirty = false;
                }
            }
        }

        /// <summary>
        /// Gets or sets the InSight associated with the protocol settings.
        /// </summary>
        public SolmetorInSight InSight
        {
            get
            {
                return mInSight;
            }

            set
            {
                if (mInSight != null)
                {
                    // Detaches from the previous InSight so its events no longer reach this
                    // controller after it is replaced.
                    mInSight.StateChanged -= mInSight_StateChanged;
                    mInSight.ResultsChanged -= mInSight_ResultsChanged;
                }

                mInSight = value;

                if (mInSight != null)
                {
                    mInSight.StateChanged += mInSight_StateChanged;
                    mInSight.ResultsChanged += mInSight_ResultsChanged;

                    mDirty = false;
                }

                // Runs even when the value is null. With no InSight, every connection-dependent
                // flag is false, so the editable fields are disabled.
                UpdateEnables();
            }
        }

        private void mInSight_ResultsChanged(object sender, EventArgs e)
        {
            // Ignores results while live acquisition is running or no InSight is attached;
            // otherwise the read/write error text is refreshed from the protocol.
            if (InSight == null || InSight.LiveAcquisition)
            {
                return;
            }

            UpdateView();
        }

        private void mInSight_StateChanged(object sender, SolmetorStateChangedEventArgs e)
        {
            UpdateEnables();
        }

        /// <summary>
        /// Gets or sets the FormatOutputBuffer control associated with the protocol.
        /// </summary>
        public FormatOutputBufferControl OutputBufferControl
        {
            get
            {
                return mOutputBufferControl;
            }
            set
            {
                mOutputBufferControl = value;
            }
        }

        /// <summary>
        /// Informs the controller that the savable settings have been committed.
        /// </summary>
        public void OnCommit()
        {
            // If the destination address is set to Job Pass/Fail <Done Event>
            if (mDevice[DESTINATION].Format == SolmetorMelsecDataFormat.Bit
                && mProtocol.OutputBuffer.FormatBufferElements.Count == 1)
            {
                // Applies only when the destination is a bit device and the output buffer holds
                // exactly one element. If that element points at the job pass/fail inspections
                // location, the buffer is replaced by a one-element list with a variable element
                // that points at the inspection-completed location.
                if (mProtocol.OutputBuffer.FormatBufferElements[0].ArgumentString
                    == mProtocol.EasyBuilderSystem.JobPassFail.InspectionsLocation.ToString())
                {
                    // Don't use Job Pass/Fail <Done Event>.
                    mProtocol.OutputBuffer.FormatBufferElements =
                        new List<FormatBufferElement>(new FormatBufferElement[] {
                            new FormatBufferElement
                                (FormatInputOutputBufferDataType.Variable,
                                mProtocol.EasyBuilderSystem.JobPassFail.InspectionCompletedLocation.ToString(),
                                mProtocol.EasyBuilderSystem.Display.SheetContext )
                        });
                }
            }
        }

        #region For testing purposes only
        /// <summary>
        /// Gets the protocol exception for testing purposes.
        /// </summary>
        public Exception UT_Exception
        {
            get
            {
                return mException;
            }
        }
        #endregion

        /// <summary>
        /// True if the snippet has been modified without being committed.
        /// </summary>
        public bool Dirty
        {
            get
            {
                return mDirty;
            }
        }

        /// <summary>
        /// Updates all the settings of the view.
        /// </summary>
        private void UpdateView()
        {
            if (mSettings != null)
            {
                // The view shows the controller's local copies, not the protocol's values, so
                // uncommitted edits stay visible.
                mView.IPAddressString = mSettings.IpAddress;
                mView.Port = mSettings.Port;
                mView.Timeout = mSettings.Timeout;
            }
            if (mDeviceTable != null)
            {
                // IndexOf gives -1 when the device type is missing from the current table, for
                // example when it is still None.
                mView.SelectedSourceDevice = mDeviceTable.IndexOf(mDevice[SOURCE].Type);
                mView.SelectedDestinationDevice = mDeviceTable.IndexOf(mDevice[DESTINATION].Type);
            }
            if (mDevice != null)
            {
                mView.SourceAddress = mDevice[SOURCE].Address;
                mView.SourceAddressUnits = mDevice[SOURCE].GetUnitsString(mView.ControllerType);
                mView.DestinationAddress = mDevice[DESTINATION].Address;
                mView.DestinationAddressUnits = mDevice[DESTINATION].GetUnitsString(mView.ControllerType);
            }
            // Error text is read only from a live protocol; a disposed one leaves the previous
            // error text in place.
            if (mProtocol != null && !mProtocol.IsDisposed)
            {
                mView.SourceReadError = mProtocol.InputError;
                mView.DestinationWriteError = mProtocol.OutputError;
            }

            SolmetorHostVersion hostVersion = null;
            if (mInSight != null)
            {
                // With no InSight the host version stays null, and null is what gets passed when
                // the controller types are listed.
                hostVersion = mInSight.Sensor.Version;
            }
            mView.PopulateControllerTypes(SolmetorMelsecDevice.GetControllerTypes(hostVersion, ControllerTypeFilter));
            // The selection is set after the list is repopulated so that it refers to the new
            // items.
            mView.ControllerType = mSettings.ControllerType;
        }

        /// <summary>
        /// Updated the view settings that depend on the sensor puck status.
        /// </summary>
        private void UpdateEnables()
        {
            // "Not online" means the InSight is attached and its state is NotConnected; the
            // editing controls below are enabled only in that case.
            bool insightNotOnline = mInSight != null && mInSight.State == SolmetorInSightState.NotConnected;
            bool insightNotReachable = mInSight != null && mInSight.State == SolmetorInSightState.Offline;
            // ValidateIpAddress also writes the IP error text to the view, so this call refreshes
            // that message as a side effect.
            bool ipAddressValid = mInSight != null && ValidateIpAddress();
            // A device counts as valid only when its type is neither None nor numeric zero;
            // address fields stay disabled until a real device is chosen.
            bool validSourceDevice = mDevice[SOURCE].Type != SolmetorMelsecDeviceType.None &&
                (int)mDevice[SOURCE].Type != 0;
            bool validDestinationDevice = mDevice[DESTINATION].Type != SolmetorMelsecDeviceType.None &&
                (int)mDevice[DESTINATION].Type != 0;

            mView.ControllerTypeEnabled = insightNotOnline;
            mView.IPAddressEnabled = insightNotOnline;
            mView.PortEnabled = insightNotOnline;
            mView.TimeoutEnabled = insightNotOnline;

            mView.SourceAddressEnabled = insightNotOnline && validSourceDevice;
            mView.SourceDeviceEnabled = insightNotOnline;
            // Error labels depend on the device and the IP address but not on the connection
            // state, so they remain visible while connected.
            mView.SourceReadErrorVisible = validSourceDevice && ipAddressValid;

            mView.DestinationAddressEnabled = insightNotOnline && validDestinationDevice;
            mView.DestinationDeviceEnabled = insightNotOnline;
            mView.DestinationWriteErrorVisible = validDestinationDevice && ipAddressValid;
        }

        /// <summary>
        /// Update the view when the Controller Type is changed.
        /// </summary>
        public void OnControllerTypeChanged()
        {
            // Only the local settings change here; the protocol's controller type is updated later
            // by OnControllerTypeCommit.
            mSettings.ControllerType = mView.ControllerType;
            // Rebuilds the device table and lists for the new controller before the loop below
            // checks each device against it.
            LoadLists();
            mDevice[DESTINATION].ControllerType = mView.ControllerType;
            mDevice[SOURCE].ControllerType = mView.ControllerType;
            bool devicesReset = false;
            // If the device is not supported by this controller then reset it
            for (int i = 0; i < 2; i++)
            {
                // The loop visits index 0 and 1, the SOURCE and DESTINATION slots. A type with
                // numeric value zero is skipped, and an unsupported type is reset to X.
                if ((int)mDevice[i].Type != 0
                    && !SolmetorMelsecDevice.IsSupportedDevice(mDevice[i].ControllerType, mDevice[i].Type))
                {
                    mDevice[i].Type = SolmetorMelsecDeviceType.X;
                    devicesReset = true;
                }
            }
            if (devicesReset)
            {
                // A single warning is shown, even when both devices were reset.
                mView.ShowMessageBox(EZBuilderView.MCDeviceResetWarning, EZBuilderView.Warning,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            UpdateView();
        }


        /// <summary>
        /// Update the protocol with the controller type.
        /// </summary>
        public void OnControllerTypeCommit()
        {
            Protocol.ControllerType = mSettings.ControllerType;
        }

        /// <summary>
        /// Notify the control that the IP address has changed.
        /// </summary>
        public void OnIPAddressChanged()
        {
            // The validation result is ignored: UpdateIpAddress stores the address even when it is
            // invalid, and only the error text reflects the check.
            ValidateIpAddress();
            UpdateIpAddress();
        }

        public void OnIPAddressLeave()
        {
            // The IP address reaches the protocol only when focus leaves the field, not on each
            // change.
            mProtocol.IpAddress = mSettings.IpAddress;
            UpdateView();
            UpdateEnables();
        }

        /// <summary>
        /// Validate the current ip address.
        /// </summary>
        private bool ValidateIpAddress()
        {
            IPAddress ipAddress = mView.IPAddress;
            if (ipAddress == null)
            {
                // A null address from the view means nothing parseable was entered, so the
                // missing-address message is shown instead of running the host check.
                mView.IPAddressErrorInfo = EZBuilderView.MissingIpAddress;
                return false;
            }
            string errorMessage = null;
            // The host check supplies the error message; on success the error text is cleared.
            if (SolmetorHost.IsValidHostIPAddress(ipAddress, null, out errorMessage))
            {
                mView.IPAddressErrorInfo = string.Empty;
                return true;
            }
            else
            {
                mView.IPAddressErrorInfo = errorMessage;
                return false;
            }
        }

        private void UpdateIpAddress()
        {
            IPAddress ipAddress = mView.IPAddress;
            if (ipAddress != null)
            {
                mSettings.IpAddress = ipAddress.ToString();
            }
            else
            {
                // A missing view address is stored as an empty string so that the settings never
                // hold null.
                mSettings.IpAddress = string.Empty;
            }
        }

        public void OnPortKeyPress(KeyPressEventArgs e)
        {
            // allowHex is false, so only digits and backspace reach the port field.
            CheckAddressKey(e, false);
        }

        public void OnPortChanged()
        {
            try
            {
                mView.PortErrorInfo = string.Empty;
                int port = mView.Port;
                // Valid ports are 1 to 65535. For example, 0 or 70000 shows the range error and
                // leaves mSettings.Port unchanged, while 502 is stored and written to the protocol
                // at once.
                if (port < 1 || port > 65535)
                {
                    mView.PortErrorInfo = EZBuilderView.InvalidPort_ValidRange;
                }
                else
                {
                    mSettings.Port = port;
                    OnPortCommit();
                }
            }
            catch (Exception)
            {
                mView.PortErrorInfo = EZBuilderView.InvalidPort_ValidRange;
            }
        }

        public void OnPortCommit()
        {
            Protocol.Port = mSettings.Port;
        }

        public void OnTimeoutChanged()
        {
            // Can't fail, no validation.
            mSettings.Timeout = mView.Timeout;
        }

        public void OnTimeoutCommit()
        {
            Protocol.Timeout = mSettings.Timeout;
        }

        public void OnSourceDeviceChanged()
        {
            // The view index is mapped through mDeviceTable; an index outside the table, such as
            // -1, makes the indexer throw ArgumentOutOfRangeException.
            mDevice[SOURCE].Type = mDeviceTable[mView.SelectedSourceDevice];

            mView.SourceAddressErrorInfo = !mDevice[SOURCE].ValidAddress
                ? mDevice[SOURCE].AddressError
                : string.Empty;
            // A device-type change is written to the protocol at once, unlike address edits, which
            // wait for OnSourceAddressCommit.
            Protocol.SourceAddress = mDevice[SOURCE].FullAddress;
            // The address field's enabled state depends on the device type, so the enables are
            // recomputed.
            UpdateEnables();
        }

        public void OnSourceAddressKeyPress(KeyPressEventArgs e)
        {
            // Hex digits are accepted only when the current source device uses hex address units.
            CheckAddressKey(e,
                mDevice[SOURCE].Units == SolmetorMelsecAddressUnits.Hex);
        }

        public void OnSourceAddressChanged()
        {
            // Only the local device is updated here; the view shows the address error from the
            // device's own validity check.
            mDevice[SOURCE].Address = mView.SourceAddress;
            mView.SourceAddressErrorInfo = !mDevice[SOURCE].ValidAddress
                ? mDevice[SOURCE].AddressError
                : string.Empty;
        }

        public void OnSourceAddressCommit()
        {
            Protocol.SourceAddress = mDevice[SOURCE].FullAddress;
        }

        public void OnDestinationDeviceChanged()
        {
            // Same index mapping as the source device; an index outside the table throws.
            mDevice[DESTINATION].Type = mDeviceTable[mView.SelectedDestinationDevice];
            mView.DestinationAddressErrorInfo = !mDevice[DESTINATION].ValidAddress
                ? mDevice[DESTINATION].AddressError
                : string.Empty;
            // Written to the protocol at once, like the source device type.
            Protocol.DestinationAddress = mDevice[DESTINATION].FullAddress;
            UpdateEnables();
        }

        public void OnDestinationAddressChanged()
        {
            mDevice[DESTINATION].Address = mView.DestinationAddress;
            mView.DestinationAddressErrorInfo = !mDevice[DESTINATION].ValidAddress ? mDevice[DESTINATION].AddressError : string.Empty;
        }

        public void OnDestinationAddressCommit()
        {
            Protocol.DestinationAddress = mDevice[DESTINATION].FullAddress;
        }

        public void OnDestinationAddressKeyPress(KeyPressEventArgs e)
        {
            CheckAddressKey(e,
                mDevice[DESTINATION].Units == SolmetorMelsecAddressUnits.Hex);
        }

        /// <summary>
        /// Both view lists are built from one table, so a given index means the same device type in
        /// each list.
        /// </summary>
        private void LoadLists()
        {
            LoadDeviceTable();
            mView.SourceDeviceItems = CreateDeviceList();
            mView.DestinationDeviceItems = CreateDeviceList();
        }

        private void LoadDeviceTable()
        {
            // The table is filtered from mDeviceTypeList in order, so its indexes follow the order
            // in which the view lists its items.
            mDeviceTable.Clear();
            for (int i = 0; i < mDeviceTypeList.Length; i++)
            {
                if (SolmetorMelsecDevice.IsSupportedDevice(mSettings.ControllerType, mDeviceTypeList[i]))
                {
                    mDeviceTable.Add(mDeviceTypeList[i]);
                }
            }
        }

        private string[] CreateDeviceList()
        {
            if (mDeviceTable.Count > 0)
            {
                string[] deviceNames = new string[mDeviceTable.Count];
                // One scratch device is reused: each type is assigned to it to read that type's
                // code and name.
                SolmetorMelsecDevice device = new SolmetorMelsecDevice();
                int i = 0;
                foreach (SolmetorMelsecDeviceType type in mDeviceTable)
                {
                    device.Type = type;
                    if (device.Code.Length > 0)
                    {
                        // A device with a code is shown as "code - name"; a device with an empty
                        // code shows only its name.
                        deviceNames[i++] = string.Format("{0} - {1}", device.Code, device.Name);
                    }
                    else
                    {
                        deviceNames[i++] = string.Format("{0}", device.Name);
                    }
                }
                return deviceNames;
            }
            else
            {
                // An empty table gives empty lists rather than null.
                return new string[0];
            }
        }

        private void CheckAddressKey(KeyPressEventArgs e, bool allowHex)
        {
            // Only allow numeric chars.
            if (!char.IsDigit(e.KeyChar))
            {
                // Or if allowed hex
                if (!((('A' <= e.KeyChar) && (e.KeyChar <= 'F')) && allowHex)
                    && !((('a' <= e.KeyChar) && (e.KeyChar <= 'f')) && allowHex)
                    && (e.KeyChar != '\b'))
                {
                    // Marking the key handled stops the text box from inserting the character.
                    e.Handled = true;
                }
            }
        }

        private void CheckDeviceTypeKey(KeyPressEventArgs e)
        {
            // Only allow A to Z
            if ((e.KeyChar < 'A') || (e.KeyChar > 'Z'))
            {
                // Letters in either case and backspace pass; any other key is marked handled and
                // dropped.
                if ((e.KeyChar < 'a') || (e.KeyChar > 'z'))
                {
                    if (e.KeyChar != '\b')
                    {
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Protocol type.
        /// </summary>
        private Melsec mProtocol;

        /// <summary>
        /// Current exception.
        /// </summary>
        private Exception mException;

        /// <summary>
        /// Source element selector.
        /// </summary>
        private const int SOURCE = 0;

        /// <summary>
        /// Destination element selector.
        /// </summary>
        private const int DESTINATION = 1;

        /// <summary>
        /// Device code look up table.
        /// </summary>
        private readonly List<SolmetorMelsecDeviceType> mDeviceTable = new List<SolmetorMelsecDeviceType>();

        /// <summary>
        /// Contains the settings of the protocol.
        /// </summary>
        private readonly MelsecSettings mSettings = new MelsecSettings();

        /// <summary>
        /// The device objects to use for source and destination strings.
        /// </summary>
        private readonly SolmetorMelsecDevice[] mDevice = new SolmetorMelsecDevice[]
        {
            new SolmetorMelsecDevice(SolmetorMelsecDeviceType.None),
            new SolmetorMelsecDevice(SolmetorMelsecDeviceType.None)
        };

        /// <summary>
        /// List of device types in the order they are shown in the view.
        /// </summary>
        private readonly SolmetorMelsecDeviceType[] mDeviceTypeList = new SolmetorMelsecDeviceType[]
        {
            SolmetorMelsecDeviceType.X,
            SolmetorMelsecDeviceType.Y,
            SolmetorMelsecDeviceType.M,
            SolmetorMelsecDeviceType.L,
            SolmetorMelsecDeviceType.F,
            SolmetorMelsecDeviceType.V,
            SolmetorMelsecDeviceType.B,
            SolmetorMelsecDeviceType.D,
            SolmetorMelsecDeviceType.W,
            SolmetorMelsecDeviceType.TS,
            SolmetorMelsecDeviceType.TC,
            SolmetorMelsecDeviceType.TN,
            SolmetorMelsecDeviceType.CS,
            SolmetorMelsecDeviceType.CC,
            SolmetorMelsecDeviceType.CN
        };

        /// <summary>
        /// Reference to the view interface.
        /// </summary>
        private readonly IMelsecSettingsView mView;

        /// <summary>
        /// The InSight whose StateChanged and ResultsChanged events this controller subscribes to;
        /// the InSight setter swaps the subscriptions.
        /// </summary>
        private SolmetorInSight mInSight;

        /// <summary>
        /// Stored and returned by OutputBufferControl; no other code here reads it.
        /// </summary>
        private FormatOutputBufferControl mOutputBufferControl;

        /// <summary>
        /// Reset to false on construction, when a new protocol is assigned and when a non-null
        /// InSight is attached; the Dirty property reports it.
        /// </summary>
        private bool mDirty;
    }
}
