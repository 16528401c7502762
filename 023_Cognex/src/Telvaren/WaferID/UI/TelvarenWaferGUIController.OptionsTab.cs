/*
 * Builds the Options tab of the wafer ID controller from a connected sensor's settings and reacts
 * when the sensor connects or drops. OptionsTab runs three steps in order: SetupOptionsControls
 * fills lists, ranges and control-to-cell serializer objects; CopyOptionsSettingsToGui runs each
 * SensorToGui* method to load one sensor value into its control; then SensorToGuiStartupInfo runs.
 * Each loader detaches the control's change handler, writes the control and reattaches it, so
 * loading never writes back to the sensor, while user edits fire handlers that write through
 * _connection. InSight_StateChanged uses the shared lastSensorState field to detect connect and
 * disconnect transitions, rebuilding tabs or starting a background reconnect thread.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

using Cognex.Telvaren;
using Cognex.Telvaren.InSight;
using Cognex.Telvaren.WaferID.Controls;
using Cognex.Telvaren.WaferID.UI;
using Cognex.InSight;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.WaferID.WaferIDControl.Communication;
using Cognex.InSight.WaferID.WaferIDControl.UI;
using Cognex.InSight.WaferID.WaferIDControl.Utility;
using Cognex.InSight.WaferID.WaferIDControl.Resources;
namespace Cognex.Telvaren.WaferID.UI
{
    using EnumValues = Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues;
    using ValueRanges = Cognex.InSight.WaferID.WaferIDControl.UI.ValueRanges;
    using Strings = Cognex.InSight.WaferID.WaferIDControl.Resources.Strings;
    public partial class TelvarenWaferGUIController : IDisposable
    {
        /// <summary>
        /// Detects transitions by comparing lastSensorState with the sensor's current state.
        /// Disconnected to any other state rebuilds the tabs, and any other state to Disconnected
        /// tears them down and starts a restore thread. lastSensorState is refreshed at the end of
        /// every pass on the UI thread, so each transition is handled once, not on every repeated
        /// notification.
        /// </summary>
        private void InSight_StateChanged(object sender, SolmetorStateChangedEventArgs e)
        {
            // Windows Forms controls may only be touched from the thread that created them, so a
            // notification raised on another thread is re-dispatched synchronously through Invoke.
            if (_control.InvokeRequired)
            {
                _control.Invoke(new EventHandler(_connection_StateChanged), new object[] { sender, e });
            }
            else
            {
                if (_connection != null)
                {
                    // Reconnect transition: the last recorded state was Disconnected and the
                    // sensor now exists and reports a connected state.
                    if (lastSensorState == SolmetorInSightState.Disconnected && _connection.InSight != null && _connection.InSight.State != SolmetorInSightState.Disconnected)
                    {
                        // The tabs are removed before AddTabs runs, so the tab set is rebuilt from
                        // scratch rather than added a second time.
                        this.RemoveTabs();
                        this.AddTabs();
                        // The title bar is updated only when a callback has been supplied and a
                        // sensor name was captured during an earlier disconnect.
                        if (setTitleBar != null && !string.IsNullOrEmpty(sensorName))
                        {
                            setTitleBar(_control.GetFormatedTitleBarString(sensorName, -111));
                        }
                        // Enabled states are recomputed only after the tabs exist again, so the
                        // new controls are covered.
                        this.SetAllGuiItems_EnabledState();
                    }

                    // Disconnect transition; requiring lastSensorState to be something other than
                    // Disconnected stops repeated Disconnected notifications from rerunning this
                    // block.
                    if (_connection.InSight != null && _connection.InSight.State == SolmetorInSightState.Disconnected && lastSensorState != SolmetorInSightState.Disconnected)
                    {
                        RemoveTabs();

                        _control.ConnectButton.Enabled = true;
                        _control.DisconnectButton.Enabled = false;
                        // Nothing below runs while Reconnecting is true, so a notification that
                        // arrives during a reconnect does not start yet another restore thread.
                        if (!this.Reconnecting && _connection.InSight != null && _connection.InSight.State == SolmetorInSightState.Disconnected)
                        {
                            // lastSensorState is recorded as Disconnected before
                            // control_Disconnect_Clicked runs. A nested state notification raised
                            // during that call then fails the transition test above and does not
                            // re-enter this block.
                            lastSensorState = _connection.InSight.State;
                            // Host name and credentials are captured before the disconnect.
                            // sensorName then feeds the title bar and host name box here, and the
                            // title bar again when the sensor reconnects.
                            sensorName = _connection.SensorInfo.HostName;
                            sensorUser = _connection.InSight.Username;
                            sensorPass = _connection.InSight.Password;

                            this.control_Disconnect_Clicked(sender, null);
                            // The Disconnect button is enabled again after the disconnect handler
                            // has run, overriding the disabled state set just before.
                            _control.DisconnectButton.Enabled = true;
                            if (setTitleBar != null)
                            {
                                setTitleBar(_control.GetFormatedTitleBarString(sensorName + " - " + Strings.StatusBarConnectionStateDisconnected(), -111));
                            }
                            _control.HostNameTextBox1.Text = sensorName;
                            UpdateNetworkTreeView(1); //disconnect

                            // A restore thread from an earlier disconnect is aborted before a new
                            // one is created, so two restore attempts are not left running side by
                            // side.
                            if (restoreThread != null)
                            {
                                restoreThread.Abort();
                            }
                            restoreThread = new Thread(new ThreadStart(AttemptToRestoreConnection));
                            // As a background thread it does not keep the process alive when the
                            // application exits.
                            restoreThread.IsBackground = true;
                            // Both culture properties of the new thread receive the calling
                            // thread's CurrentCulture, so text the thread formats matches the UI
                            // thread's culture.
                            restoreThread.CurrentCulture = restoreThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
                            restoreThread.Start();
                        }
                        // Called with null sender and arguments to refresh what depends on the
                        // selected tab after tabs were removed; that handler has to accept nulls.
                        this.tabControl1_SelectedIndexChanged(null, null);
                    }
                    // Recorded on every pass, so the next notification is compared against the
                    // state seen now.
                    if (_connection != null)
                    {
                        lastSensorState = _connection.InSight.State;
                    }
                }
            }
        }

        /// <summary>
        /// The order matters: lists and numeric ranges must exist before sensor values are copied
        /// in, because the loaders select items by index and check values against Minimum and
        /// Maximum.
        /// </summary>
        public void OptionsTab()
        {
            SetupOptionsControls();
            CopyOptionsSettingsToGui();
            SensorToGuiStartupInfo();
        }

        /// <summary>
        /// Each control follows one pattern: detach its handler, set items, range or default, and
        /// reattach. Filling a control then never pushes a default to the sensor. Removing with a
        /// freshly created delegate works because delegates compare equal by target and method, and
        /// detaching before attaching keeps repeated calls from subscribing twice.
        /// </summary>
        private void SetupOptionsControls()
        {
            // Properties Tab - General Group
            _control.TimeoutNumericUpDown.ValueChanged -= new EventHandler(TimeoutNumericUpDown_ValueChanged);
            // Minimum and Maximum are set before Value, because NumericUpDown throws
            // ArgumentOutOfRangeException for a Value outside its current range.
            _control.TimeoutNumericUpDown.Minimum = ValueRanges.WaferTimeout.MinValue;
            _control.TimeoutNumericUpDown.Maximum = ValueRanges.WaferTimeout.MaxValue;
            _control.TimeoutNumericUpDown.Value = ValueRanges.WaferTimeout.DefaultValue;
            _control.TimeoutNumericUpDown.ValueChanged += new EventHandler(TimeoutNumericUpDown_ValueChanged);

            _control.OrderComboBox.SelectedIndexChanged -= new EventHandler(OrderComboBox_SelectedIndexChanged);
            _control.OrderComboBox.Items.Clear();
            // The list holds two entries, or three when TestFeature423 returns true;
            // OrderComboBox_SelectedIndexChanged maps the chosen entry back through
            // EnumValues.WaferOrder.Items.
            _control.OrderComboBox.Items.Add(EnumValues.WaferOrder.LastBest.HumanReadableName);
            _control.OrderComboBox.Items.Add(EnumValues.WaferOrder.InOrder.HumanReadableName);
            if (_connection.TestFeature423())
            {
                _control.OrderComboBox.Items.Add(EnumValues.WaferOrder.All.HumanReadableName);
            }
            _control.OrderComboBox.SelectedIndexChanged += new EventHandler(OrderComboBox_SelectedIndexChanged);

            _control.RegionToleranceComboBox.SelectedIndexChanged -= new EventHandler(RegionTolerance_Changed);
            _control.RegionToleranceComboBox.Items.Clear();
            // When TestFeature424 is false this list stays empty; UpdateRegionTolernaceEnabled
            // then clears and disables it.
            if (_connection.TestFeature424())
            {
                _control.RegionToleranceComboBox.Items.Add(EnumValues.RegionTolerance.Low.HumanReadableName);
                _control.RegionToleranceComboBox.Items.Add(EnumValues.RegionTolerance.Medium.HumanReadableName);
                _control.RegionToleranceComboBox.Items.Add(EnumValues.RegionTolerance.High.HumanReadableName);
            }
            _control.RegionToleranceComboBox.SelectedIndexChanged += new EventHandler(RegionTolerance_Changed);

            _control.CompatibilityModeComboBox.SelectedIndexChanged -= new EventHandler(CompatibilityMode_Changed);
            _control.CompatibilityModeComboBox.Items.Clear();
            _control.CompatibilityModeComboBox.Items.Add(EnumValues.CompatibilityMode.None.HumanReadableName);
            // Compatibility mode always offers None and adds the second mode only when
            // TestFeature424 returns true.
            if (_connection.TestFeature424())
            {
                _control.CompatibilityModeComboBox.Items.Add(EnumValues.CompatibilityMode.One.HumanReadableName);
            }
            _control.CompatibilityModeComboBox.SelectedIndexChanged += new EventHandler(CompatibilityMode_Changed);

            _control.AutoScoreComboBox.SelectedIndexChanged -= new EventHandler(AutoScoreComboBox_SelectedIndexChanged);
            _control.AutoScoreComboBox.Items.Clear();
            // Two or three entries, depending on TestFeature421. Index 0 is selected while the
            // handler is detached, so the combo starts on the first entry without writing anything
            // to the sensor.
            _control.AutoScoreComboBox.Items.Add(LocalStrings.AutoScoreStandard);
            _control.AutoScoreComboBox.Items.Add(LocalStrings.AutoScore100Include);
            if (_connection.TestFeature421())
            {
                _control.AutoScoreComboBox.Items.Add(LocalStrings.AutoScore100Exclude);
            }
            _control.AutoScoreComboBox.SelectedIndex = 0;
            _control.AutoScoreComboBox.Refresh();
            _control.AutoScoreComboBox.SelectedIndexChanged += new EventHandler(AutoScoreComboBox_SelectedIndexChanged);

            // No items to fill here; the detach-then-attach pair only keeps repeated calls from
            // subscribing the handler twice.
            _control.AllowRotatedAndArcCheckBox.CheckStateChanged -= new EventHandler(AllowRotatedAndArcCheckBox_CheckedChanged);
            _control.AllowRotatedAndArcCheckBox.CheckStateChanged += new EventHandler(AllowRotatedAndArcCheckBox_CheckedChanged);

            // Communication Tab - Trigger and Output Destination Radio Groups
            _control.TriggerComboBox.SelectedIndexChanged -= new EventHandler(TriggerComboBox_SelectedIndexChanged);
            _control.TriggerComboBox.Items.Clear();
            // The trigger and output destination handlers pass the combo's SelectedIndex straight
            // to SetListBoxIndex, so the order of these entries must match the order of the
            // sensor's own list.
            _control.TriggerComboBox.Items.Add(LocalStrings.Camera);
            _control.TriggerComboBox.Items.Add(LocalStrings.Network);
            _control.TriggerComboBox.Items.Add(LocalStrings.Serial);
            _control.TriggerComboBox.SelectedIndexChanged += new EventHandler(TriggerComboBox_SelectedIndexChanged);

            _control.OutputDestinationComboBox.SelectedIndexChanged -= new EventHandler(OutputDestinationComboBox_SelectedIndexChanged);
            _control.OutputDestinationComboBox.Items.Clear();
            _control.OutputDestinationComboBox.Items.Add(LocalStrings.Network);
            _control.OutputDestinationComboBox.Items.Add(LocalStrings.Serial);
            _control.OutputDestinationComboBox.SelectedIndexChanged += new EventHandler(OutputDestinationComboBox_SelectedIndexChanged);

            // Communication Tab - Port Setting
            _control.PortNumericUpDown.ValueChanged -= new EventHandler(PortNumericUpDown_ValueChanged);
            _control.PortNumericUpDown.Minimum = ValueRanges.OutputPort.MinValue;
            _control.PortNumericUpDown.Maximum = ValueRanges.OutputPort.MaxValue;
            _control.PortNumericUpDown.Value = ValueRanges.OutputPort.DefaultValue;
            _control.PortNumericUpDown.ValueChanged += new EventHandler(PortNumericUpDown_ValueChanged);

            // Communication Tab - Serial Mode Port Settings
            _control.BaudComboBox.SelectedIndexChanged -= new EventHandler(BaudComboBox_SelectedIndexChanged);
            _control.BaudComboBox.Items.Clear();
            // Baud rates are plain text entries in ascending order, from 1200 up to 115200.
            _control.BaudComboBox.Items.Add("1200");
            _control.BaudComboBox.Items.Add("2400");
            _control.BaudComboBox.Items.Add("4800");
            _control.BaudComboBox.Items.Add("9600");
            _control.BaudComboBox.Items.Add("19200");
            _control.BaudComboBox.Items.Add("38400");
            _control.BaudComboBox.Items.Add("57600");
            _control.BaudComboBox.Items.Add("115200");
            _control.BaudComboBox.SelectedIndexChanged += new EventHandler(BaudComboBox_SelectedIndexChanged);

            _control.DataBitsComboBox.SelectedIndexChanged -= new EventHandler(DataBitsComboBox_SelectedIndexChanged);
            _control.DataBitsComboBox.Items.Clear();
            _control.DataBitsComboBox.Items.Add("7");
            _control.DataBitsComboBox.Items.Add("8");
            _control.DataBitsComboBox.SelectedIndexChanged += new EventHandler(DataBitsComboBox_SelectedIndexChanged);

            _control.ParityComboBox.SelectedIndexChanged -= new EventHandler(ParityComboBox_SelectedIndexChanged);
            _control.ParityComboBox.Items.Clear();
            _control.ParityComboBox.Items.Add(LocalStrings.None);
            _control.ParityComboBox.Items.Add(LocalStrings.ParityOdd);
            _control.ParityComboBox.Items.Add(LocalStrings.ParityEven);
            _control.ParityComboBox.SelectedIndexChanged += new EventHandler(ParityComboBox_SelectedIndexChanged);

            _control.StopBitsComboBox.SelectedIndexChanged -= new EventHandler(StopBitsComboBox_SelectedIndexChanged);
            _control.StopBitsComboBox.Items.Clear();
            _control.StopBitsComboBox.Items.Add("1");
            _control.StopBitsComboBox.Items.Add("2");
            _control.StopBitsComboBox.SelectedIndexChanged += new EventHandler(StopBitsComboBox_SelectedIndexChanged);

            _control.FlowControlComboBox.SelectedIndexChanged -= new EventHandler(FlowControlComboBox_SelectedIndexChanged);
            _control.FlowControlComboBox.Items.Clear();
            _control.FlowControlComboBox.Items.Add(LocalStrings.None);
            _control.FlowControlComboBox.Items.Add(LocalStrings.HandshakeHardware);
            _control.FlowControlComboBox.Items.Add(LocalStrings.HandshakeXonXoff);
            _control.FlowControlComboBox.SelectedIndexChanged += new EventHandler(FlowControlComboBox_SelectedIndexChanged);

            _control.DataModeComboBox.SelectedIndexChanged -= new EventHandler(DataModeComboBox_SelectedIndexChanged);
            _control.DataModeComboBox.Items.Clear();
            _control.DataModeComboBox.Items.Add(LocalStrings.ModeText);
            _control.DataModeComboBox.Items.Add(LocalStrings.ModeNative);
            _control.DataModeComboBox.Items.Add(LocalStrings.ModeUnused);
            _control.DataModeComboBox.SelectedIndexChanged += new EventHandler(DataModeComboBox_SelectedIndexChanged);

            // Communication Tab - Output String Group
            if (SerializedOutputStringCheckBox != null)
                SerializedOutputStringCheckBox.Dispose();
            // The four output checkboxes (string, score, passed, time) each map to their own
            // CellLocations entry.
            SerializedOutputStringCheckBox = new CheckBoxSerializer(_connection, _control.OutputStringCheckBox, CellLocations.OutputString);
            if (SerializedOutputScoreCheckBox != null)
                SerializedOutputScoreCheckBox.Dispose();
            SerializedOutputScoreCheckBox = new CheckBoxSerializer(_connection, _control.OutputScoreCheckBox, CellLocations.OutputScore);
            if (SerializedOutputPassedCheckBox != null)
                SerializedOutputPassedCheckBox.Dispose();
            SerializedOutputPassedCheckBox = new CheckBoxSerializer(_connection, _control.OutputPassedCheckBox, CellLocations.OutputPassed);
            if (SerializedOutputTimeCheckBox != null)
                SerializedOutputTimeCheckBox.Dispose();
            SerializedOutputTimeCheckBox = new CheckBoxSerializer(_connection, _control.OutputTimeCheckBox, CellLocations.OutputTime);

            // Communication Tab - Log Group
            if (SerializedHostNameTextBox2 != null)
                SerializedHostNameTextBox2.Dispose();
            // The log host, user, file and password boxes and the log checkboxes are bound the
            // same way, one serializer per control and cell.
            SerializedHostNameTextBox2 = new TextBoxSerializer(_connection, _control.HostNameTextBox2, CellLocations.LogHostName);
            if (SerializedUserTextBox2 != null)
                SerializedUserTextBox2.Dispose();
            SerializedUserTextBox2 = new TextBoxSerializer(_connection, _control.UserTextBox2, CellLocations.LogUser);
            if (SerializedFileNameTextBox2 != null)
                SerializedFileNameTextBox2.Dispose();
            SerializedFileNameTextBox2 = new TextBoxSerializer(_connection, _control.FileNameTextBox2, CellLocations.LogFile);
            if (SerializedPasswordTextBox2 != null)
                SerializedPasswordTextBox2.Dispose();
            SerializedPasswordTextBox2 = new TextBoxSerializer(_connection, _control.PasswordTextBox2, CellLocations.LogPassword);
            if (SerializedLogStringCheckBox != null)
                SerializedLogStringCheckBox.Dispose();
            SerializedLogStringCheckBox = new CheckBoxSerializer(_connection, _control.LogStringCheckBox, CellLocations.LogString);
            if (SerializedLogScoreCheckBox != null)
                SerializedLogScoreCheckBox.Dispose();
            if (SerializedLogScoreCheckBox != null)
                SerializedLogScoreCheckBox.Dispose();
            SerializedLogScoreCheckBox = new CheckBoxSerializer(_connection, _control.LogScoreCheckBox, CellLocations.LogScore);
            if (SerializedLogPassedCheckBox != null)
                SerializedLogPassedCheckBox.Dispose();
            SerializedLogPassedCheckBox = new CheckBoxSerializer(_connection, _control.LogPassedCheckBox, CellLocations.LogPassed);
            if (SerializedLogTimeCheckBox != null)
                SerializedLogTimeCheckBox.Dispose();
            SerializedLogTimeCheckBox = new CheckBoxSerializer(_connection, _control.LogTimeCheckBox, CellLocations.LogTime);
            if (SerializedLogFailedImageCheckBox != null)
                SerializedLogFailedImageCheckBox.Dispose();
            SerializedLogFailedImageCheckBox = new CheckBoxSerializer(_connection, _control.LogFailedImageCheckBox, CellLocations.LogFailedImage);
        }

        /// <summary>
        /// Runs every loader in a fixed sequence. The trigger and output destination loaders each
        /// end with UpdatePortEnabled, so the port state reflects both values once both have been
        /// loaded.
        /// </summary>
        protected void CopyOptionsSettingsToGui()
        {
            this.SensorToGuiTimeout();
            this.SensorToGuiOrder();
            this.SensorToGuiDisableAcquire();
            this.SensorToGuiRegionTolerance();
            this.SensorToGuiCompatibilityMode();
            this.SetAllowRotatedAndArcCheckBox();
            this.SensorToGuiAutoScoreNonAlphaNumeric();
            this.SensorToGuiTrigger();
            this.SensorToGuiOutputDestination();
            this.SensorToGuiProtocol();
            this.SensorToGuiPort();
            this.SensorToGuiBaudRate();
            this.SensorToGuiDataBits();
            this.SensorToGuiParity();
            this.SensorToGuiStopBits();
            this.SensorToGuiFlowControl();
            this.SensorToGuiDataMode();
            this.SensorToGuiFixedInputLength();
            this.SensorToGuiInputTerminator();
            this.SensorToGuiOutputTerminator();
        }

        /// <summary>
        /// The Options sub-tab controls are enabled only when soft-online is off, live acquisition
        /// is not running, no graphic, tuning or filter editing is in progress, and access is Full.
        /// For example, with Full access but live acquisition on, every control is disabled.
        /// </summary>
        protected void SetOptionsControlsEnabled()
        {
            if (_connection == null)
                return;

            BoolReference liveAcq = _connection.GetLiveAcquisition();
            // A null live-acquisition reference counts as not live.
            bool isLive = (liveAcq != null && liveAcq.Value);
            bool enabled = _connection.SoftOnlineOff && !isLive && !IsGraphicEditing && !this.tuning
                && !this.filterEditing && _connection.Access == SolmetorInSightSecurityAccess.Full;

            // Only the direct children of each sub-tab page are set; controls nested inside them
            // are drawn disabled whenever their container is disabled.
            foreach (TabPage newTab in this._control.OptionsTabSubTabs.TabPages)
                foreach (Control control in newTab.Controls)
                    control.Enabled = enabled;

            // These must stay after the blanket loop: their narrower rules disable port, serial
            // and region controls that the loop may just have enabled.
            this.UpdatePortEnabled();
            this.UpdateSerialTabEnabled();
            this.UpdateRegionTolernaceEnabled();

            // Without TestFeature421 the update-images option is forced off and disabled, whatever
            // the general enabled state.
            if (!_connection.TestFeature421())
            {
                _control.UpdateImagesCheckBox.Checked = false;
                _control.UpdateImagesCheckBox.Enabled = false;
            }
        }

        /// <summary>
        /// Without TestFeature424 or a valid wafer job, every region tolerance control is cleared
        /// and disabled and compatibility mode is reset to None. Otherwise the fail-outside box and
        /// tolerance combo follow the tolerance checkbox.
        /// </summary>
        private void UpdateRegionTolernaceEnabled()
        {
            if (_connection == null) return;

            if (!_connection.TestFeature424() || !_connection.ValidWaferJob)
            {
                _control.FailOutsideRegionCheckBox.Checked = false;
                _control.FailOutsideRegionCheckBox.Enabled = false;

                _control.RegionToleranceComboBox.SelectedIndex = -1;
                _control.RegionToleranceComboBox.Enabled = false;

                _control.RegionToleranceCheckBox.Checked = false;
                _control.RegionToleranceCheckBox.Enabled = false;

                SetComboBoxSelection(_control.CompatibilityModeComboBox, EnumValues.CompatibilityMode.None);
                _control.CompatibilityModeComboBox.Enabled = false;
            }
            else
            {
                // Both conditions are needed: a checkbox that is checked but disabled by
                // SetOptionsControlsEnabled still disables the two dependent controls.
                bool enable = _control.RegionToleranceCheckBox.Checked && _control.RegionToleranceCheckBox.Enabled;
                _control.FailOutsideRegionCheckBox.Enabled = enable;
                _control.RegionToleranceComboBox.Enabled = enable;
            }
        }

        /// <summary>
        /// All four related handlers are detached, because the writes here and inside
        /// UpdateRegionTolernaceEnabled would otherwise send values back to the sensor.
        /// </summary>
        private void SensorToGuiRegionTolerance()
        {
            if (_connection == null)
                return;

            _control.RegionToleranceComboBox.SelectedIndexChanged -= new EventHandler(RegionTolerance_Changed);
            _control.RegionToleranceCheckBox.CheckedChanged -= new EventHandler(RegionToleranceCheckBox_CheckedChanged);
            _control.FailOutsideRegionCheckBox.CheckedChanged -= new EventHandler(FailOutsideRegionCheckBox_Changed);
            _control.CompatibilityModeComboBox.SelectedIndexChanged -= new EventHandler(CompatibilityMode_Changed);

            // The controls are enabled first so the Checked && Enabled test in
            // UpdateRegionTolernaceEnabled can see the checkbox as enabled; otherwise a checkbox
            // disabled earlier would keep its dependent controls disabled.
            _control.RegionToleranceCheckBox.Enabled = true;
            _control.RegionToleranceComboBox.Enabled = true;
            _control.FailOutsideRegionCheckBox.Enabled = true;

            EnumerationItem regionTolerance = _connection.GetWaferRegionTolerance();
            // Off is not a list entry; it is shown as a cleared checkbox with no combo selection,
            // and any other value checks the box and selects the matching entry.
            if (regionTolerance.Equals(EnumValues.RegionTolerance.Off))
            {
                _control.RegionToleranceComboBox.SelectedIndex = -1;
                _control.RegionToleranceCheckBox.Checked = false;
            }
            else
            {
                SetComboBoxSelection(_control.RegionToleranceComboBox, regionTolerance);
                _control.RegionToleranceCheckBox.Checked = true;
            }

            // The fail-outside box takes the sensor value directly and is then cleared again by
            // UpdateRegionTolernaceEnabled if the feature or job is missing.
            _control.FailOutsideRegionCheckBox.Checked = _connection.GetWaferFailCharsOutOfRegion();

            this.UpdateRegionTolernaceEnabled();

            _control.CompatibilityModeComboBox.SelectedIndexChanged += new EventHandler(CompatibilityMode_Changed);
            _control.RegionToleranceCheckBox.CheckedChanged += new EventHandler(RegionToleranceCheckBox_CheckedChanged);
            _control.RegionToleranceComboBox.SelectedIndexChanged += new EventHandler(RegionTolerance_Changed);
            _control.FailOutsideRegionCheckBox.CheckedChanged += new EventHandler(FailOutsideRegionCheckBox_Changed);
        }

        private void SensorToGuiCompatibilityMode()
        {
            if (_connection == null)
                return;

            _control.CompatibilityModeComboBox.SelectedIndexChanged -= new EventHandler(CompatibilityMode_Changed);

            // Without the feature or a valid job the combo shows None and is disabled; otherwise
            // the sensor's mode is selected.
            if (!_connection.TestFeature424() || !_connection.ValidWaferJob)
            {
                SetComboBoxSelection(_control.CompatibilityModeComboBox, EnumValues.CompatibilityMode.None);
                _control.CompatibilityModeComboBox.Enabled = false;
            }
            else
            {
                EnumerationItem item = _connection.GetWaferCompatibilityMode();
                SetComboBoxSelection(_control.CompatibilityModeComboBox, item);
            }

            _control.CompatibilityModeComboBox.SelectedIndexChanged += new EventHandler(CompatibilityMode_Changed);
        }

        /// <summary>
        /// Starts from the default and takes the sensor value only when it is non-null and within
        /// Minimum and Maximum. A value above Maximum leaves the default in place, not an exception
        /// from NumericUpDown.Value.
        /// </summary>
        private void SensorToGuiTimeout()
        {
            _control.TimeoutNumericUpDown.ValueChanged -= new EventHandler(TimeoutNumericUpDown_ValueChanged);

            _control.TimeoutNumericUpDown.Value = ValueRanges.WaferTimeout.DefaultValue;
            if (_connection != null && _connection.ValidWaferJob)
            {
                IntReference result = _connection.GetWaferTimeout();
                if (result != null && result.Value >= _control.TimeoutNumericUpDown.Minimum && result.Value <= _control.TimeoutNumericUpDown.Maximum)
                {
                    _control.TimeoutNumericUpDown.Value = result.Value;
                }
            }
            _control.TimeoutNumericUpDown.ValueChanged += new EventHandler(TimeoutNumericUpDown_ValueChanged);
        }

        private void TimeoutNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // Convert.ToInt32 rounds a decimal to the nearest integer, with halves going to the
            // even neighbour, so 2.5 would be sent as 2.
            int timeout = Convert.ToInt32(_control.TimeoutNumericUpDown.Value);
            _connection.SetWaferTimeout(timeout);
        }

        private void SensorToGuiOrder()
        {
            _control.OrderComboBox.SelectedIndexChanged -= new EventHandler(OrderComboBox_SelectedIndexChanged);

            // The selection is cleared first, so with no connection or no valid job no order is
            // shown.
            _control.OrderComboBox.SelectedIndex = -1;
            if (_connection != null && _connection.ValidWaferJob)
            {
                EnumerationItem order = _connection.GetWaferOrder();
                SetComboBoxSelection(_control.OrderComboBox, order);
            }
            _control.OrderComboBox.SelectedIndexChanged += new EventHandler(OrderComboBox_SelectedIndexChanged);
        }

        private void OrderComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnumerationItem order = GetComboBoxSelection(_control.OrderComboBox, EnumValues.WaferOrder.Items);
            // An Invalid mapping is not sent, so the sensor's order is left unchanged.
            if (order == EnumerationItem.Invalid)
                return;

            _connection.SetWaferOrder(order);
        }

        private void SensorToGuiDisableAcquire()
        {
            if (_connection == null)
            {
                return;
            }

            _control.DisableAcquireCheckBox.CheckStateChanged -= new EventHandler(DisableAcquireCheckBox_CheckedChanged);
            // The checkbox shows the inverse of the sensor's acquisition-enable flag; a missing
            // job or null result leaves it unchecked.
            bool disableAcq = false;
            if (_connection != null && _connection.ValidWaferJob)
            {
                BoolReference result = _connection.GetWaferAcquisitionEnable();
                if (result != null)
                {
                    disableAcq = !result.Value;
                }
            }

            _control.DisableAcquireCheckBox.Checked = disableAcq;
            _control.DisableAcquireCheckBox.CheckStateChanged += new EventHandler(DisableAcquireCheckBox_CheckedChanged);
            // DisableAcquireChanged runs with the loaded value, after the handler is reattached,
            // so dependent UI is updated without a write to the sensor.
            this.DisableAcquireChanged(disableAcq);
        }

        private void DisableAcquireCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Checked means acquisition disabled, so the sensor receives the inverse and
            // DisableAcquireChanged receives the checkbox value itself.
            bool enableAcq = !_control.DisableAcquireCheckBox.Checked;
            _connection.SetWaferAcquisitionEnable(enableAcq);
            this.DisableAcquireChanged(!enableAcq);
        }

        private void SensorToGuiTrigger()
        {
            _control.TriggerComboBox.SelectedIndexChanged -= new EventHandler(TriggerComboBox_SelectedIndexChanged);
            _control.TriggerComboBox.SelectedIndex = -1;
            if (_connection != null && _connection.ValidWaferJob)
            {
                // The cell and the combo's current item count are passed to GetListBoxIndex; a
                // null result leaves nothing selected.
                IntReference index = _connection.GetListBoxIndex(CellLocations.Trigger, _control.TriggerComboBox.Items.Count);
                if (index != null)
                {
                    _control.TriggerComboBox.SelectedIndex = index.Value;
                }
            }
            _control.TriggerComboBox.SelectedIndexChanged += new EventHandler(TriggerComboBox_SelectedIndexChanged);

            // Port enabling depends on the trigger and output destination, so it is recomputed
            // after every load and user change of either.
            this.UpdatePortEnabled();
        }

        private void TriggerComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = _control.TriggerComboBox.SelectedIndex;
            _connection.SetListBoxIndex(CellLocations.Trigger, index);
            this.UpdatePortEnabled();
        }

        private void SensorToGuiOutputDestination()
        {
            _control.OutputDestinationComboBox.SelectedIndexChanged -= new EventHandler(OutputDestinationComboBox_SelectedIndexChanged);
            _control.OutputDestinationComboBox.SelectedIndex = -1;
            if (_connection != null && _connection.ValidWaferJob)
            {
                IntReference index = _connection.GetListBoxIndex(CellLocations.OutputDestination, _control.OutputDestinationComboBox.Items.Count);
                if (index != null)
                {
                    _control.OutputDestinationComboBox.SelectedIndex = index.Value;
                }
            }
            _control.OutputDestinationComboBox.SelectedIndexChanged += new EventHandler(OutputDestinationComboBox_SelectedIndexChanged);

            this.UpdatePortEnabled();
        }

        private void OutputDestinationComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = _control.OutputDestinationComboBox.SelectedIndex;
            _connection.SetListBoxIndex(CellLocations.OutputDestination, index);
            this.UpdatePortEnabled();
        }

        private void SensorToGuiProtocol()
        {
            _control.ProtocolComboBox.SelectedIndexChanged -= new EventHandler(ProtocolComboBox_SelectedIndexChanged);
            // Unlike the fixed lists, protocol entries are read from the sensor each time, so the
            // old items are cleared before the selection is reset.
            _control.ProtocolComboBox.Items.Clear();
            _control.ProtocolComboBox.SelectedIndex = -1;
            if (_connection != null && _connection.ValidWaferJob)
            {
                IntReference result = _connection.GetListBoxItemCount(CellLocations.Protocol);
                if (result != null)
                {
                    for (int i = 0; i < result.Value; i++)
                    {
                        string selection = _connection.GetListBoxSelection(CellLocations.Protocol, i);
                        // Null or empty entries are not added to the combo.
                        if (selection != null && selection != "")
                        {
                            _control.ProtocolComboBox.Items.Add(selection);
                        }
                    }
                    // The count passed is the number of entries actually added, not the count the
                    // sensor reported.
                    IntReference index = _connection.GetListBoxIndex(CellLocations.Protocol, _control.ProtocolComboBox.Items.Count);
                    if (index != null)
                    {
                        _control.ProtocolComboBox.SelectedIndex = index.Value;
                    }
                }
            }
            _control.ProtocolComboBox.SelectedIndexChanged += new EventHandler(ProtocolComboBox_SelectedIndexChanged);
        }

        private void ProtocolComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = _control.ProtocolComboBox.SelectedIndex;
            _connection.SetListBoxIndex(CellLocations.Protocol, index);
        }

        private void SensorToGuiPort()
        {
            _control.PortNumericUpDown.ValueChanged -= new EventHandler(PortNumericUpDown_ValueChanged);
            _control.PortNumericUpDown.Value = ValueRanges.OutputPort.DefaultValue;

            if (_connection != null && _connection.ValidWaferJob)
            {
                // The control's own range is passed to GetInteger together with the port cell.
                int min = Convert.ToInt32(_control.PortNumericUpDown.Minimum);
                int max = Convert.ToInt32(_control.PortNumericUpDown.Maximum);
                IntReference result = _connection.GetInteger(CellLocations.OutputPort, min, max);

                if (result != null)
                {
                    decimal portVal = (decimal)result.Value;
                    _control.PortNumericUpDown.Value = portVal;
                    // lastKnownValidPort changes only here when a sensor value has been loaded;
                    // with no valid job it keeps its earlier value while the control shows the
                    // default.
                    this.lastKnownValidPort = portVal;
                }
            }
            _control.PortNumericUpDown.ValueChanged += new EventHandler(PortNumericUpDown_ValueChanged);
        }
    }
}
