using System;
using System.Runtime.InteropServices;
using Cognex.InSight.Config;
using Cognex.InSight.Internal.Util;
using Cognex.InSight.Util;

namespace Cognex.InSight.Sensor
{
    #region SolmetorSerialSettings

    /// <summary>
    /// Performs lower-level serial port communication using the settings in this object.
    /// </summary>
    /// <seealso cref="InSightSensor.SerialSettings"/>
    [Serializable]
    [Guid("8B95DA60-CB02-4840-A0AB-46DCDF0FD7AB")]
    public sealed class SolmetorSerialSettings : ICloneable
    {
        #region Constants

        private const int MIN_FIXED_INPUT_LENGTH = 1;
        private const int MAX_FIXED_INPUT_LENGTH = 255;
        private const int DEFAULT_INPUT_TERMINATOR_SETTING = 13; // decimal value of carriage-return
        private const int MIN_INPUT_TERMINATOR_SETTING = 1;
        private const int MAX_INPUT_TERMINATOR_SETTING = 255;
        private const int MIN_OUTPUT_TERMINATOR_SETTING = -1;
        private const int MAX_OUTPUT_TERMINATOR_SETTING = 255;
        private const int MIN_DEVICE_NET_IO_PACKET_SIZE = 1;
        private const int MAX_DEVICE_NET_IO_PACKET_SIZE = 255;
        private const int OBSOLETE_CUSTOM_MODE = 1;

        #endregion

        #region Fields

        private readonly int mPort;
        private SolmetorBaudRate mBaudRate;
        private SolmetorParity mParity;
        private SolmetorDataBits mDataBits;
        private SolmetorStopBits mStopBits;
        private SolmetorHandshake mHandshake;
        private SolmetorMode mMode;
        private int mDeviceNetSendLength;
        private int mDeviceNetReceiveLength;
        private bool mTriggerOnFirstByteEnabled;
        private bool mFixedInputLengthEnabled;
        private int mFixedInputLength;
        private int mInputTerminator;
        private int mOutputTerminator;
        private int mInputTimeout;
        private string mTimeoutMsg;
        private bool mOpen;
        private string mModelNumber = "";
        private bool mExpansionIOAttached;

        #endregion

        #region Constructors

