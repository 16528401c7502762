using Resources = Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// A controller class for the Serial Settings control.
    /// </summary>
    public class SerialSettingsController
    {
        /// <summary>
        /// The UI.
        /// </summary>
        private readonly ISerialSettingsView mView;

        /// <summary>
        /// A reference to our serial settings object.
        /// </summary>    
        private SolmetorSerialSettings mSerialSettings;

        /// <summary>
        /// A reference to our settings object.
        /// </summary>    
        private SolmetorSettings mSettings;

        /// <summary>
        /// A reference to our sensor object.
        /// </summary>    
        private SolmetorInSight mInSight;

        /// <summary>
        /// A reference to our Expansion IO object.
        /// </summary>    
        private SolmetorExpansionIOSettings mExpansionIOSettings;

        /// <summary>
        /// Is the current sensor/model compatible with the expansion IO module.
        /// </summary>    
        private bool mExpansionModuleSupported;

        /// <summary>
        /// The current mode that connection settings are set to.
        /// </summary>    
        private SolmetorMode mCurrentMode;

        /// <summary>
        /// Min value for packet size.
        /// </summary>  
        private const int MinDeviceNetIOPacketSize = 1;

        /// <summary>
        /// Max value for packet size.
        /// </summary>  
        private const int MaxDeviceNetIOPacketSize = 255;

        /// <summary>
        /// Min value for fixed input length.
        /// </summary>  
        private const int MinFixedInputLength = 1;

        /// <summary>
        /// Max value for fixed input length.
        /// </summary>  
        private const int MaxFixedInputLength = 255;

        /// <summary>
        /// Min value for input terminator
        /// </summary>  
        private const int MinInputTerminatorSetting = 1;

        /// <summary>
        /// Max value for input terminator
        /// </summary>  
        private const int MaxInputTerminatorSetting = 255;

        /// <summary>
        /// Flag to indicate whether or not the expansion IO module is attached.
        /// </summary>    
        private bool mExpansionIOAttached = false;


        /// <summary>
        /// Flags indicating if slow baud rates are supported.
        /// </summary>
        private bool mAllow1200 = true;

        /// <summary>
        /// Stays true until Settings is assigned. Both flags are written by
        /// SetSlowBaudRateSupportedFlag, so the baud list and the index mapping both depend on
        /// Settings being set before Subject.
        /// </summary>
        private bool mAllow2400 = true;

        /// <summary>
        /// The serial port modes in the order they appear in the mode combo box.
        /// </summary>
        private readonly System.Collections.Generic.List<SolmetorMode> mIndexToMode = new System.Collections.Generic.List<SolmetorMode>();

        /// <summary>
        /// Construct a serial settings controller given a serial settings control.
        /// </summary>
        /// <param name="iControl"></param>
        public SerialSettingsController( ISerialSettingsView iControl )
        {
            // The view is held for the controller's lifetime. Every other member writes to it
            // without a null check, so iControl must not be null.
            mView = iControl;
        }

        /// <summary>
        /// Gets/sets the serial settings object.
        /// </summary>    
        public SolmetorSerialSettings Subject
        {
            get { return mSerialSettings; }
            set
            {
                mSerialSettings = value;
                if( mSerialSettings != null)
                {
                    // Single IO here means the Expansion IO module is the active IO module. It is
                    // read from mSettings, so Settings must be assigned first or this is always
                    // false.
                    bool singleIO = (mSettings != null) && (mSettings.ActiveIOModule == SolmetorIOModule.CIO_Expansion);

                    // Modes come first because we need to choose one before
                    // we can figure out the other indices.
                    mCurrentMode = mSerialSettings.Mode;
                    // Mode drives the index lookups below. ModeValueToIndex uses mIndexToMode, so
                    // InSight should be assigned first; with an empty list every mode maps to
                    // index 0.
                    int modeIndex = ModeValueToIndex( mSerialSettings.Mode );
                    mView.ModeIndex = modeIndex;
                    mView.BuildModeComboBoxList();

                    // This must run after the slow-baud flags are known. Example: with 1200 and
                    // 2400 both disallowed, BR9600 maps to index 3 - 2 = 1.
                    mView.BaudRateIndex = BaudRateValueToIndex( mSerialSettings.BaudRate, modeIndex);
                    mView.BuildBaudRateComboBoxList( mAllow1200, mAllow2400 );

                    // With single IO, the view always shows eight data bits and one stop bit,
                    // whatever the device reports. UpdateEnables also disables both boxes in that
                    // case.
                    if (singleIO)
                    {
                        //  Story 6314 - In the case of Single IO, the serial port is no longer
                        //  configurable in this way.  So force to the default values.
                        mView.DataBitsIndex = DataBitsValueToIndex(SolmetorDataBits.Bits8);                        
                        mView.StopBitsIndex = StopBitsValueToIndex(SolmetorStopBits.Bits1);
                    }
                    else
                    {
                        mView.DataBitsIndex = DataBitsValueToIndex(mSerialSettings.DataBits);                        
                        mView.StopBitsIndex = StopBitsValueToIndex(mSerialSettings.StopBits);
                    }
                    
                    mView.BuildDataBitsComboBoxList();
                    mView.BuildStopBitsComboBoxList();

                    mView.ParityIndex = ParityValueToIndex(mSerialSettings.Parity);
                    mView.BuildParityComboBoxList();

                    mView.HandshakeIndex = HandshakeValueToIndex(mSerialSettings.Handshake);
                    mView.BuildHandshakeComboBoxList();

                    mView.TriggerOnFirstByte = mSerialSettings.TriggerOnFirstByteEnabled;

                    // Packet sizes outside 1..255 are shown as 1, so the spinner never gets an
                    // out-of-range value. For example, a stored 0 is displayed as 1.
                    if (mSerialSettings.DeviceNetReceiveLength >= MinDeviceNetIOPacketSize &&
                        mSerialSettings.DeviceNetReceiveLength <= MaxDeviceNetIOPacketSize)
                    {
                        mView.InputPacketSize = mSerialSettings.DeviceNetReceiveLength;
                    }
                    else
                    {
                        mView.InputPacketSize = MinDeviceNetIOPacketSize;
                    }

                    if (mSerialSettings.DeviceNetSendLength >= MinDeviceNetIOPacketSize
                        && mSerialSettings.DeviceNetSendLength <= MaxDeviceNetIOPacketSize)
                    {
                        mView.OutputPacketSize = mSerialSettings.DeviceNetSendLength;
                    }
                    else
                    {
                        mView.OutputPacketSize = MinDeviceNetIOPacketSize;
                    }

                    mView.UseFixedInputLength = mSerialSettings.FixedInputLengthEnabled;
                    mView.OutputTerminator = mSerialSettings.OutputTerminator;
                    // Refreshes the output terminator text, which the view does not derive on its
                    // own.
                    OnOutputTerminatorChanged(mSerialSettings.OutputTerminator);


                    // Same clamping as the packet sizes: a stored fixed length outside 1..255 is
                    // displayed as 1.
                    if ((mSerialSettings.FixedInputLength >= MinFixedInputLength) &&
                        (mSerialSettings.FixedInputLength <= MaxFixedInputLength))
                    {
                        mView.FixedInputLength = mSerialSettings.FixedInputLength;
                    }
                    else
                    {
                        mView.FixedInputLength = MinFixedInputLength;
                    }


                    if ((mSerialSettings.InputTerminator >= MinInputTerminatorSetting) &&
                        (mSerialSettings.InputTerminator <= MaxInputTerminatorSetting))
                    {
                        mView.InputTerminator = mSerialSettings.InputTerminator;
                    }
                    else
                    {                        
                        // Equals MinInputTerminatorSetting. Out-of-range terminators, including
                        // -1, fall back to 1 here.
                        mView.InputTerminator = 1;
                    }

                    // Reads the value back from the view so the label matches the clamped value
                    // rather than the raw setting.
                    OnInputTerminatorChanged(this.mView.InputTerminator);


                    // Called last, so the panel visibility and enable states see every field
                    // already set above.
                    this.OnSelectedModeIndexChanged(ModeValueToIndex(mSerialSettings.Mode));
                    this.OnUseFixedInputLengthChanged(mSerialSettings.FixedInputLengthEnabled);
                }
            }
        }

        void SetSlowBaudRateSupportedFlag( SolmetorSettings settings, bool expansionIOAttached )
        {
            // Overwrites both flags, so the 1200/2400 choices reflect only the latest Settings
            // assignment.
            settings.GetSlowBaudRateSupportedFlags( expansionIOAttached, out mAllow1200, out mAllow2400);
        }

        /// <summary>
        /// Specifies the Sensor to get serial port settings from.
        /// </summary>
        public SolmetorInSight InSight
        {
            get { return mInSight; }
            set
            {
                mInSight = value;
                UpdateModes(mInSight);
            }
        }
        
        void UpdateModes(SolmetorInSight insight)
        {
            // The list is rebuilt on every assignment. Combo positions are only valid against the
            // most recent call, so reassigning InSight shifts mode indices.
            mIndexToMode.Clear();
            System.Collections.Generic.List<string> modeChoices = new System.Collections.Generic.List<string>();
            modeChoices.Add(Resources.InSightDisplay.SerialSettings_Text);
            mIndexToMode.Add(SolmetorMode.Text);
            modeChoices.Add(Resources.InSightDisplay.SerialSettings_Native);
            mIndexToMode.Add(SolmetorMode.Native);
            // A null sensor offers every mode. DeviceNET is listed only for firmware below 5.1.0.
            if (insight == null || insight.Sensor.Version.CompareTo(5, 1, 0) < 0)
            {
                modeChoices.Add(Resources.InSightDisplay.SerialSettings_DeviceNET);
                mIndexToMode.Add(SolmetorMode.DeviceNet);
            }
            if (insight == null || !insight.Sensor.Is2000Series)
            {
                modeChoices.Add(Resources.InSightDisplay.SerialSettings_Motoman);
                mIndexToMode.Add(SolmetorMode.Motoman);
            }
            // Kuka is listed only for firmware at or above the five-part version shown here.
            if (insight == null || insight.Sensor.Version.CompareTo(new SolmetorHostVersion(3, 30, 0, 2, 258)) >= 0)
            {
                modeChoices.Add(Resources.InSightDisplay.SerialSettings_Kuka);
                mIndexToMode.Add(SolmetorMode.Kuka);
            }
            // Unused is always last, so its index depends on how many optional modes were added
            // before it.
            modeChoices.Add(Resources.InSightDisplay.SerialSettings_Unused);
            mIndexToMode.Add(SolmetorMode.Unused);
            mView.SetModes(modeChoices.ToArray());
        }


        /// <summary>
        /// Gets/sets the sensor settings object.
        /// </summary>    
        public SolmetorSettings Settings
        {
            get { return mSettings; }
            set
            {
                mSettings = value;
                if( mSettings != null )
                {
                    mExpansionIOSettings = mSettings.ExpansionIOSettings;

                    mExpansionModuleSupported = mSettings.ExpansionIOSupported;

                    // Special logic for In-Sight 3000's that do not support the expansion module
                    if (mExpansionModuleSupported && (mSettings.ModelNumber != "3000"))
                    {
                        // mExpansionIOAttached is only ever set inside this branch. A later
                        // Settings without expansion settings keeps the previous value.
                        if(mExpansionIOSettings != null)
                        {
                            // More special logic for In-Sight 3000's.  They can have null Expansion IO
                            // settings.
                            mExpansionIOAttached = (mSettings.ActiveIOModule != SolmetorIOModule.CIO_Standard);
                        }
                        if (mExpansionIOSettings != null && mExpansionIOAttached)
                        {
                            // Appliance has an Expansion IO module attached
                            mView.ExpansionIOAttachedLabelVisible = true;
                            SetSlowBaudRateSupportedFlag(mSettings, true);
                        }
                        else
                        {
                            // Do not show Expansion IO message
                            mView.ExpansionIOAttachedLabelVisible = false;
                            SetSlowBaudRateSupportedFlag(mSettings, false);
                        }
                    }
                    else
                    {
                        // Do not show Expansion IO message
                        mView.ExpansionIOAttachedLabelVisible = false;
                        // Model number is not Expansion IO capable so hide message
                        SetSlowBaudRateSupportedFlag(mSettings, false);
                    }
                }
            }
        }

        /// <summary>
        /// Get the combobox index that represents the given mode value
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        private int ModeValueToIndex( SolmetorMode mode )
        {
            // An unknown mode, or an empty list, maps to 0, which is Text whenever the list is
            // populated.
            int ret = 0;
            for (int i=0;i<mIndexToMode.Count; ++i)
            {
                SolmetorMode aMode = mIndexToMode[i];
                if( mode == aMode )
                {
                    ret = i;
                    break;
                }
            }
            return ret;            
        }

        /// <summary>
        /// Get the serial port mode corresponding to the combobox index given.
        /// </summary>
        /// <param name="index"></param>
        private SolmetorMode ModeIndexToValue(int index)
        {
            // Out-of-range indices, such as -1 when nothing is selected, map to Text.
            SolmetorMode mode = SolmetorMode.Text;
            if (index >= 0 && index < mIndexToMode.Count)
            {
                mode = mIndexToMode[index];
            }
            return mode;
        }

        /// <summary>
        /// Get the combobox index that represents the given baud rate
        /// </summary>
        /// <param name="baudRate">The baud rate to look up.</param>
        /// <returns>index of combobox item.</returns>
        private int BaudRateValueToIndex( SolmetorBaudRate baudRate, int modeIndex )
        {
            int ret = 0;
            switch( baudRate )
            {
                case SolmetorBaudRate.Baud1200:
                {
                    ret = 0;
                }
                break;
                case SolmetorBaudRate.Baud2400:
                {
                    ret = 1;
                }
                break;
                case SolmetorBaudRate.Baud4800:
                {
                    ret = 2;
                }
                break;
                case SolmetorBaudRate.Baud9600:
                {
                    ret = 3;
                }
                break;
                case SolmetorBaudRate.Baud19200:
                {
                    ret = 4;
                }
                break;
                case SolmetorBaudRate.Baud38400:
                {
                    ret = 5;
                }
                break;
                case SolmetorBaudRate.Baud57600:
                {
                    ret = 6;
                }
                break;
                case SolmetorBaudRate.Baud115200:
                {
                    ret = 7;
                }
                break;
                default:
                    ret = 0;
                    break;
            }

            // Story 5465 - 1200 and 2400 not allowed with single IO.  Collapse list.
            if (mAllow1200 == false)
                ret--;

            if (mAllow2400 == false)
                ret--;

            if (ret < 0)
                ret = 0;

            return ret;
        }

        /// <summary>
        /// Get the baud rate corresponding to the combobox index given.
        /// </summary>
        /// <param name="index"></param>
        private SolmetorBaudRate BaudRateIndexToValue( int index, int modeIndex )
        {
            SolmetorBaudRate baudRate = SolmetorBaudRate.Baud1200;

            // Story 5465 - 1200 and 2400 not allowed with single IO.  Collapse list.
            if (mAllow1200 == false)
                index++;

            if (mAllow2400 == false)
                index++;

            // An index past 7 falls back to BR1200, even when 1200 is disallowed.
            switch( index )
            {
                case 0:
                {
                    baudRate = SolmetorBaudRate.Baud1200;
                }
                break;
                case 1:
                {
                    baudRate = SolmetorBaudRate.Baud2400;
                }
                break;
                case 2:
                {
                    baudRate = SolmetorBaudRate.Baud4800;
                }
                break;
                case 3:
                {
                    baudRate = SolmetorBaudRate.Baud9600;
                }
                break;
                case 4:
                {
                    baudRate = SolmetorBaudRate.Baud19200;
                }
                break;
                case 5:
                {
                    baudRate = SolmetorBaudRate.Baud38400;
                }
                break;
                case 6:
                {
                    baudRate = SolmetorBaudRate.Baud57600;
                }
                break;
                case 7:
                {
                    baudRate = SolmetorBaudRate.Baud115200;
                }
                break;
                default:
                    baudRate = SolmetorBaudRate.Baud1200;
                    break;
            }

            return baudRate;
        }

        /// <summary>
        /// Get the combobox index that represents the given data bits
        /// </summary>
        /// <param name="dataBits"></param>
        /// <returns></returns>
        private int DataBitsValueToIndex( SolmetorDataBits dataBits )
        {
            int ret = 0;
            // The combo order is Seven then Eight. Any value other than Eight shows as Seven.
            if (dataBits == SolmetorDataBits.Bits8)
            {
                ret = 1;
            }
            return ret;
        }

        /// <summary>
        /// Get the data bits corresponding to the combobox index given.
        /// </summary>
        /// <param name="index"></param>
        private SolmetorDataBits DataBitsIndexToValue(int index)
        {
            SolmetorDataBits dataBits = SolmetorDataBits.Bits7;
            if( index == 1 )
            {
                dataBits = SolmetorDataBits.Bits8;
            }
            return dataBits;
        }

        /// <summary>
        /// Get the combobox index that represents the given stop bits
        /// </summary>
        /// <param name="stopBits"></param>
        /// <returns></returns>
        private int StopBitsValueToIndex(SolmetorStopBits stopBits)
        {
            int ret = 0;
            // The combo order is One then Two. Any other stop-bits value shows as One.
            if( stopBits == SolmetorStopBits.Bits2 )
            {
                ret = 1;
            }
            return ret;
        }

        /// <summary>
        /// Get the stop bits corresponding to the combobox index given.
        /// </summary>
        /// <param name="index"></param>
        private SolmetorStopBits StopBitsIndexToValue(int index)
        {
            SolmetorStopBits stopBits = SolmetorStopBits.Bits1;
            if( index == 1 )
            {
                stopBits = SolmetorStopBits.Bits2;
            }
            return stopBits;
        }

        /// <summary>
        /// Get the combobox index that represents the given parity choice
        /// </summary>
        /// <param name="parity"></param>
        /// <returns></returns>
        private int ParityValueToIndex( SolmetorParity parity )
        {
            int ret = 0;
            switch( parity )
            {
                case SolmetorParity.None:
                {
                    ret = 0;
                }
                break;
                case SolmetorParity.Odd:
                {
                    ret = 1;
                }
                break;
                case SolmetorParity.Even:
                {
                    ret = 2;
                }
                break;
                default:
                    ret = 0;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Get the parity choice corresponding to the combobox index given.
        /// </summary>
        /// <param name="index"></param>
        private SolmetorParity ParityIndexToValue( int index )
        {
            SolmetorParity parity = SolmetorParity.None;
            switch( index )
            {
                case 0:
                {
                    parity = SolmetorParity.None;
                }
                break;
                case 1:
                {
                    parity = SolmetorParity.Odd;
                }
                break;
                case 2:
                {
                    parity = SolmetorParity.Even;
                }
                break;
                default:
                    parity = SolmetorParity.None;
                    break;
            }
            return parity;
        }

        /// <summary>
        /// Get the combobox index that represents the given handshake choice
        /// </summary>
        /// <param name="handshake"></param>
        /// <returns></returns>
        private int HandshakeValueToIndex( SolmetorHandshake handshake )
        {
            int ret = 0;
            switch( handshake )
            {
                case SolmetorHandshake.None:
                {
                    ret = 0;
                }
                break;
                case SolmetorHandshake.Hardware:
                {
                    ret = 1;
                }
                break;
                case SolmetorHandshake.XonXoff:
                {
                    ret = 2;
                }
                break;
                default:
                    ret = 0;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Get the handshake choice corresponding to the combobox index given.
        /// </summary>
        /// <param name="index"></param>
        private SolmetorHandshake HandshakeIndexToValue( int index )
        {
            SolmetorHandshake handshake = SolmetorHandshake.None;
            switch( index )
            {
                case 0:
                {
                    handshake = SolmetorHandshake.None;
                }
                break;
                case 1:
                {
                    handshake = SolmetorHandshake.Hardware;
                }
                break;
                case 2:
                {
                    handshake = SolmetorHandshake.XonXoff;
                }
                break;
                default:
                    handshake = SolmetorHandshake.None;
                    break;
            }
            return handshake;
        }

        /// <summary>
        /// Index i names control character i, and index 32 names the space. The whole table is used
        /// for display only.
        /// </summary>
        static readonly string[] extChars = { "none", "SOH", "STX", "ETX", "EOT", "ENQ", "ACK", "BEL", "BS", "HT", "LF", "VT", "FF", "CR", "SO", "SI", "DLE", "DC1", "DC2", "DC3", "DC4", "NAK", "SYN", "ETB", "CAN", "EM", "SUB", "ESC", "FS", "GS", "RS", "US", "SPC" };
        /// <summary>
        /// Map an integer to a string to show in a combo box
        /// </summary>
        /// <param name="terminator">An integer describing an input or output terminator is us serial settings.</param>
        /// <returns>A string which the terminator represents.</returns>
        private string TerminatorToString(int terminator)
        {
            // -1 stands for the CR+LF pair and is shown as "CRLF".
            if (terminator == -1)
            {
                return "CRLF";
            }
            if(terminator < extChars.Length)
            {
                return extChars[terminator];
            }
            else
            {
                // Values 33 and above are shown as the character itself. Negative values other
                // than -1 would throw an index exception at line 669.
                return string.Empty + (char)terminator;
            }
        }

        /// <summary>
        /// Updates the serial settings object from the control.
        /// </summary>
        public void UpdateSerialSettingsFromControls()
        {
            // Mode is written first because the branches below test the newly stored mode.
            int modeIndex = mView.ModeIndex;

            // Requires Subject to be non-null. OnOK guards this, but direct callers must check for
            // themselves.
            mSerialSettings.Mode = ModeIndexToValue( modeIndex );
            mSerialSettings.BaudRate = BaudRateIndexToValue( mView.BaudRateIndex, modeIndex );
            mSerialSettings.DataBits = DataBitsIndexToValue(mView.DataBitsIndex);
            mSerialSettings.Parity = ParityIndexToValue(mView.ParityIndex);
            // Any ArgumentException from the setter leaves the previous stop bits unchanged rather
            // than aborting the save.
            try
            {
                mSerialSettings.StopBits = StopBitsIndexToValue(mView.StopBitsIndex);
            }
            catch (System.ArgumentOutOfRangeException)
            {
                // ex = "value to convert is not defined for enumeration type"
                // just ignore this and don't update stop bits.
            }
            catch (System.ArgumentException)
            {
                // ex = "value to convert is not an integral type"
                // just ignore this and don't update stop bits.
            }
            try
            {
                mSerialSettings.Handshake = HandshakeIndexToValue(mView.HandshakeIndex);
            }
            catch (System.ArgumentOutOfRangeException)
            {
                // ex = "value to convert is not defined for enumeration type"
                // just ignore this and don't update handshake.
            }
            catch (System.ArgumentException)
            {
                // ex = "value to convert is not an integral type"
                // just ignore this (fix for multiple enum handle 
                // types having same enum value).
            }

            // Only fields belonging to the selected mode are written. Values for other modes keep
            // their stored settings.
            if (mSerialSettings.Mode == SolmetorMode.DeviceNet)
            {
                mSerialSettings.TriggerOnFirstByteEnabled = mView.TriggerOnFirstByte;
                mSerialSettings.DeviceNetReceiveLength = mView.InputPacketSize;
                mSerialSettings.DeviceNetSendLength = mView.OutputPacketSize;

            }
            else if (mSerialSettings.Mode == SolmetorMode.Text || mSerialSettings.Mode == SolmetorMode.Native)
            {
                mSerialSettings.FixedInputLengthEnabled = mView.UseFixedInputLength;
                // Only one of fixed length or input terminator is saved, depending on the
                // checkbox.
                if (mSerialSettings.FixedInputLengthEnabled)
                {
                    mSerialSettings.FixedInputLength = mView.FixedInputLength;
                }
                else
                {
                    mSerialSettings.InputTerminator = mView.InputTerminator;
                }
                mSerialSettings.OutputTerminator = mView.OutputTerminator;
            }
        }

        /// <summary>
        /// Update contents when dialog OK button pressed.
        /// </summary>
        public void OnOK()
        {
            if (mSerialSettings != null)
            {
                this.UpdateSerialSettingsFromControls();
            }
        }

        /// <summary>
        /// A delegate to indicate when the user selects a new fixed input size.
        /// </summary>
        /// <param name="fixedInputLength">The new value.</param>
        public void OnFixedInputLengthChanged(int fixedInputLength)
        {
        }

        /// <summary>
        /// A delegate to indicate when the user selects a new input terminator.
        /// </summary>
        /// <param name="inputTerminator">The new value.</param>
        public void OnInputTerminatorChanged(int inputTerminator)
        {
            // When fixed length is on, the label shows "none" from index 0, whatever terminator
            // value is held.
            if (mView.UseFixedInputLength == false)
            {
                mView.InputTerminatorChoice = TerminatorToString(inputTerminator);
            }
            else
            {
                mView.InputTerminatorChoice = TerminatorToString(0);
            }
        }

        /// <summary>
        /// A delegate to indicate when the user selects a new output terminator.
        /// </summary>
        /// <param name="outputTerminator">The new value.</param>
        public void OnOutputTerminatorChanged(int outputTerminator)
        {
            mView.OutputTerminatorChoice = TerminatorToString( outputTerminator );
        }

        /// <summary>
        /// A delegate to indicate when the user selects a new packet input size.
        /// </summary>
        /// <param name="InputPacketSize">The new value.</param>
        public void OnInputPacketSizeChanged(int InputPacketSize)
        {
        }

        /// <summary>
        /// A delegate to indicate when the user selects a new packet output size.
        /// </summary>
        /// <param name="OutputPacketSize">The new value.</param>
        public void OnOutputPacketSizeChanged(int OutputPacketSize)
        {
        }

        /// <summary>
        /// A delegate to indicate when the user selects a new value in the baud rate combo box.
        /// </summary>
        /// <param name="SelectedBaudRateIndex">The new value.</param>
        public void OnSelectedBaudRateIndexChanged(int SelectedBaudRateIndex)
        {
        }

        /// <summary>
        /// A delegate to indicate when the user selects a new value in the data bits combo box.
        /// </summary>
        /// <param name="SelectedDataBitsIndex">The new value.</param>
        public void OnSelectedDataBitsIndexChanged(int SelectedDataBitsIndex)
        {
        }

        /// <summary>
        /// A delegate to indicate when the user selects a new value in the stop bits combo box.
        /// </summary>
        /// <param name="SelectedStopBitsIndex">The new value.</param>
        public void OnSelectedStopBitsIndexChanged(int SelectedStopBitsIndex)
        {
        }

        /// <summary>
        /// A delegate to indicate when the user selects a new value in the parity combo box.
        /// </summary>
        /// <param name="SelectedParityIndex">The new value.</param>
        public void OnSelectedParityIndexChanged(int SelectedParityIndex)
        {
        }

        /// <summary>
        /// A delegate to indicate when the user selects a new value in the flow control combo box.
        /// </summary>
        /// <param name="SelectedHandshakeIndex">The new value.</param>
        public void OnSelectedHandshakeIndexChanged(int SelectedHandshakeIndex)
        {
        }

        /// <summary>
        /// A delegate to indicate when the user selects a new mode.
        /// </summary>
        /// <param name="SelectedModeIndex"></param>
        public void OnSelectedModeIndexChanged(int SelectedModeIndex)
        {
            SolmetorMode mode = ModeIndexToValue(SelectedModeIndex);

            mCurrentMode = mode;

            if (mode == SolmetorMode.DeviceNet)
            {
                mView.DetailsGroupBoxVisible = true;
                mView.DeviceNetModeDetailsVisible = true;
                mView.NativeOrTextModeDetailsVisible = false;
            }
            else if( mode == SolmetorMode.Native || mode == SolmetorMode.Text )
            {
                mView.DetailsGroupBoxVisible = true;
                mView.DeviceNetModeDetailsVisible = false;
                mView.NativeOrTextModeDetailsVisible = true; 
            }
            else if( mode == SolmetorMode.Unused )
            {
                mView.DetailsGroupBoxVisible = false;
                mView.DeviceNetModeDetailsVisible = false;
                mView.NativeOrTextModeDetailsVisible = false;               
            }
            else if( mode == SolmetorMode.Kuka )
            {
                mView.DetailsGroupBoxVisible = false;
                mView.DeviceNetModeDetailsVisible = false;
                mView.NativeOrTextModeDetailsVisible = false;               
            }
            else
            {
                mView.DetailsGroupBoxVisible = false;
                mView.DeviceNetModeDetailsVisible = false;
                mView.NativeOrTextModeDetailsVisible = false;               
            }

            UpdateEnables();
        }

        void UpdateEnables()
        {
            // Recomputed from mSettings on every call, matching the rule used in Subject.
            bool singleIO = (mSettings != null) && (mSettings.ActiveIOModule == SolmetorIOModule.CIO_Expansion);

            // The following settings should only be enabled if we are offline
            // and in a mode that enables them.
            bool bUnused = (mCurrentMode == SolmetorMode.Unused);
            bool bDeviceNet = (mCurrentMode == SolmetorMode.DeviceNet);
            bool bKuka = (mCurrentMode == SolmetorMode.Kuka);
            bool bOffline = mView.Offline;
            bool bFixed = mView.UseFixedInputLength;

            // Every field is read-only unless the view reports offline, so edits are possible only
            // while the sensor is offline.
            mView.BaudRateEnabled = (!bUnused) && bOffline;
            mView.DataBitsEnabled = (!bUnused && !singleIO) && bOffline;
            mView.HandshakeEnabled = (!bUnused && !bDeviceNet) && bOffline;
            mView.ParityEnabled = (!bUnused) && bOffline;
            // Kuka mode and single IO both lock stop bits. DeviceNET locks only flow control.
            mView.StopBitsEnabled = (!bUnused && !bKuka && !singleIO) && bOffline;
            mView.UseFixedInputLengthEnabled = bOffline;
            mView.FixedInputLengthEnabled = bFixed && bOffline;
            mView.InputTerminatorEnabled = !bFixed && bOffline;
            mView.OutputTerminatorEnabled = bOffline;
        }

        /// <summary>
        /// A delegate to indicate when the user changes the trigger on first byte setting.
        /// </summary>
        /// <param name="TriggerOnFirstByte">The new value.</param>
        public void OnTriggerOnFirstByteChanged(bool TriggerOnFirstByte)
        {
        }

        /// <summary>
        /// A delegate to indicate when the user changes the fixed length setting.
        /// </summary>
        /// <param name="useFixedInputLength">The new value.</param>
        public void OnUseFixedInputLengthChanged(bool useFixedInputLength)
        {
            UpdateEnables();
            // Toggling fixed length changes the terminator label, so it is refreshed here.
            OnInputTerminatorChanged(mView.InputTerminator);
        }

    }
}
