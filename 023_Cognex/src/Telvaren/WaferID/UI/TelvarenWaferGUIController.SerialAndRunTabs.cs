/*
 * Keeps the wafer GUI's output-port, serial-port, auto-score and run-tab controls in step with the
 * settings held by the connected sensor. Most serial settings have a pair of methods: a
 * SensorToGui method that detaches the control's change handler, shows a default, reads the sensor
 * settings, selects the matching entry and reattaches the handler, and a change handler that reads
 * the settings, overwrites one field from the control and writes the whole settings object back
 * with SetSettings. Detaching first stops a selection made in code from being written back to the
 * sensor as if the user had made it. The enable-state methods share one gate: soft-online off, no
 * live acquisition, no graphic editing, tuning or filter editing, and administrator access.
 * CheckRecoveryModeStatus reads the recovery-mode value and moves the control into or out of
 * recovery only when the derived state changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;


using Cognex.Telvaren;
using Cognex.Telvaren.WaferID;
using Cognex.InSight;
using Cognex.InSight.Sensor;
using Cognex.InSight.WaferID.WaferIDControl.Communication;
using Cognex.InSight.WaferID.WaferIDControl.Utility;

namespace Cognex.Telvaren.WaferID.UI
{
    /// <summary>
    /// Handles Telvaren-controled gui updates.
    /// </summary>
    public partial class TelvarenWaferGUIController : System.IDisposable
    {
        /// <summary>
        /// Writes a newly chosen port to the output-port cell only when ValidPort accepts it, and
        /// then records it as the last good value. A rejected value is replaced with
        /// lastKnownValidPort, so the box never keeps a port the sensor was not given. For example,
        /// entering 80 is refused and the box shows the previous port again.
        /// </summary>
        private void PortNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // NumericUpDown.Value is a decimal, and Convert.ToInt32 rounds any fractional part to
            // the nearest integer before validation.
            int portValue = System.Convert.ToInt32(_control.PortNumericUpDown.Value);
            if (ValidPort(portValue))
            {
                _connection.SetInteger(CellLocations.OutputPort, portValue);
                // The value is taken from the control, not from portValue, so the stored decimal
                // matches exactly what the box shows.
                lastKnownValidPort = _control.PortNumericUpDown.Value;
            }
            else
            {
                // The handler is detached while the old value is restored, so the assignment does
                // not raise ValueChanged and run this method again. It is reattached afterwards so
                // later user edits are still handled.
                _control.PortNumericUpDown.ValueChanged -= new System.EventHandler(this.PortNumericUpDown_ValueChanged);
                _control.PortNumericUpDown.Value = lastKnownValidPort;
                _control.PortNumericUpDown.ValueChanged += new System.EventHandler(this.PortNumericUpDown_ValueChanged);
            }
        }

        ////////////////////////////////////////////////////
        void UpdatePortEnabled()
        {
            // Enables the port box only while a connection exists and the shared gate passes. A
            // null connection returns at once and leaves Enabled unchanged.
            if (_connection == null) { return; }

            // A null live-acquisition reference counts as "not live", so a missing value does not
            // block editing.
            var liveAcq = _connection.GetLiveAcquisition();
            bool bLiveAcquisition = (liveAcq != null) && (liveAcq.Value);

            // Every condition must hold: soft-online off, no live acquisition, no graphic editing,
            // tuning or filter editing, and administrator access. If any one fails, the box is
            // disabled.
            bool bEnabled = (_connection.SoftOnlineOff &&
                !bLiveAcquisition &&
                !IsGraphicEditing &&
                !tuning &&
                !filterEditing &&
                _connection.Access == SolmetorInSightSecurityAccess.Administrator);

            // Even when the gate passes, the box is enabled only for trigger index 1 or
            // output-destination index 0. In every other combination of the two selections it
            // stays disabled.
            _control.PortNumericUpDown.Enabled =
                (_control.TriggerComboBox.SelectedIndex == 1 ||
                _control.OutputDestinationComboBox.SelectedIndex == 0) && bEnabled;
        }

        ////////////////////////////////////////////////////
        void UpdateSerialTabEnabled()
        {
            // Applies the same gate as UpdatePortEnabled to every serial-tab field. It also reads
            // the current data-mode selection and fixed-length checkbox, so callers must set those
            // controls before calling it.
            if (_connection == null) { return; }

            var liveAcq = _connection.GetLiveAcquisition();
            bool bLiveAcquisition = (liveAcq != null) && (liveAcq.Value);

            bool bEnabled = (_connection.SoftOnlineOff &&
                !bLiveAcquisition &&
                !IsGraphicEditing &&
                !tuning &&
                !filterEditing &&
                _connection.Access == SolmetorInSightSecurityAccess.Administrator);

            // Index 2 of the data-mode combo maps to SolmetorMode.Unused in
            // DataModeComboBox_SelectedIndexChanged, so while the port is unused every serial
            // field is disabled, whatever the gate said.
            if (_control.DataModeComboBox.SelectedIndex == 2)
            {
                bEnabled = false;
            }

            _control.BaudComboBox.Enabled = bEnabled;
            _control.DataBitsComboBox.Enabled = bEnabled;
            _control.StopBitsComboBox.Enabled = bEnabled;
            _control.ParityComboBox.Enabled = bEnabled;
            _control.FlowControlComboBox.Enabled = bEnabled;

            _control.FixedInputLengthCheckBox.Enabled = bEnabled;
            // Fixed input length and input terminator are mutually exclusive. When the checkbox is
            // ticked only the length box is enabled, and when it is clear only the input
            // terminator box is. The output terminator follows the gate alone.
            _control.FixedInputLengthNumericUpDown.Enabled = bEnabled && _control.FixedInputLengthCheckBox.Checked;
            _control.InputTerminatorNumericUpDown.Enabled = bEnabled && !_control.FixedInputLengthCheckBox.Checked;
            _control.OutputTerminatorNumericUpDown.Enabled = bEnabled;
        }
  
        /// <summary>
        /// Accepts ports 1 to 65535 (0xffff, the largest 16-bit port number) except for the listed
        /// ports. Zero, negative values and anything above 65535 are rejected by the range test
        /// before the list is checked.
        /// </summary>
        static bool ValidPort(int port)
        {
            if (port < 1 || port > 0xffff)
            {
                return false;
            }
            // Each listed case falls through to the same return false. Adding a port here makes it
            // impossible to choose from the port box.
            switch (port)
            {
                case 21:    // FTP
                case 23:    // Telnet
                case 68:    // BOOTP
                case 80:    // HTTP
                case 502:   // Modbus
                case 1069:  // FTP-data
                case 1070:  // FTP-Pasv
                case 1212:  // Hilscher remote device config
                case 2222:  // Fenlevio Automation IP port
                case 44818: // EthernetIP
                case 50000: // XPort web interface
                    return false;
            }
            return true;
        }
        #region serial tab update

        /// <summary>
        /// Checks for Mode = -1 and then changes it to 6 when DataModeComboBox.SelectedIndex = 0. This allows 
        /// us to change serial port setting when this drop down is set to the last option, 'Not Used'.
        /// </summary>
        /// <param name="settings">Sensor settings stored in memory</param>
        void ResetSerialMode(SolmetorSettings settings)
        {

            // Sets the port mode from the data-mode combo: index 0 gives on-demand, 1 gives
            // streaming and 2 gives unused. Any other index, such as -1 when nothing is selected,
            // leaves Mode as it was. A null settings object is ignored. It changes only the
            // in-memory object, and the caller writes it to the sensor.
            if (settings == null)
                return;

            if (_control.DataModeComboBox.SelectedIndex == 0)
            {
                settings.SerialPort1Settings.Mode = SolmetorMode.OnDemandSerial;
            }
            else if (_control.DataModeComboBox.SelectedIndex == 1)
            {
                settings.SerialPort1Settings.Mode = SolmetorMode.StreamingSerial;
            }
            else if (_control.DataModeComboBox.SelectedIndex == 2)
            {
                settings.SerialPort1Settings.Mode = SolmetorMode.Unused;
            }
        }

        /// <summary>
        /// Shows the sensor's baud rate in the baud combo. The index order 0 to 7 (1200 up to
        /// 115200) must match the order used by BaudComboBox_SelectedIndexChanged. The change
        /// handler is detached for the whole method so the programmatic selection is not written
        /// back.
        /// </summary>
        void SensorToGuiBaudRate()
        {
            _control.BaudComboBox.SelectedIndexChanged -= new System.EventHandler(BaudComboBox_SelectedIndexChanged);

            // Index 4 (19200) is shown when there is no connection, no valid wafer job, or a rate
            // that is not in the chain below.
            _control.BaudComboBox.SelectedIndex = 4;                   // default to 19200

            // if current insight is wafer online
            if ((_connection != null) && (_connection.ValidWaferJob) == true)
            {
                // A null InSight means there are no settings to read. The handler is reattached
                // before the early return so later user changes still reach the sensor.
                SolmetorInSight insight = _connection.InSight;
                if (insight == null)
                {
                    _control.BaudComboBox.SelectedIndexChanged += new System.EventHandler(this.BaudComboBox_SelectedIndexChanged);
                    return;
                }

                // The sensor settings are read once, and each branch compares the same
                // SerialPort1Settings.BaudRate. Exactly one branch can match, and an unmatched
                // rate keeps the default index 4.
                SolmetorSettings settings = insight.Sensor.GetSettings();
                // if 1200 BAUD
                if (settings.SerialPort1Settings.BaudRate == SolmetorBaudRate.Baud1200)
                {
                    _control.BaudComboBox.SelectedIndex = 0;
                }
                // if 2400 BAUD
                else if (settings.SerialPort1Settings.BaudRate == SolmetorBaudRate.Baud2400)
                {
                    _control.BaudComboBox.SelectedIndex = 1;
                }
                // if 4800 BAUD
                else if (settings.SerialPort1Settings.BaudRate == SolmetorBaudRate.Baud4800)
                {
                    _control.BaudComboBox.SelectedIndex = 2;
                }
                // if 9600 BAUD
                else if (settings.SerialPort1Settings.BaudRate == SolmetorBaudRate.Baud9600)
                {
                    _control.BaudComboBox.SelectedIndex = 3;
                }
                // if 19200 BAUD
                else if (settings.SerialPort1Settings.BaudRate == SolmetorBaudRate.Baud19200)
                {
                    _control.BaudComboBox.SelectedIndex = 4;
                }
                // if 38400 BAUD
                else if (settings.SerialPort1Settings.BaudRate == SolmetorBaudRate.Baud38400)
                {
                    _control.BaudComboBox.SelectedIndex = 5;
                }
                // if 57600 BAUD
                else if (settings.SerialPort1Settings.BaudRate == SolmetorBaudRate.Baud57600)
                {
                    _control.BaudComboBox.SelectedIndex = 6;
                }
                // if 115200 BAUD
                else if (settings.SerialPort1Settings.BaudRate == SolmetorBaudRate.Baud115200)
                {
                    _control.BaudComboBox.SelectedIndex = 7;
                }
            }

           // The handler is reattached on every path that reaches the end, including the path with
           // no valid wafer job.
           _control.BaudComboBox.SelectedIndexChanged += new System.EventHandler(this.BaudComboBox_SelectedIndexChanged);
        }

        /// <summary>
        /// Writes the selected baud rate to the sensor. It fetches the full settings, changes only
        /// BaudRate and writes the object back, so the other serial fields keep their sensor
        /// values. Nothing is written when there is no connection, no valid job, no InSight or no
        /// settings.
        /// </summary>
        void BaudComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // if no value selected then do nothing
            if ((_connection != null) && (_connection.ValidWaferJob) == true)
            {
                SolmetorInSight insight = _connection.InSight;
                if (insight == null)
                {
                    return;
                }

                SolmetorSettings settings = insight.Sensor.GetSettings();
                if (settings == null)
                    return;

                // When the sensor reports the port as unused, the mode is first rewritten from the
                // data-mode combo through ResetSerialMode, so the same SetSettings call carries
                // both the mode and the new baud rate.
                if (settings.SerialPort1Settings.Mode == SolmetorMode.Unused)
                    ResetSerialMode(settings);

                // if 1200 BAUD
                if (_control.BaudComboBox.SelectedIndex == 0)
                {
                    settings.SerialPort1Settings.BaudRate = SolmetorBaudRate.Baud1200;
                }
                // if 2400 BAUD
                else if (_control.BaudComboBox.SelectedIndex == 1)
                {
                    settings.SerialPort1Settings.BaudRate = SolmetorBaudRate.Baud2400;
                }
                // if 4800 BAUD
                else if (_control.BaudComboBox.SelectedIndex == 2)
                {
                    settings.SerialPort1Settings.BaudRate = SolmetorBaudRate.Baud4800;
                }
                // if 9600 BAUD
                else if (_control.BaudComboBox.SelectedIndex == 3)
                {
                    settings.SerialPort1Settings.BaudRate = SolmetorBaudRate.Baud9600;
                }
                // if 19200 BAUD
                else if (_control.BaudComboBox.SelectedIndex == 4)
                {
                    settings.SerialPort1Settings.BaudRate = SolmetorBaudRate.Baud19200;
                }
                // if 38400 BAUD
                else if (_control.BaudComboBox.SelectedIndex == 5)
                {
                    settings.SerialPort1Settings.BaudRate = SolmetorBaudRate.Baud38400;
                }
                // if 57600 BAUD
                else if (_control.BaudComboBox.SelectedIndex == 6)
                {
                    settings.SerialPort1Settings.BaudRate = SolmetorBaudRate.Baud57600;
                }
                // if 115200 BAUD
                else if (_control.BaudComboBox.SelectedIndex == 7)
                {
                    settings.SerialPort1Settings.BaudRate = SolmetorBaudRate.Baud115200;
                }

                // The whole settings object is written back, including any mode change made by
                // ResetSerialMode above.
                insight.Sensor.SetSettings(settings);
            }

        }

        /// <summary>
        /// Shows the sensor's data bits: index 0 is 7 bits and index 1 is 8 bits. It uses the same
        /// detach, default, read and reattach pattern as SensorToGuiBaudRate.
        /// </summary>
        void SensorToGuiDataBits()
        {
            _control.DataBitsComboBox.SelectedIndexChanged -= new System.EventHandler(DataBitsComboBox_SelectedIndexChanged);
            
            // Index 1 (8 bits) is shown unless the sensor reports 7 bits.
            _control.DataBitsComboBox.SelectedIndex = 1;                   // default to 8

            // if current insight is wafer online
            if ((_connection != null) && (_connection.ValidWaferJob) == true)
            {
                SolmetorInSight insight = _connection.InSight;
                if (insight == null)
                {
                    return;
                }

                SolmetorSettings settings = insight.Sensor.GetSettings();
                // if 7 Data Bits
                if (settings.SerialPort1Settings.DataBits == SolmetorDataBits.Bits7)
                {
                    _control.DataBitsComboBox.SelectedIndex = 0;
                }
                // if 8 Data Bits
                else if (settings.SerialPort1Settings.DataBits == SolmetorDataBits.Bits8)
                {
                    _control.DataBitsComboBox.SelectedIndex = 1;
                }
            }

            _control.DataBitsComboBox.SelectedIndexChanged += new System.EventHandler(this.DataBitsComboBox_SelectedIndexChanged);
        }

        /// <summary>
        /// Writes the selected data bits to the sensor. Index 0 gives 7 bits and index 1 gives 8
        /// bits. Any other index leaves the field unchanged but still writes the settings back.
        /// </summary>
        void DataBitsComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // if no value selected then do nothing
            if ((_connection != null) && (_connection.ValidWaferJob) == true)
            {
                SolmetorInSight insight = _connection.InSight;
                if (insight == null)
                {
                    return;
                }

                SolmetorSettings settings = insight.Sensor.GetSettings();
                if (settings == null)
                    return;

                // An unused port is first given a mode from the data-mode combo, so the change is
                // saved together with that mode.
                if (settings.SerialPort1Settings.Mode == SolmetorMode.Unused)
                    ResetSerialMode(settings);

                // if 7 Data Bits
                if (_control.DataBitsComboBox.SelectedIndex == 0)
                {
                    settings.SerialPort1Settings.DataBits = SolmetorDataBits.Bits7;
                }
                // if 8 Data Bits
                else if (_control.DataBitsComboBox.SelectedIndex == 1)
                {
                    settings.SerialPort1Settings.DataBits = SolmetorDataBits.Bits8;
                }

                insight.Sensor.SetSettings(settings);
            }
        }

        /// <summary>
        /// Shows the sensor's parity as index 0 for none, 1 for odd and 2 for even. Any other
        /// parity leaves the default index 0.
        /// </summary>
        void SensorToGuiParity()
        {
            _control.ParityComboBox.SelectedIndexChanged -= new System.EventHandler(ParityComboBox_SelectedIndexChanged);
            
            _control.ParityComboBox.SelectedIndex = 0;                 // default to None

            // if current insight is wafer online
            if ((_connection != null) && (_connection.ValidWaferJob) == true)
            {
                SolmetorInSight insight = _connection.InSight;
                if (insight == null)
                {
                    return;
                }

                SolmetorSettings settings = insight.Sensor.GetSettings();
                // if None
                if (settings.SerialPort1Settings.Parity == SolmetorParity.None)
                {
                    _control.ParityComboBox.SelectedIndex = 0;
                }
                // if Odd
                else if (settings.SerialPort1Settings.Parity == SolmetorParity.Odd)
                {
                    _control.ParityComboBox.SelectedIndex = 1;
                }
                // if Even
                else if (settings.SerialPort1Settings.Parity == SolmetorParity.Even)
                {
                    _control.ParityComboBox.SelectedIndex = 2;
                }
            }

            _control.ParityComboBox.SelectedIndexChanged += new System.EventHandler(this.ParityComboBox_SelectedIndexChanged);
        }

        /// <summary>
        /// Writes the selected parity back to the sensor using the same 0/1/2 order that
        /// SensorToGuiParity uses to read it. Changing the order in one method without the other
        /// would mismatch the combo and the sensor.
        /// </summary>
        void ParityComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // if no value selected then do nothing
            if ((_connection != null) && (_connection.ValidWaferJob) == true)
            {
                SolmetorInSight insight = _connection.InSight;
                if (insight == null)
                {
                    return;
                }

                SolmetorSettings settings = insight.Sensor.GetSettings();
                if (settings == null)
                    return;

                // As in the other serial handlers, an unused port is given a mode from the
                // data-mode combo before the field changes.
                if (settings.SerialPort1Settings.Mode == SolmetorMode.Unused)
                    ResetSerialMode(settings);

                // if None
                if (_control.ParityComboBox.SelectedIndex == 0)
                {
                    settings.SerialPort1Settings.Parity = SolmetorParity.None;
                }
                // if Odd
                else if (_control.ParityComboBox.SelectedIndex == 1)
                {
                    settings.SerialPort1Settings.Parity = SolmetorParity.Odd;
                }
                // if Even
                else if (_control.ParityComboBox.SelectedIndex == 2)
                {
                    settings.SerialPort1Settings.Parity = SolmetorParity.Even;
                }

                insight.Sensor.SetSettings(settings);
            }
        }

        /// <summary>
        /// Shows the sensor's stop bits: index 0 is one stop bit and index 1 is two. Any other
        /// value keeps index 0.
        /// </summary>
        void SensorToGuiStopBits()
        {
            _control.StopBitsComboBox.SelectedIndexChanged -= new System.EventHandler (StopBitsComboBox_SelectedIndexChanged);

            _control.StopBitsComboBox.SelectedIndex = 0;               // default to 1

            // if current insight is wafer online
            if ((_connection != null) && (_connection.ValidWaferJob) == true)
            {
                SolmetorInSight insight = _connection.InSight;
                if (insight == null)
                {
                    return;
                }

                SolmetorSettings settings = insight.Sensor.GetSettings();
                // if 1
                if (settings.SerialPort1Settings.StopBits == SolmetorStopBits.Bits1)
                {
                    _control.StopBitsComboBox.SelectedIndex = 0;
                }
                // if 2
                else if (settings.SerialPort1Settings.StopBits == SolmetorStopBits.Bits2)
                {
                    _control.StopBitsComboBox.SelectedIndex = 1;
                }
            }

            _control.StopBitsComboBox.SelectedIndexChanged += new System.EventHandler(this.StopBitsComboBox_SelectedIndexChanged);
        }

        /// <summary>
        /// Writes the selected stop bits to the sensor. Index 0 gives one bit and index 1 gives
        /// two, and any other index writes the settings back unchanged.
        /// </summary>
        void StopBitsComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // if no value selected then do nothing
            if ((_connection != null) && (_connection.ValidWaferJob) == true)
            {
                SolmetorInSight insight = _connection.InSight;
                if (insight == null)
                {
                    return;
                }

                SolmetorSettings settings = insight.Sensor.GetSettings();
                if (settings == null)
                    return;

                if (settings.SerialPort1Settings.Mode == SolmetorMode.Unused)
                    ResetSerialMode(settings);

                // if 1
                if (_control.StopBitsComboBox.SelectedIndex == 0)
                {
                    settings.SerialPort1Settings.StopBits = SolmetorStopBits.Bits1;
                }
                // if 2
                else if (_control.StopBitsComboBox.SelectedIndex == 1)
                {
                    settings.SerialPort1Settings.StopBits = SolmetorStopBits.Bits2;
                }

                insight.Sensor.SetSettings(settings);
            }
        }

        /// <summary>
        /// Shows the sensor's handshake: index 0 is none, 1 is hardware and 2 is XON/XOFF. Any
        /// other value keeps index 0.
        /// </summary>
        void SensorToGuiFlowControl()
        {
            _control.FlowControlComboBox.SelectedIndexChanged -= new System.EventHandler(FlowControlComboBox_SelectedIndexChanged);
            
            _control.FlowControlComboBox.SelectedIndex = 0;            // default to None

            // if current insight is wafer online
            if ((_connection != null) && (_connection.ValidWaferJob) == true)
            {
                SolmetorInSight insight = _connection.InSight;
                if (insight == null)
                {
                    return;
                }

                SolmetorSettings settings = insight.Sensor.GetSettings();
                // if None
                if (settings.SerialPort1Settings.Handshake == SolmetorHandshake.None)
                {
                    _control.FlowControlComboBox.SelectedIndex = 0;
                }
                // if DTR
                else if (settings.SerialPort1Settings.Handshake == SolmetorHandshake.Hardware)
                {
                    _control.FlowControlComboBox.SelectedIndex = 1;
                }
                // if Xon/Xoff
                else if (settings.SerialPort1Settings.Handshake == SolmetorHandshake.XonXoff)
                {
                    _control.FlowControlComboBox.SelectedIndex = 2;
                }
            }

            _control.FlowControlComboBox.SelectedIndexChanged += new System.EventHandler(this.FlowControlComboBox_SelectedIndexChanged);
        }

        /// <summary>
        /// Writes the selected handshake to the sensor in the same index order that
        /// SensorToGuiFlowControl uses to read it.
        /// </summary>
        void FlowControlComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // if no value selected then do nothing
            if ((_connection != null) && (_connection.ValidWaferJob) == true)
            {
                SolmetorInSight insight = _connection.InSight;
                if (insight == null)
                {
                    return;
                }
                SolmetorSettings settings = insight.Sensor.GetSettings();
                if (settings == null)
                    return;

                // An unused port is given a mode from the data-mode combo before the handshake is
                // changed, and both changes go out in one SetSettings call.
                if (settings.SerialPort1Settings.Mode == SolmetorMode.Unused)
                    ResetSerialMode(settings);

                // if None
                if (_control.FlowControlComboBox.SelectedIndex == 0)
                {
                    settings.SerialPort1Settings.Handshake = SolmetorHandshake.None;
                }
                // if DTR
                else if (_control.FlowControlComboBox.SelectedIndex == 1)
                {
                    settings.SerialPort1Settings.Handshake = SolmetorHandshake.Hardware;
                }
                // if Xon/Xoff
                else if (_control.FlowControlComboBox.SelectedIndex == 2)
                {
                    settings.SerialPort1Settings.Handshake = SolmetorHandshake.XonXoff;
                }

                insight.Sensor.SetSettings(settings);
            }
        }
        
        void SensorToGuiDataMode()
        {
            // Returns before touching any control when there is no connection, so the defaults
            // below are not applied in that case.
            if (_connection == null)
                return;

            // Both the data-mode combo and the fixed-length checkbox are set here, so both
            // handlers are detached. Otherwise setting the checkbox would write
            // FixedInputLengthEnabled back to the sensor.
            _control.DataModeComboBox.SelectedIndexChanged -= new EventHandler(DataModeComboBox_SelectedIndexChanged);
            _control.FixedInputLengthCheckBox.CheckStateChanged -= new System.EventHandler(FixedInputLengthCheckBox_CheckedChanged);

            // These defaults remain when there is no valid wafer job.
            _control.FixedInputLengthCheckBox.Checked = false;     // default to unchecked
            _control.DataModeComboBox.SelectedIndex = 0;     // default to On Demand

            // if current insight is wafer online
            if ((_connection != null) && (_connection.ValidWaferJob) == true)
            {
                // A null InSight reattaches both handlers before returning, so they stay
                // subscribed.
                SolmetorInSight insight = _connection.InSight;
                if (insight == null)
                {
                    _control.DataModeComboBox.SelectedIndexChanged += new EventHandler(DataModeComboBox_SelectedIndexChanged);
                    _control.FixedInputLengthCheckBox.CheckStateChanged += new System.EventHandler(FixedInputLengthCheckBox_CheckedChanged);
                    return;
                }

                // Each sensor mode selects its index: on-demand 0, streaming 1, unused 2. Any
                // other mode keeps the default index 0.
                SolmetorSettings settings = insight.Sensor.GetSettings();
                // if OnDemandSerial
                if (settings.SerialPort1Settings.Mode == SolmetorMode.OnDemandSerial)
                {
                    _control.DataModeComboBox.SelectedIndex = 0;
                }
                // if StreamingSerial
                else if (settings.SerialPort1Settings.Mode == SolmetorMode.StreamingSerial)
                {
                    _control.DataModeComboBox.SelectedIndex = 1;
                }
                else if (settings.SerialPort1Settings.Mode == SolmetorMode.Unused)
                {
                    _control.DataModeComboBox.SelectedIndex = 2;
                }

                // The checkbox is set from the sensor while its handler is detached, so the enable
                // toggling in FixedInputLengthCheckBox_CheckedChanged does not run here.
                _control.FixedInputLengthCheckBox.Checked = settings.SerialPort1Settings.FixedInputLengthEnabled;

                // Runs after both the mode and the checkbox are set, because
                // UpdateSerialTabEnabled reads them to decide which fields to enable.
                UpdateSerialTabEnabled();
            }

            _control.DataModeComboBox.SelectedIndexChanged += new EventHandler(DataModeComboBox_SelectedIndexChanged);
            _control.FixedInputLengthCheckBox.CheckStateChanged += new System.EventHandler(FixedInputLengthCheckBox_CheckedChanged);
        }

        /// <summary>
        /// Writes the selected data mode straight to the sensor: 0 gives on-demand, 1 streaming and
        /// 2 unused. It sets Mode itself, so it does not call ResetSerialMode.
        /// </summary>
        void DataModeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_connection == null)
                return;

            // if no value selected then do nothing
            if ((_connection != null) && (_connection.ValidWaferJob) == true)
            {
                SolmetorInSight insight = _connection.InSight;
                if (insight == null)
                {
                    return;
                }

                SolmetorSettings settings = insight.Sensor.GetSettings();
                // if On Demand
                if (_control.DataModeComboBox.SelectedIndex == 0)
                {
                    settings.SerialPort1Settings.Mode = SolmetorMode.OnDemandSerial;
                }
                // if Streaming
                else if (_control.DataModeComboBox.SelectedIndex == 1)
                {
                    settings.SerialPort1Settings.Mode = SolmetorMode.StreamingSerial;
                }
                // if Not Used
                else if (_control.DataModeComboBox.SelectedIndex == 2)
                {
                    settings.SerialPort1Settings.Mode = SolmetorMode.Unused;
                }

                insight.Sensor.SetSettings(settings);
                // Enablement is refreshed after the write, because choosing index 2 (unused) must
                // disable every serial field and leaving it must enable them again.
                UpdateSerialTabEnabled();
            }
        }

        /// <summary>
        /// Runs on CheckStateChanged and saves whether a fixed input length is used. It also copies
        /// the value that becomes active from its box into the settings and toggles the matching
        /// boxes and labels.
        /// </summary>
        void FixedInputLengthCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            // if no value selected then do nothing
            if ((_connection != null) && (_connection.ValidWaferJob) == true)
            {
                SolmetorInSight insight = _connection.InSight;
                if (insight == null)
                {
                    return;
                }

                SolmetorSettings settings = insight.Sensor.GetSettings();
                if (settings == null)
                    return;

                // An unused port is given a mode from the data-mode combo first, so the change is
                // saved with a usable mode.
                if (settings.SerialPort1Settings.Mode == SolmetorMode.Unused)
                    ResetSerialMode(settings);

                settings.SerialPort1Settings.FixedInputLengthEnabled = _control.FixedInputLengthCheckBox.Checked;
                // if checkbox not checked
                if (_control.FixedInputLengthCheckBox.Checked == false)
                {
                    // Clearing the box makes the terminator active. Its current box value is saved
                    // so the sensor does not keep an outdated terminator, and the fixed-length box
                    // is disabled.
                    settings.SerialPort1Settings.InputTerminator = (int)_control.InputTerminatorNumericUpDown.Value;
                    _control.FixedInputLengthNumericUpDown.Enabled = false;
                    _control.InputTerminatorNumericUpDown.Enabled = true;
                    _control.OutputTerminatorNumericUpDown.Enabled = true;
                    _control.InputTermValueLabel.Enabled = true;
                    _control.OutputTermValueLabel.Enabled = true;
                }
                // if checkbox is checked
                else
                {
                    // Ticking the box makes the fixed length active. Its current box value is
                    // saved and the input terminator box and its label are disabled. The output
                    // terminator stays enabled in both branches.
                    settings.SerialPort1Settings.FixedInputLength = (int)_control.FixedInputLengthNumericUpDown.Value;
                    _control.FixedInputLengthNumericUpDown.Enabled = true;
                    _control.InputTerminatorNumericUpDown.Enabled = false;
                    _control.OutputTerminatorNumericUpDown.Enabled = true;
                    _control.InputTermValueLabel.Enabled = false;
                    _control.OutputTermValueLabel.Enabled = true;
                }

                insight.Sensor.SetSettings(settings);
            }
        }

        /// <summary>
        /// Shows the sensor's fixed input length in its box, with the value-changed handler
        /// detached, and shows 1 when there is no valid wafer job.
        /// </summary>
        void SensorToGuiFixedInputLength()
        {
            _control.FixedInputLengthNumericUpDown.ValueChanged -= new System.EventHandler(this.FixedInputLengthNumericUpDown_ValueChanged);
            
            _control.FixedInputLengthNumericUpDown.Value = 1;       // default to 1

            // if current insight is wafer online
            if ((_connection != null) && (_connection.ValidWaferJob) == true)
            {
                SolmetorInSight insight = _connection.InSight;
                if (insight == null)
                {
                    return;
                }
                SolmetorSettings settings = insight.Sensor.GetSettings();
                // NumericUpDown throws ArgumentOutOfRangeException when the assigned value lies
                // outside its Minimum to Maximum range, so the box's range must cover every length
                // the sensor can report.
                _control.FixedInputLengthNumericUpDown.Value = settings.SerialPort1Settings.FixedInputLength;
            }

            _control.FixedInputLengthNumericUpDown.ValueChanged += new System.EventHandler (this.FixedInputLengthNumericUpDown_ValueChanged);
        }

        /// <summary>
        /// Writes the fixed-length box value to the sensor, casting the decimal to int. An unused
        /// port is given a mode from the data-mode combo first.
        /// </summary>
        void FixedInputLengthNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // if no value selected then do nothing
            if ((_connection != null) && (_connection.ValidWaferJob) == true)
            {
                SolmetorInSight insight = _connection.InSight;
                if (insight == null)
                {
                    return;
                }
                SolmetorSettings settings = insight.Sensor.GetSettings();
                if (settings == null)
                    return;

                if (settings.SerialPort1Settings.Mode == SolmetorMode.Unused)
                    ResetSerialMode(settings);

                settings.SerialPort1Settings.FixedInputLength = (int)_control.FixedInputLengthNumericUpDown.Value;
                insight.Sensor.SetSettings(settings);
            }
        }

        /// <summary>
        /// Shows the sensor's input terminator and its readable name. The default is 13, which
        /// convertToAsciiString shows as "CR".
        /// </summary>
        void SensorToGuiInputTerminator()
        {
            _control.InputTerminatorNumericUpDown.ValueChanged -= new System.EventHandler(InputTerminatorNumericUpDown_ValueChanged);
            
            _control.InputTerminatorNumericUpDown.Value = 13;       // default to 13
            // Both terminator labels are blanked here. SensorToGuiOutputTerminator fills only the
            // output label, so it must run after this method or the output label stays blank.
            _control.InputTermValueLabel.Text = " ";
            _control.OutputTermValueLabel.Text = " ";

            // if current insight is wafer online
            if ((_connection != null) && (_connection.ValidWaferJob) == true)
            {
                SolmetorInSight insight = _connection.InSight;
                if (insight == null)
                {
                    return;
                }
                SolmetorSettings settings = insight.Sensor.GetSettings();
                _control.InputTerminatorNumericUpDown.Value = settings.SerialPort1Settings.InputTerminator;
                // The label is built from the box value after assignment, so it always names the
                // value actually shown.
                _control.InputTermValueLabel.Text = convertToAsciiString((int)_control.InputTerminatorNumericUpDown.Value);
            }

            _control.InputTerminatorNumericUpDown.ValueChanged += new System.EventHandler(this.InputTerminatorNumericUpDown_ValueChanged);
        }

        /// <summary>
        /// Saves the input terminator to the sensor and then updates its label. The label is
        /// updated only when the write path is taken, so without a valid job the label can lag
        /// behind the box.
        /// </summary>
        void InputTerminatorNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // if no value selected then do nothing
            if ((_connection != null) && (_connection.ValidWaferJob) == true)
            {
                SolmetorInSight insight = _connection.InSight;
                if (insight == null)
                {
                    return;
                }
                SolmetorSettings settings = insight.Sensor.GetSettings();
                if (settings == null)
                    return;

                if (settings.SerialPort1Settings.Mode == SolmetorMode.Unused)
                    ResetSerialMode(settings);

                // The decimal box value is cast to int, and -1 is the value that
                // convertToAsciiString names "CRLF".
                settings.SerialPort1Settings.InputTerminator = (int)_control.InputTerminatorNumericUpDown.Value;
                insight.Sensor.SetSettings(settings);
                _control.InputTermValueLabel.Text = convertToAsciiString((int)_control.InputTerminatorNumericUpDown.Value);
            }
        }

        /// <summary>
        /// Turns a terminator code into a display string. -1 gives "CRLF", 0 to 32 and 127 give
        /// their ASCII control-character names, and every other value is cast to a char and shown
        /// as that character. For example, 13 gives "CR" and 65 gives "A".
        /// </summary>
        public String convertToAsciiString(int val)
        {
            String theString;
            Char theChar;

            switch (val)
            {
                case -1: theString = "CRLF"; break;
                case 0: theString = "NULL"; break;
                case 1: theString = "SOH"; break;
                case 2: theString = "STX"; break;
                case 3: theString = "ETX"; break;
                case 4: theString = "EOT"; break;
                case 5: theString = "ENQ"; break;
                case 6: theString = "ACK"; break;
                case 7: theString = "BEL"; break;
                case 8: theString = "BS"; break;
                case 9: theString = "TAB"; break;
                case 10: theString = "NL"; break;
                case 11: theString = "VT"; break;
                case 12: theString = "NP"; break;
                case 13: theString = "CR"; break;
                case 14: theString = "SO"; break;
                case 15: theString = "SI"; break;
                case 16: theString = "DLE"; break;
                case 17: theString = "DC1"; break;
                case 18: theString = "DC2"; break;
                case 19: theString = "DC3"; break;
                case 20: theString = "DC4"; break;
                case 21: theString = "NAK"; break;
                case 22: theString = "SYN"; break;
                case 23: theString = "ETB"; break;
                case 24: theString = "CAN"; break;
                case 25: theString = "EM"; break;
                case 26: theString = "SUB"; break;
                case 27: theString = "ESC"; break;
                case 28: theString = "FS"; break;
                case 29: theString = "GS"; break;
                case 30: theString = "RS"; break;
                case 31: theString = "US"; break;
                case 32: theString = "SP"; break;
                case 127: theString = "DEL"; break;
                // In the default unchecked context, the cast to char keeps only the low 16 bits,
                // so negative values other than -1, and values above 65535, still produce a
                // character rather than an error.
                default: theChar = (Char)val; theString = theChar.ToString(); break;
            }

            return theString;
        }

        /// <summary>
        /// Shows the sensor's output terminator and fills the output label that
        /// SensorToGuiInputTerminator blanked. The default is 13 when there is no valid wafer job.
        /// </summary>
        void SensorToGuiOutputTerminator()
        {
            _control.OutputTerminatorNumericUpDown.ValueChanged -= new System.EventHandler(this.OutputTerminatorNumericUpDown_ValueChanged);
            
            _control.OutputTerminatorNumericUpDown.Value = 13;       // default to 13

            // if current insight is wafer online
            if ((_connection != null) && (_connection.ValidWaferJob) == true)
            {
                SolmetorInSight insight = _connection.InSight;
                if (insight == null)
                {
                    return;
                }
                SolmetorSettings settings = insight.Sensor.GetSettings();
                // The same ArgumentOutOfRangeException rule as for the other numeric boxes applies
                // if the sensor value lies outside the box's range.
                _control.OutputTerminatorNumericUpDown.Value = settings.SerialPort1Settings.OutputTerminator;
                _control.OutputTermValueLabel.Text = convertToAsciiString((int)_control.OutputTerminatorNumericUpDown.Value);
            }

            _control.OutputTerminatorNumericUpDown.ValueChanged += new System.EventHandler(this.OutputTerminatorNumericUpDown_ValueChanged);
        }

        /// <summary>
        /// Saves the output terminator to the sensor and then shows its readable name, following
        /// the same steps as the input terminator handler.
        /// </summary>
        void OutputTerminatorNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // if no value selected then do nothing
            if ((_connection != null) && (_connection.ValidWaferJob) == true)
            {
                SolmetorInSight insight = _connection.InSight;
                if (insight == null)
                {
                    return;
                }
                SolmetorSettings settings = insight.Sensor.GetSettings();
                if (settings == null)
                    return;

                if (settings.SerialPort1Settings.Mode == SolmetorMode.Unused)
                    ResetSerialMode(settings);

                settings.SerialPort1Settings.OutputTerminator = (int)_control.OutputTerminatorNumericUpDown.Value;
                insight.Sensor.SetSettings(settings);
                _control.OutputTermValueLabel.Text = convertToAsciiString((int)_control.OutputTerminatorNumericUpDown.Value);
            }
        }
        #endregion serial tab update

        /// <summary>
        /// Sends the selected auto-score option to the sensor only when there is a valid wafer job,
        /// the list has items and the index is between 0 and 2.
        /// </summary>
        void AutoScoreComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // if no value selected then do nothing
            // if current insight is wafer online
            if ((_connection != null) && (_connection.ValidWaferJob) == true)
            {
                if (_control.AutoScoreComboBox.Items.Count == 0)
                {
                    return;
                }
                int selectedScore = _control.AutoScoreComboBox.SelectedIndex;
                // -1 (no selection) and any index past the three known options are ignored, so
                // nothing is sent.
                if (selectedScore < 0 || selectedScore > 2)
                {
                    return; // AutoScoreAllowOther = 0, AutoScoreAllowDigitsOnly = 1, AutoScoreAllowAlphaNumeric = 2
                }
                _connection.SetAutoScoreNonAlphaNumeric(selectedScore);
            }
        }

        /// <summary>
        /// Selects the auto-score entry that the connection reports. A null reference leaves the
        /// selection unchanged.
        /// </summary>
        void SensorToGuiAutoScoreNonAlphaNumeric()
        {
            // if current insight is wafer online
            if ((_connection != null) && (_connection.ValidWaferJob) == true)
            {
                IntReference reference = _connection.GetAutoScoreNonAlphaNumeric();
                if (reference != null)
                {
                    // The value is cast to int and used as the index, so it must lie in the
                    // combo's range or SelectedIndex throws ArgumentOutOfRangeException. The
                    // change handler is not detached here, so if it is subscribed the selection is
                    // sent back through SetAutoScoreNonAlphaNumeric.
                    _control.AutoScoreComboBox.SelectedIndex = (int)reference.Value;
                }
            }
        }

        void AllowRotatedAndArcCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Copies the checkbox state into RotateAndBendEditingEnabled on every change, with no
            // connection check.
            RotateAndBendEditingEnabled = _control.AllowRotatedAndArcCheckBox.Checked;
        }

        void SetAllowRotatedAndArcCheckBox()
        {
            // Setting Checked to a new value raises CheckedChanged, so if that handler is
            // subscribed, RotateAndBendEditingEnabled is also set to true.
            _control.AllowRotatedAndArcCheckBox.Checked = true;                        // Default value
        }

        #region Run Tab
        // Editted version of TelvarenTuning's RunTab method, removing filter control, summary control, and ImageControl/Live Image
        public void RunTab()
        {
            // Rebuilds the run tab in a fixed order: clear statistics, wire the reset button, copy
            // settings to the GUI, then set up the manual retry tab.
            ClearStats();
            SetupRunTabControls();
            CopyRunTabSettingsToGui();

            SetupManualRetryTab();
        }

        // Editted version of TelvarenTuning's SetupRunTabControls() method, removing filter control, summary control, and ImageControl/Live Image
        public void SetupRunTabControls()
        {
            // Removing before adding leaves exactly one subscription, even when this method runs
            // many times. Removing a delegate that is not subscribed has no effect.
            _control.ResetButton.Click -= new System.EventHandler(ResetButton_Click);
            _control.ResetButton.Click += new System.EventHandler(ResetButton_Click);
        }

        // Editted version of TelvarenTuning's CopyRunTabSettingsToGui() method, removing filter control, summary control, and ImageControl/Live Image
        protected void CopyRunTabSettingsToGui()
        {
            // Shows the online state, then clears the statistics and mark graphics before
            // refreshing from the summary. This means statistics are cleared again even when
            // RunTab has already done so.
            SensorToGuiOnline();
            ClearStats();
            ClearMarkGraphics();

            UpdateFromSummary(false);
        }

        // Editted version of TelvarenTuning's SetRunTabControlsEnabled() method, removing filter control, summary control, and ImageControl/Live Image
        protected void SetRunTabControlsEnabled()
        {
            // Returns without changing the reset button when there is no connection.
            if (_connection == null) { return; }

            var liveAcq = _connection.GetLiveAcquisition();
            bool bLiveAcquisition = (liveAcq != null) && (liveAcq.Value);

            // The gate here also needs a valid wafer job and a connection state other than Failed,
            // on top of the conditions the serial tab checks.
            bool bEnabled = this._connection != null &&
                _connection.ValidWaferJob &&
                !IsGraphicEditing &&
                !bLiveAcquisition &&
				!filterEditing &&
				!tuning &&
				_connection.State != SolmetorInSightState.Failed &&
				_connection.Access == SolmetorInSightSecurityAccess.Administrator;

            // The reset button also needs soft-online off, so it stays disabled while the sensor
            // is online even if every other condition passes.
            _control.ResetButton.Enabled = bEnabled && _connection.SoftOnlineOff &&
				_connection.Access == SolmetorInSightSecurityAccess.Administrator;
        }
        #endregion Run Tab

        public void OnAnyConfigEnabledChanged()
        {
            // The only effect is to refresh the read button's state.
            UpdateReadButtonState();
        }


        public void AnyConfigEnabledChanged(bool anyConfigEnabled)
        {
            // Stores the flag without refreshing any control. OnAnyConfigEnabledChanged is the
            // method that updates the read button.
            this.anyConfigEnabled = anyConfigEnabled;
        }
        public bool AnyConfigEnabled
        {
            get
            {
                return anyConfigEnabled;
            }
        }

        private void CheckRecoveryModeStatus()
        {
            // No connection, no valid wafer job or active tuning ends the check without updating
            // the status bar.
            if (_connection == null) { return;  }
            if (!_connection.ValidWaferJob || tuning) { return; }

            var val = _connection.GetWaferRecoveryMode().Value;
            // Recovery counts as active when the mode value is positive and the sensor is not
            // soft-online off. For example, 1.0 while online gives true, and 1.0 while soft-online
            // off, or 0.0 at any time, gives false.
            bool newState = (val > 0.0f) && !_connection.SoftOnlineOff;
            // Recovery changes are handled only when TestFeature421 is true and the new state
            // differs from AlreadyInRecovery. Repeated calls with an unchanged state do nothing
            // here.
            if (_connection.TestFeature421() && _control.AlreadyInRecovery != newState)
            {
                // The flag is stored first, so later calls see the new state. The contrast filter,
                // manual retry settings and an acquisition are then applied before the control
                // enters or leaves recovery.
                _control.AlreadyInRecovery = newState;
                RecoveryModeContrastFilter(newState);
                CopyManualRetrySettingsToGUI();
                do_Acquire(-99);  // send negative value to acquire call so that we know it is programatic
                if (newState)
                {
                    _control.EnterRecoveryMode();
                }
                else
                {
                    _control.ExitRecoveryMode();
                }

                // The read button is refreshed after the recovery transition so its state reflects
                // the new mode.
                UpdateReadButtonState();
            }

            // The status bar is refreshed on every call that passes the guards, whether or not the
            // recovery state changed.
            StatusBarUpdate(ConnectionInfoId.NULL);
        }
    }
}