        /// <summary>
        /// Every field except the port keeps its default value (zero or false) and the model number
        /// stays empty, so slow baud rates count as supported until the model number is set.
        /// </summary>
        internal SolmetorSerialSettings(int port)
        {
            mPort = port;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal SolmetorSerialSettings(int port, SolmetorMode mode, string model)
        {
            mPort = port;
            mMode = mode;
            mModelNumber = model;
        }

        /// <summary>
        /// Copies every field, including model number and expansion flag, so the copy compares
        /// equal to the original with IsEqual. A new field must be added here and in IsEqual.
        /// </summary>
        private SolmetorSerialSettings(SolmetorSerialSettings original)
        {
            // This copy constructor lets us return a copy to the
            // user rather than returning a direct reference to the
            // settings fields of the serial settings class.
            mPort = original.mPort;
            mMode = original.mMode;
            mBaudRate = original.mBaudRate;
            mParity = original.mParity;
            mDataBits = original.mDataBits;
            mStopBits = original.mStopBits;
            mHandshake = original.mHandshake;
            mDeviceNetSendLength = original.mDeviceNetSendLength;
            mDeviceNetReceiveLength = original.mDeviceNetReceiveLength;
            mTriggerOnFirstByteEnabled = original.mTriggerOnFirstByteEnabled;
            mFixedInputLengthEnabled = original.mFixedInputLengthEnabled;
            mFixedInputLength = original.mFixedInputLength;
            mInputTerminator = original.mInputTerminator;
            mOutputTerminator = original.mOutputTerminator;
            mInputTimeout = original.mInputTimeout;
            mTimeoutMsg = original.mTimeoutMsg;
            mOpen = original.mOpen;

            mModelNumber = original.mModelNumber;
            mExpansionIOAttached = original.mExpansionIOAttached;
        }

        #endregion Constructors

        #region Properties

        #region BaudRate

        /// <summary>
        /// The baud rate when serial communication is in use.
        /// </summary>
        public SolmetorBaudRate BaudRate
        {
            get { return mBaudRate; }
            set
            {
                // 1200 and 2400 baud are accepted only when the model supports them; all other
                // listed rates are always accepted. Any value not listed throws, including values
                // cast from integers.
                switch (value)
                {
                    case SolmetorBaudRate.Baud1200:
                    case SolmetorBaudRate.Baud2400:
                        if (!SupportsSlowBaudRates())
                        {
                            throw new ArgumentOutOfRangeException();
                        }
                        mBaudRate = value;
                        break;
                    case SolmetorBaudRate.Baud4800:
                    case SolmetorBaudRate.Baud9600:
                    case SolmetorBaudRate.Baud19200:
                    case SolmetorBaudRate.Baud38400:
                    case SolmetorBaudRate.Baud57600:
                    case SolmetorBaudRate.Baud115200:
                        mBaudRate = value;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        #endregion

        #region Parity
        /// <summary>
        /// The parity when serial communication is in use.
        /// </summary>
        public SolmetorParity Parity
        {
            get { return mParity; }
            set
            {
                switch (value)
                {
                    case SolmetorParity.None:
                    case SolmetorParity.Odd:
                    case SolmetorParity.Even:
                        mParity = value;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }
        #endregion

        #region DataBits
        /// <summary>
        /// The data bits when serial communication is in use.
        /// </summary>
        public SolmetorDataBits DataBits
        {
            get { return mDataBits; }
            set
            {
                if (value == SolmetorDataBits.Bits7 || value == SolmetorDataBits.Bits8)
                {
                    mDataBits = value;
                }
                else
                {
                    throw new ArgumentOutOfRangeException();
                }
            }
        }
        #endregion

        #region StopBits
        /// <summary>
        /// The stop bits for this <see cref="SolmetorSerialSettings"/> object.
        /// </summary>
        public SolmetorStopBits StopBits
        {
            get { return mStopBits; }
            set
            {
                // Stop bits can be changed only in Text, Native, DeviceNet and Motoman modes; in
                // any other mode the setter throws ArgumentException and leaves the value
                // unchanged. Set Mode first.
                if (Mode == SolmetorMode.Text ||
                    Mode == SolmetorMode.Native ||
                    Mode == SolmetorMode.DeviceNet ||
                    Mode == SolmetorMode.Motoman)
                {
                    switch (value)
                    {
                        case SolmetorStopBits.Bits1:
                        case SolmetorStopBits.Bits2:
                            mStopBits = value;
                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                }
                else
                {
                    throw new ArgumentException(Internal.Resources.Strings.CantSetDependentParameter());
                }

            }
        }
        #endregion

        #region Handshake
        /// <summary>
        /// The handshaking used by this <see cref="SolmetorSerialSettings"/> object.
        /// </summary>
        public SolmetorHandshake Handshake
        {
            get { return mHandshake; }
            set
            {
                // Handshake can be changed only in Text, Native, Motoman and Kuka modes. DeviceNet
                // is excluded because WriteBinary always sends hardware handshake for it.
                if (Mode == SolmetorMode.Text ||
                    Mode == SolmetorMode.Native ||
                    Mode == SolmetorMode.Motoman ||
                    Mode == SolmetorMode.Kuka)
                {
                    switch (value)
                    {
                        case SolmetorHandshake.None:
                        case SolmetorHandshake.Hardware:
                        case SolmetorHandshake.XonXoff:
                            mHandshake = value;
                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                }
                else
                {
                    throw new ArgumentException(Internal.Resources.Strings.CantSetDependentParameter());
                }
            }
        }
        #endregion

        #region Mode
        /// <summary>
        /// The communication mode for this <see cref="SolmetorSerialSettings"/> object.
        /// </summary>
        public SolmetorMode Mode
        {
            get { return mMode; }
            set
            {
                switch (value)
                {
                    // The open flag follows the mode: Unused always closes the port and every
                    // other accepted mode opens it. Setting Mode is the only public way to change
                    // mOpen.
                    case SolmetorMode.Unused:
                        mMode = value;
                        mOpen = false;
                        break;
                    case SolmetorMode.Text:
                    case SolmetorMode.Native:
                    case SolmetorMode.Motoman:
                    case SolmetorMode.Kuka:
                        mMode = value;
                        mOpen = true;
                        break;
                    case SolmetorMode.DeviceNet:
                        mMode = value;
                        mOpen = true;
                        // Switching to DeviceNet raises 1200 or 2400 baud to 4800 on models that
                        // cannot use the slow rates. This relies on the slow rates having lower
                        // enum values than Baud4800; reordering SolmetorBaudRate would break the
                        // comparison. Other modes keep whatever rate is stored.
                        if ((int)mBaudRate < (int)SolmetorBaudRate.Baud4800 && !SupportsSlowBaudRates())
                        {
                            mBaudRate = SolmetorBaudRate.Baud4800;
                        }
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }
        #endregion

        #region FixedInputLengthEnabled
        /// <summary>
        /// Whether the sensor will treat text input of a fixed number of characters as a complete command.
        /// </summary>
        /// <remarks>
        ///	<para>The FixedInputLengthEnabled, FixedInputLength, and InputTerminator members control how text strings
        ///	received by inspection points are interpreted. When FixedInputLengthEnabled is <c>true,</c> the first
        ///	FixedInputLength characters received by the inspection point will become event registers in the sensor.
        ///	The remainder (if any) will persist until the sensor receives a text string of equal or greater length.
        ///	<c>FixedInputLength</c> must be set to a 1-255 setting. Additional ASCII text is ignored by the sensor
        ///	if sent beyond the input text length. </para>
        ///
        ///	<para>When FixedInputLengthEnabled is <c>false,</c> the InputTerminator member is used to determine which
        ///	character(s) the sensor will treat as the end of a text string. The terminator is a one-byte, 1-255
        ///	decimal ASCII character that can derive from the ASCII table. This address defaults to 0-13 (carriage-return).</para>
        ///
        /// </remarks>
        public bool FixedInputLengthEnabled
        {
            get { return mFixedInputLengthEnabled; }
            set
            {
                // Accepted only in Text and Native modes, matching the modes in which
                // FixedInputLength and InputTerminator can be set.
                if (Mode == SolmetorMode.Text ||
                    Mode == SolmetorMode.Native)
                {
                    mFixedInputLengthEnabled = value;
                }
                else
                {
                    throw new ArgumentException(Internal.Resources.Strings.CantSetDependentParameter());
                }
            }
        }
        #endregion

        #region FixedInputLength
        /// <summary>
        /// The number of characters the sensor will treat as a complete command.
        /// </summary>
        /// <remarks>
        ///	<para>The FixedInputLengthEnabled, FixedInputLength, and InputTerminator members control how text strings
        ///	received by inspection points are interpreted. When FixedInputLengthEnabled is <c>true,</c> the first
        ///	FixedInputLength characters received by the inspection point will become event registers in the sensor.
        ///	The remainder (if any) will persist until the sensor receives a text string of equal or greater length.
        ///	FixedInputLength must be set to a 1-255 setting. Additional ASCII text is ignored by the sensor
        ///	if sent beyond the input text length.</para>
        ///
        ///	<para>When FixedInputLengthEnabled is <c>false,</c> the InputTerminator member is used to determine which
        ///	character(s) the sensor will treat as the end of a text string. The terminator is a one-byte, 1-255
        ///	decimal ASCII character that can derive from the ASCII table. This address defaults to 0-13 (carriage-return).</para>
        /// </remarks>
        public int FixedInputLength
        {
            get { return mFixedInputLength; }
            set
            {
                if (Mode == SolmetorMode.Text ||
                    Mode == SolmetorMode.Native)
                {
                    // The fixed length can be set only while fixed-length input is enabled, so
                    // FixedInputLengthEnabled must be set to true before this value. The accepted
                    // range is 1 to 255.
                    if (FixedInputLengthEnabled)
                    {
                        if (value >= MIN_FIXED_INPUT_LENGTH && value <= MAX_FIXED_INPUT_LENGTH)
                        {
                            mFixedInputLength = value;
                        }
                        else
                        {
                            throw new ArgumentOutOfRangeException();
                        }
                    }
                    else
                    {
                        throw new ArgumentException(Internal.Resources.Strings.CantSetDependentParameter());
                    }
                }
                else
                {
                    throw new ArgumentException(Internal.Resources.Strings.CantSetDependentParameter());
                }
            }
        }
        #endregion

        #region InputTerminator
        /// <summary>
        /// The character with which the sensor will automatically terminate a spreadsheet address write.
        /// </summary>
        /// <remarks>
        ///	<para>The FixedInputLengthEnabled, FixedInputLength, and InputTerminator members control how text strings
        ///received by inspection points are interpreted. When FixedInputLengthEnabled is <c>true,</c> the first
        ///FixedInputLength characters received by the inspection point will become event registers in the sensor.
        ///The remainder (if any) will persist until the sensor receives a text string of equal or greater length.
        ///FixedInputLength must be set to a 1-255 setting. Additional ASCII text is ignored by the sensor
        ///if sent beyond the input text length. </para>
        ///
        ///	<para>When FixedInputLengthEnabled is <c>false,</c> the InputTerminator member is used to determine which
        ///character(s) the sensor will treat as the end of a text string. The terminator is a one-byte, 1-255
        ///decimal ASCII character that can derive from the ASCII table. This address defaults to 0-13 (carriage-return).</para>
        /// </remarks>
        /// <value>The input terminator can range from 1 to 255.</value>
        public int InputTerminator
        {
            get { return mInputTerminator; }
            set
            {
                if (Mode == SolmetorMode.Text ||
                    Mode == SolmetorMode.Native)
                {
                    // The terminator is the reverse case of FixedInputLength: it can be set only
                    // while fixed-length input is disabled. The accepted range is 1 to 255; the
                    // default constant 13 is not applied by any constructor here.
                    if (!FixedInputLengthEnabled)
                    {
                        if (value >= MIN_INPUT_TERMINATOR_SETTING && value <= MAX_INPUT_TERMINATOR_SETTING)
                        {
                            mInputTerminator = value;
                        }
                        else
                        {
                            throw new ArgumentOutOfRangeException();
                        }
                    }
                    else
                    {
                        throw new ArgumentException(Internal.Resources.Strings.CantSetDependentParameter());
                    }
                }
                else
                {
                    throw new ArgumentException(Internal.Resources.Strings.CantSetDependentParameter());
                }
            }
        }
        #endregion

        #region OutputTerminator
        /// <summary>
        /// The character with which the sensor will automatically terminate a read or write response.
        /// </summary>
        public int OutputTerminator
        {
            get
            {
                return mOutputTerminator;
            }
            set
            {
                if (Mode == SolmetorMode.Text ||
                    Mode == SolmetorMode.Native)
                {
                    // The lower bound is -1, one below the input terminator's range, so -1 is
                    // accepted here but would be refused for the input terminator.
                    if (value >= MIN_OUTPUT_TERMINATOR_SETTING && value <= MAX_OUTPUT_TERMINATOR_SETTING)
                    {
                        mOutputTerminator = value;
                    }
                    else
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                }
                else
                {
                    throw new ArgumentException(Internal.Resources.Strings.CantSetDependentParameter());
                }
            }
        }
        #endregion

        #region TriggerOnFirstByteEnabled
        /// <summary>
        /// A setting specific to DeviceNet to allow triggering when the first byte is received.
        /// </summary>
        public bool TriggerOnFirstByteEnabled
        {
            get
            {
                return mTriggerOnFirstByteEnabled;
            }
            set
            {
                // Accepted only in DeviceNet mode; in any other mode the setter throws and the
                // stored flag is left as it was.
                if (Mode == SolmetorMode.DeviceNet)
                {
                    mTriggerOnFirstByteEnabled = value;
                }
                else
                {
                    throw new ArgumentException(Internal.Resources.Strings.CantSetDependentParameter());
                }
            }
        }
        #endregion

        #region DeviceNetSendLength
        /// <summary>
        /// The fixed DeviceNet packet size to be sent, in bytes, for sensors that support the expansion I/O card.
        /// This value is ignored on all other sensors.
        /// </summary>
        public int DeviceNetSendLength
        {
            get { return mDeviceNetSendLength; }
            set
            {
                if (Mode == SolmetorMode.DeviceNet)
                {
                    // Send and receive lengths share the 1 to 255 range and can be set only in
                    // DeviceNet mode.
                    if (value >= MIN_DEVICE_NET_IO_PACKET_SIZE && value <= MAX_DEVICE_NET_IO_PACKET_SIZE)
                    {
                        mDeviceNetSendLength = value;
                    }
                    else
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                }
                else
                {
                    throw new ArgumentException(Internal.Resources.Strings.CantSetDependentParameter());
                }
            }
        }
        #endregion

        #region DeviceNetReceiveLength
        /// <summary>
        /// The fixed DeviceNet packet size to be received, in bytes, for sensors that support the expansion I/O card.
        /// This value is ignored on all other sensors.
        /// </summary>
        public int DeviceNetReceiveLength
        {
            get { return mDeviceNetReceiveLength; }
            set
            {
                if (Mode == SolmetorMode.DeviceNet)
                {
                    if (value >= MIN_DEVICE_NET_IO_PACKET_SIZE && value <= MAX_DEVICE_NET_IO_PACKET_SIZE)
                    {
                        mDeviceNetReceiveLength = value;
                    }
                    else
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                }
                else
                {
                    throw new ArgumentException(Internal.Resources.Strings.CantSetDependentParameter());
                }
            }
        }
        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// Determines if this sensor's Standard RS-232 port supports 1200 and 2400 baud rates.
        /// </summary>
        /// <returns>True if this sensor supports 1200 and 2400 baud rates. False if not.</returns>
        public bool SupportsSlowBaudRates()
        {
            if (!mExpansionIOAttached)
            {
                if (mModelNumber.StartsWith(Internal.Resources.Strings.NL("5")) || mModelNumber.StartsWith(Internal.Resources.Strings.NL("34")))
                {
                    return false;
                }
            }
            if (mModelNumber.StartsWith(Internal.Resources.Strings.NL("ism")) ||            
                mModelNumber.StartsWith(Internal.Resources.Strings.NL("ez")) ||
                SolmetorSettings.IsRogueSeriesModel(mModelNumber) ||
                SolmetorSettings.IsAT70(mModelNumber))
            {
                return false;
            }
            return true;
        }
        #endregion
        #region Port
        /// <summary>
        /// The port number that this SolmetorSerialSettings object represents
        /// </summary>
        public int Port
        {
            get
            {
                return mPort;
            }
        }
        #endregion

        #region Internal Methods

        /// <summary>
        /// Writes the fixed binary layout the device reads: fourteen 32-bit values, a 4-length
        /// timeout message, then mode and open flag. Order must match ReadBinary. This method also
        /// changes stop bits and handshake on this object for Kuka and DeviceNet modes, so the
        /// object can differ after a write.
        /// </summary>
        internal void WriteBinary(Internal.IspWriter bw)
        {
            bw.Write((int)mBaudRate);
            bw.Write((int)mParity);
            bw.Write((int)mDataBits);

            if (mMode == SolmetorMode.Kuka)
            {
                // Stop bits and handshake cannot be set through their properties in these modes
                // (Kuka is refused by StopBits, DeviceNet by Handshake), so the values required by
                // the sensor are forced here instead and kept in the fields.
                mStopBits = SolmetorStopBits.Bits1; // force 1 stop bit for KUKA mode due to algorithm in sensor
            }
            bw.Write((int)mStopBits);

            if (mMode == SolmetorMode.DeviceNet)
            {
                mHandshake = SolmetorHandshake.Hardware; // must be hardware
            }
            bw.Write((int)mHandshake);

            bw.Write(mDeviceNetReceiveLength);
            bw.Write(mDeviceNetSendLength);
            bw.Write((mFixedInputLengthEnabled) ? 1 : 0);
            bw.Write(mInputTerminator);
            bw.Write((mTriggerOnFirstByteEnabled) ? 1 : 0);
            bw.Write(mOutputTerminator);
            bw.Write(mFixedInputLength);
            bw.Write(mInputTimeout);
            bw.Write(mTimeoutMsg, 4);
            bw.Write((int)mMode);
            bw.Write((mOpen) ? 1 : 0);
        }

        /// <summary>
        /// Reads fields in exactly the order WriteBinary writes them; any change to one method's
        /// order or field count must be mirrored in the other or every later field is misread. Enum
        /// values are cast without range checks, so an out-of-range value from the stream is kept
        /// as is.
        /// </summary>
        internal void ReadBinary(Internal.IspReader br)
        {
            mBaudRate = (SolmetorBaudRate)br.ReadInt32();
            mParity = (SolmetorParity)br.ReadInt32();
            mDataBits = (SolmetorDataBits)br.ReadInt32();
            mStopBits = (SolmetorStopBits)br.ReadInt32();
            mHandshake = (SolmetorHandshake)br.ReadInt32();

            // clamp DeviceNetReceiveLength b/w 1 and 255
            mDeviceNetReceiveLength = br.ReadInt32();
            // Out-of-range values are reset to 1, not clamped to the nearest bound: a stored 300
            // becomes 1, not 255. The same rule applies to the send length, input terminator and
            // fixed input length below.
            if (mDeviceNetReceiveLength < 1 || mDeviceNetReceiveLength > 255)
            {
                mDeviceNetReceiveLength = 1;
            }

            // clamp DeviceNetSendLength b/w 1 and 255
            mDeviceNetSendLength = br.ReadInt32();
            if (mDeviceNetSendLength < 1 || mDeviceNetSendLength > 255)
            {
                mDeviceNetSendLength = 1;
            }

            // Only an exact 1 counts as true; 0, 2 or any other value reads as false. WriteBinary
            // writes only 1 or 0.
            if (br.ReadInt32() == 1)
            {
                mFixedInputLengthEnabled = true;
            }
            else
            {
                mFixedInputLengthEnabled = false;
            }

            // clamp InputTerminator between 1 and 255
            mInputTerminator = br.ReadInt32();
            if (mInputTerminator < 1 || mInputTerminator > 255)
            {
                mInputTerminator = 1;
            }

            if (br.ReadInt32() == 1)
            {
                mTriggerOnFirstByteEnabled = true;
            }
            else
            {
                mTriggerOnFirstByteEnabled = false;
            }

            // Unlike the other numeric fields, the output terminator is taken as read with no
            // range check, so values outside -1 to 255 can reach this object from a stream.
            mOutputTerminator = br.ReadInt32();

            // clamp FixedInputLength between 1 and 255
            mFixedInputLength = br.ReadInt32();
            if (mFixedInputLength < 1 || mFixedInputLength > 255)
            {
                mFixedInputLength = 1;
            }

            // OBSOLETE! We now use InputTimeout in inspection point comm tab.
            mInputTimeout = br.ReadInt32();

            mTimeoutMsg = br.ReadString(4);

            int mode = br.ReadInt32();

            // Map the obsolete "Custom" mode back to SolmetorMode.Unused, since "Custom" mode is no longer supported.
            // There's no range checking here because the mode was also missing a very basic sanity check long enough
            // to allow bad files to get in, some of which include this Custom mode. As long as the sensor can handle
            // it, we'll handle it.
            mMode = (SolmetorMode)mode;
            // The raw value is cast before this check, so any unknown mode number survives the
            // read; only the value 1 is remapped.
            if (mode == OBSOLETE_CUSTOM_MODE)
            {
                mMode = SolmetorMode.Unused;
            }

            if (br.ReadInt32() == 1)
            {
                mOpen = true;
            }
            else
            {
                mOpen = false;
            }

            // A Kuka mode read with the port closed is treated as not in use, so mode and open
            // flag stay consistent with what the Mode setter would produce (Unused always means
            // closed).
            if (mMode == SolmetorMode.Kuka && !mOpen)
            {
                mMode = SolmetorMode.Unused;
            }
        }

        /// <summary>
        /// Compares the InSightSensor.SerialSettings with another SolmetorSerialSettings.
        /// </summary>
        /// <returns>True if the two SolmetorSerialSettings objects contain the same values for all properties.</returns>
        public bool IsEqual(SolmetorSerialSettings serialSettings)
        {
            // Compares every field, including the internal model number and expansion flag, so two
            // settings with identical port values but different models are not equal. Throws
            // NullReferenceException when the argument is null.
            return (this.mPort == serialSettings.mPort &&
                this.mMode == serialSettings.mMode &&
                this.mBaudRate == serialSettings.mBaudRate &&
                this.mParity == serialSettings.mParity &&
                this.mDataBits == serialSettings.mDataBits &&
                this.mStopBits == serialSettings.mStopBits &&
                this.mHandshake == serialSettings.mHandshake &&
                this.mDeviceNetSendLength == serialSettings.mDeviceNetSendLength &&
                this.mDeviceNetReceiveLength == serialSettings.mDeviceNetReceiveLength &&
                this.mTriggerOnFirstByteEnabled == serialSettings.mTriggerOnFirstByteEnabled &&
                this.mFixedInputLengthEnabled == serialSettings.mFixedInputLengthEnabled &&
                this.mFixedInputLength == serialSettings.mFixedInputLength &&
                this.mInputTerminator == serialSettings.mInputTerminator &&
                this.mOutputTerminator == serialSettings.mOutputTerminator &&
                this.mInputTimeout == serialSettings.mInputTimeout &&
                this.mTimeoutMsg == serialSettings.mTimeoutMsg &&
                this.mOpen == serialSettings.mOpen &&
                this.mModelNumber == serialSettings.mModelNumber &&
                this.mExpansionIOAttached == serialSettings.mExpansionIOAttached);
        }

        /// <summary>
        /// Write-only; it affects SupportsSlowBaudRates but is not written by WriteBinary or read
        /// by ReadBinary, so it must be set separately after a read.
        /// </summary>
        internal string ModelNumber
        {
            set { mModelNumber = value; }
        }

        internal bool ExpansionIOAttached
        {
            set { mExpansionIOAttached = value; }
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Used internally to copy serial settings.
        /// </summary>
        public object Clone()
        {
            // This function lets us return a copy to the
            // user rather than returning a direct reference to the
            // settings fields of the serial settings class.
            return new SolmetorSerialSettings(this);
        }

        #endregion

    }

    #endregion

}
