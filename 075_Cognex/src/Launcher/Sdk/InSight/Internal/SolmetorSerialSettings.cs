/*
 * Holds the parameters of one serial port (speed, framing, handshake, mode, terminators,
 * fixed-length input, DeviceNet packet sizes and timeout) and checks each change against the
 * current mode and the device model. Mode gates most other settings: its setter marks the port
 * open or closed, and the dependent setters throw ArgumentException unless the mode allows that
 * parameter, so callers must set Mode first. WriteBinary and ReadBinary move the settings to and
 * from a fixed sequence of values, and ReadBinary assigns fields directly rather than through the
 * validating setters, repairing out-of-range lengths and terminators as it goes. Clone copies
 * every field through a private copy constructor, and IsEqual compares every field.
 */
using System;
namespace Cognex.Launcher.Sdk.InSight.Internal
{
    /// <summary>
    /// SolmetorSerialSettings() -  Keeps track of the current state of serial port parameters and holds them for a particular port when they are not actively in use.
    /// </summary>
    [Serializable]
    internal sealed class SolmetorSerialSettings : ICloneable
    {
        
        /// <summary>
        /// The setters and ReadBinary use these bounds inclusively, so 1 and 255 are both accepted.
        /// </summary>
        const int  MIN_FIXED_INPUT_LENGTH                   = 1;         /* Minimum size of Fixed Input Length */
        const int  MAX_FIXED_INPUT_LENGTH                   = 255;       /* Maximum size of Fixed Input Length */
        const int  DEFAULT_INPUT_TERMINATOR_SETTING         = 13; /* new InSight models will send Cr (0x0D) as default */
        const int  MIN_INPUT_TERMINATOR_SETTING             = 1;  /* HMI UI for Input_Terminator does not show a checkbox, thus there is no way to communicate None ... */
        const int  MAX_INPUT_TERMINATOR_SETTING             = 255;     /* Maximum Input Terminator */
        /// <summary>
        /// The output terminator is the only range whose lower bound is below 1, so -1 passes the
        /// OutputTerminator setter.
        /// </summary>
        const int  MIN_OUTPUT_TERMINATOR_SETTING            = -1; /* Minimum Output Terminator that can be to entered */
        const int  MAX_OUTPUT_TERMINATOR_SETTING            = 255;     /* Maximum Output Terminator that can be to entered */
        const int  MIN_DEVICE_NET_IO_PACKET_SIZE            = 1;         /* Minimum Packet Size for DeviceNet IO */
        const int  MAX_DEVICE_NET_IO_PACKET_SIZE            = 255; /* Maximum Packet Size for DeviceNet IO */



        // Serial Port Parameters
        readonly int mPort;                      /* port associated with this settings structure */
        /// <summary>
        /// All of the parameter fields below start at their type defaults until a setter or
        /// ReadBinary assigns them.
        /// </summary>
        SolmetorBaudRate mBaudRate;                   /* Baud Rate */
        SolmetorParity mParity;                       /* Parity */
        SolmetorDataBits mDataBits;                   /* Data Bits */
        SolmetorStopBits mStopBits;                   /* Stop Bits */
        SolmetorHandshake mHandshake;                 /* Handshake */
        /// <summary>
        /// The value of this field decides which dependent setters accept a value and which throw
        /// ArgumentException.
        /// </summary>
        SolmetorMode mMode;                           /* Mode Selection: Unused, Text Input, Native Mode or DeviceNet I/O */




        // DeviceNet I/O Parameters
        int mDeviceNetSendLength;         /* Length of data (bytes) that will be sent over DeviceNet */
        int mDeviceNetReceiveLength;      /* Length of data (bytes) that will be received over DeviceNet */
        /// <summary>
        /// Only the TriggerOnFirstByteEnabled setter in DeviceNet mode can change this field, apart
        /// from ReadBinary and the copy constructor.
        /// </summary>
        bool mTriggerOnFirstByteEnabled;  /* Flag indicating whether to wait to trigger until all data is received or not */
        // Native and Text Modes Parameters
        bool mFixedInputLengthEnabled;    /* Flag indicating whether to use a fixed input length */
        /// <summary>
        /// Accepted by the setter only while FixedInputLengthEnabled is true.
        /// </summary>
        int mFixedInputLength;            /* Device will accept that many bytes before triggering */
        /// <summary>
        /// Accepted by the setter only while FixedInputLengthEnabled is false.
        /// </summary>
        int mInputTerminator;             /* Device will trigger when input terminator is received */
        int mOutputTerminator;            /* Device will send terminator after each response */

        // for either serial/dnet I/O
        int mInputTimeout;                /* Timeout in msec. */
        /// <summary>
        /// The first two constructors leave this field null.
        /// </summary>
        string mTimeoutMsg;                /* Message to send when timeout occurs. */

        /* Variables to Keep Track of the value being set. */
        string mModelNumber = string.Empty;
        /// <summary>
        /// The Mode setter keeps this flag in step: false for Unused and true for every other
        /// accepted mode.
        /// </summary>
        bool mOpen;                       /* Flag indicating if the port is open (not Unused) */
        bool mExpansionIOAttached;        /* Flag to handle special situations where the model number is not adequate to determine limitations.
                                                 such as IS-XXXX_1100 modules with ExpansionIO attached where SupportSlowBaudRates() should return False. */
        




        internal SolmetorSerialSettings(int port)
        {
            // Every other field keeps its default. mModelNumber is an empty string and mMode has
            // the default value of its enum.
            mPort = port;
        }

        /// <summary>
        /// Hidden from editor completion. This constructor assigns mode and model directly and
        /// bypasses the Mode setter, so mOpen stays false whatever mode is passed.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal SolmetorSerialSettings(int port, SolmetorMode mode, string model)
        {
            mPort = port;
            mMode = mode;
            mModelNumber = model;
        }

        /// <summary>
        /// Copies every field one by one, including the read-only port. The string fields share
        /// their instances, which is harmless because strings are immutable.
        /// </summary>
        private SolmetorSerialSettings(SolmetorSerialSettings original)
        {
            mPort = original.mPort;
            mMode = original.mMode;
            mBaudRate = original.mBaudRate;
            mParity = original.mParity;
            mDataBits = original.mDataBits;
            mStopBits = original.mStopBits;
            mHandshake = original.mHandshake;
            /* DeviceNet I/O Parameters */
            mDeviceNetSendLength = original.mDeviceNetSendLength;
            mDeviceNetReceiveLength = original.mDeviceNetReceiveLength;
            mTriggerOnFirstByteEnabled = original.mTriggerOnFirstByteEnabled;
            /* Native and Text Modes Parameters */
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

        /// <summary>
        /// In every accepted mode the speed can be set, and no mode check is made.
        /// </summary>
        public SolmetorBaudRate BaudRate
        {
            get { return mBaudRate; }
            set
            {
                switch (value)
                {
                    case SolmetorBaudRate.Baud1200:
                    case SolmetorBaudRate.Baud2400:
                        // The two slowest rates are allowed only when the model check passes. For
                        // example, a model starting with "5" and no expansion I/O makes the setter
                        // throw for Baud1200.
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
                    // Any value outside the eight listed rates, such as an integer cast to the
                    // enum, is rejected.
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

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



        /// <summary>
        /// Only 7 or 8 data bits are accepted, and no mode check is made.
        /// </summary>
        public SolmetorDataBits DataBits
        {
            get { return mDataBits; }
            set
            {
                if (value == SolmetorDataBits.Bits7 || value == SolmetorDataBits.Bits8)
                    mDataBits = value;
                else
                    throw new ArgumentOutOfRangeException();
            }

        }

        public SolmetorStopBits StopBits
        {
            get { return mStopBits; }
            set
            {
                // Kuka and Unused are left out here, so setting stop bits in those modes throws.
                // WriteBinary later forces Kuka to one stop bit.
                if (Mode == SolmetorMode.Text || Mode == SolmetorMode.Native || Mode == SolmetorMode.DeviceNet || Mode == SolmetorMode.Motoman)
                {
                    if (value == SolmetorStopBits.Bits1 || value == SolmetorStopBits.Bits2)
                        mStopBits = value;
                    else
                        throw new ArgumentOutOfRangeException();
                }
                else
                    throw new ArgumentException("CantSetDependentParameter");

            }
        }

        public SolmetorHandshake Handshake
        {
            get { return mHandshake; }
            set
            {
                // DeviceNet and Unused are left out here. WriteBinary forces DeviceNet to Hardware
                // handshake instead.
                if (Mode == SolmetorMode.Text || Mode == SolmetorMode.Native || Mode == SolmetorMode.Motoman || Mode == SolmetorMode.Kuka)
                {
                    switch (value)
                    {
                        case SolmetorHandshake.None:
                            mHandshake = SolmetorHandshake.None;
                            break;
                        case SolmetorHandshake.Hardware:
                            mHandshake = SolmetorHandshake.Hardware;
                            break;
                        case SolmetorHandshake.XonXoff:
                            mHandshake = SolmetorHandshake.XonXoff;
                            break;
                        default:
                            throw new ArgumentOutOfRangeException();

                    }
                }
                else
                    throw new ArgumentException("CantSetDependentParameter");
            }
        }

        public SolmetorMode Mode
        {
            get { return mMode; }
            set
            {
                switch (value)
                {
                    // Switching to Unused marks the port closed but leaves every other stored
                    // parameter unchanged, so they return if the mode is set again.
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
                    // Only DeviceNet adjusts the speed when chosen. The other open modes keep
                    // whatever rate was stored.
                    case SolmetorMode.DeviceNet:
                        mMode = value;
                        mOpen = true;
                        // This comparison uses the enum's underlying values and relies on Baud1200
                        // and Baud2400 ordering below Baud4800. For example, a stored Baud2400 on
                        // a model without slow-rate support becomes Baud4800 when DeviceNet is
                        // chosen.
                        if (mBaudRate < SolmetorBaudRate.Baud4800 && !SupportsSlowBaudRates())
                        {
                            mBaudRate = SolmetorBaudRate.Baud4800;
                        }
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();

                }
            }
        }

        /// <summary>
        /// Allowed only in Text and Native modes. Changing the flag decides which of
        /// FixedInputLength and InputTerminator can then be set.
        /// </summary>
        public bool FixedInputLengthEnabled
        {
            get { return mFixedInputLengthEnabled; }
            set
            {
                if (Mode == SolmetorMode.Text || Mode == SolmetorMode.Native)
                {
                    mFixedInputLengthEnabled = value;
                }
                else
                    throw new ArgumentException("CantSetDependentParameter");
            }
        }

        public int FixedInputLength
        {
            get { return mFixedInputLength; }
            set
            {
                if (Mode == SolmetorMode.Text || Mode == SolmetorMode.Native)
                {
                    // The flag must be switched on before a length is assigned, so the order of
                    // calls matters when both are configured.
                    if (FixedInputLengthEnabled)
                    {
                        if (value >= MIN_FIXED_INPUT_LENGTH && value <= MAX_FIXED_INPUT_LENGTH)
                        {
                            mFixedInputLength = value;
                        }
                        else
                            throw new ArgumentOutOfRangeException();
                    }
                    else
                    {
                        throw new ArgumentException("CantSetDependentParameter");
                    }
                }
                else
                    throw new ArgumentException("CantSetDependentParameter");
            }
        }

        public int InputTerminator
        {
            get { return mInputTerminator; }
            set
            {
                if (Mode == SolmetorMode.Text || Mode == SolmetorMode.Native)
                {
                    // The opposite of FixedInputLength: the terminator can be set only while
                    // fixed-length input is off. To change both, set the terminator first and then
                    // enable the fixed length.
                    if (!FixedInputLengthEnabled)
                    {
                        if (value >= MIN_INPUT_TERMINATOR_SETTING && value <= MAX_INPUT_TERMINATOR_SETTING)
                        {
                            mInputTerminator = value;
                        }
                        else
                            throw new ArgumentOutOfRangeException();
                    }
                    else
                    {
                        throw new ArgumentException("CantSetDependentParameter");
                    }
                }
                else
                    throw new ArgumentException("CantSetDependentParameter");
            }
        }

        /// <summary>
        /// Allowed in Text and Native modes. Unlike the input terminator, it does not depend on the
        /// fixed-length flag.
        /// </summary>
        public int OutputTerminator
        {
            get { return mOutputTerminator; }
            set
            {
                if (Mode == SolmetorMode.Text || Mode == SolmetorMode.Native)
                {
                    if (value >= MIN_OUTPUT_TERMINATOR_SETTING && value <= MAX_OUTPUT_TERMINATOR_SETTING)
                    {
                        mOutputTerminator = value;
                    }
                    else
                        throw new ArgumentOutOfRangeException();
                }
                else
                    throw new ArgumentException("CantSetDependentParameter");
            }
        }

        /// <summary>
        /// Settable only in DeviceNet mode, so Mode must already be DeviceNet.
        /// </summary>
        public bool TriggerOnFirstByteEnabled
        {
            get { return mTriggerOnFirstByteEnabled; }
            set
            {
                if (Mode == SolmetorMode.DeviceNet)
                {
                    mTriggerOnFirstByteEnabled = value;
                }
                else
                    throw new ArgumentException("CantSetDependentParameter");
            }
        }


        /// <summary>
        /// Send and receive lengths share the 1 to 255 packet-size range and the DeviceNet-only
        /// rule.
        /// </summary>
        public int DeviceNetSendLength
        {
            get { return mDeviceNetSendLength; }
            set
            {
                if (Mode == SolmetorMode.DeviceNet)
                {
                    if (value >= MIN_DEVICE_NET_IO_PACKET_SIZE && value <= MAX_DEVICE_NET_IO_PACKET_SIZE)
                    {
                        mDeviceNetSendLength = value;
                    }
                    else
                        throw new ArgumentOutOfRangeException();
                }
                else
                    throw new ArgumentException("CantSetDependentParameter");
            }
        }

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
                        throw new ArgumentOutOfRangeException();
                }
                else
                    throw new ArgumentException("CantSetDependentParameter");
            }
        }

        /// <summary>
        /// Returns true unless one of two prefix tests on the stored model number rejects it. An
        /// attached expansion I/O skips only the first test, so a model matching the second test is
        /// rejected either way.
        /// </summary>
        public bool SupportsSlowBaudRates()
        {
            // The 5401 can support 1200 and 2400 baud IF a 3210 IO board has been added.
            if (!mExpansionIOAttached)
            {
                // StartsWith with a plain string argument uses a culture-sensitive comparison, so
                // the prefix tests are case-sensitive.
                if (mModelNumber.StartsWith("5") || mModelNumber.StartsWith("34"))
                {
                    return false;
                }
            }
            // The result also depends on two SolmetorSettings model checks, so it can change
            // whenever ModelNumber is set.
            if (mModelNumber.StartsWith("ism") || mModelNumber.StartsWith("ez") || SolmetorSettings.IsRogueSeriesModel(mModelNumber) || SolmetorSettings.IsAT70(mModelNumber))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fixed at construction, and the only parameter with no setter.
        /// </summary>
        public int Port
        {
            get { return mPort; }
        }


        /// <summary>
        /// Writes the fields in a fixed order that ReadBinary reads back one-for-one, so adding or
        /// reordering a value must be done in both methods. Port, model number and the expansion
        /// flag are not written.
        /// </summary>
        internal void WriteBinary(IspWriter bw)
        {

			bw.Write((int)mBaudRate);
			bw.Write((int)mParity);
			bw.Write((int)mDataBits);
            // Stop bits cannot be set in Kuka mode, so one stop bit is written. The object's own
            // field is also overwritten, so the change remains after the write.
            if (mMode == SolmetorMode.Kuka)
            {
                mStopBits = SolmetorStopBits.Bits1;
            }
			bw.Write((int)mStopBits);
            // Handshake cannot be set in DeviceNet mode, so Hardware is stored and written.
            if (mMode == SolmetorMode.DeviceNet)
            {
                mHandshake = SolmetorHandshake.Hardware;
            }
			bw.Write((int)mHandshake);
			bw.Write(mDeviceNetReceiveLength);
			bw.Write(mDeviceNetSendLength);
			// Booleans go out as 1 or 0, matching the ReadBinary tests that treat only 1 as true.
			bw.Write(mFixedInputLengthEnabled ? 1 : 0);
			bw.Write(mInputTerminator);
			bw.Write(mTriggerOnFirstByteEnabled ? 1 : 0);
			bw.Write(mOutputTerminator);
			bw.Write(mFixedInputLength);
			bw.Write(mInputTimeout);
			// The timeout message is written with a length argument of 4, which ReadString(4) in
			// ReadBinary mirrors.
			bw.Write(mTimeoutMsg, 4);
			bw.Write((int)mMode);
			bw.Write(mOpen ? 1 : 0);
        }

        /// <summary>
        /// Reads the values in the order WriteBinary wrote them and assigns the fields directly, so
        /// none of the setter checks apply. The enum casts accept any stored integer.
        /// </summary>
        internal void ReadBinary(IspReader br)
        {
            mBaudRate = (SolmetorBaudRate)br.ReadInt32();
            mParity = (SolmetorParity)br.ReadInt32();
            mDataBits = (SolmetorDataBits)br.ReadInt32();
            mStopBits = (SolmetorStopBits)br.ReadInt32();
            mHandshake = (SolmetorHandshake)br.ReadInt32();

            mDeviceNetReceiveLength = br.ReadInt32();
            // A length outside 1 to 255 becomes 1. For example, a stored 0 or 300 both read back
            // as 1.
            if ((mDeviceNetReceiveLength < 1) || (mDeviceNetReceiveLength > 255))
                mDeviceNetReceiveLength = 1;

            mDeviceNetSendLength = br.ReadInt32();
            if ((mDeviceNetSendLength < 1) || (mDeviceNetSendLength > 255))
                mDeviceNetSendLength = 1;

            // Any stored value other than exactly 1, including 2 or -1, is read as false.
            if (br.ReadInt32() == 1)
                mFixedInputLengthEnabled = true;
            else
                mFixedInputLengthEnabled = false;


            mInputTerminator = br.ReadInt32();
            // An out-of-range terminator becomes the minimum of 1, not the Cr default.
            if ((mInputTerminator < 1) || (mInputTerminator > 255))
                mInputTerminator = MIN_INPUT_TERMINATOR_SETTING;


            if (br.ReadInt32() == 1)
                mTriggerOnFirstByteEnabled = true;
            else
                mTriggerOnFirstByteEnabled = false;


            // Unlike the neighbouring numeric fields, the output terminator is stored as read,
            // with no range check.
            mOutputTerminator = br.ReadInt32();

            mFixedInputLength = br.ReadInt32();
            // Like the input terminator, an invalid fixed length falls back to the minimum, here
            // 1.
            if ((mFixedInputLength < 1) || (mFixedInputLength > 255))
                mFixedInputLength = MIN_FIXED_INPUT_LENGTH;

            mInputTimeout = br.ReadInt32();
            mTimeoutMsg = br.ReadString(4);

            SolmetorMode mode = (SolmetorMode)br.ReadInt32();
            mMode = ((int)mode == 1) ? SolmetorMode.Unused : mode; // Filter out bad "1" (unknown) value originating from serial parameters saved back in the 5400 days

			if (br.ReadInt32() == 1)
                mOpen = true;
            else
                mOpen = false;

            // A Kuka port that was saved as closed is loaded as Unused, so its mode and mOpen
            // agree.
            if (mMode == SolmetorMode.Kuka && !mOpen)
            {
                mMode = SolmetorMode.Unused;
            }
        }

        /// <summary>
        /// Compares every field, including port, model number and expansion flag, which WriteBinary
        /// does not save. Two settings loaded from the same data can therefore differ if those
        /// values differ. The argument is dereferenced directly, so it must not be null.
        /// </summary>
        public bool IsEqual(SolmetorSerialSettings serialSettings)
        {
            return (mPort == serialSettings.mPort) && 
                (mMode == serialSettings.mMode) && 
                (mBaudRate == serialSettings.mBaudRate) && 
                (mParity == serialSettings.mParity) && 
                (mDataBits == serialSettings.mDataBits) && 
                (mStopBits == serialSettings.mStopBits) && 
                (mHandshake == serialSettings.mHandshake) && 
                (mDeviceNetSendLength == serialSettings.mDeviceNetSendLength) && 
                (mDeviceNetReceiveLength == serialSettings.mDeviceNetReceiveLength) && 
                (mTriggerOnFirstByteEnabled == serialSettings.mTriggerOnFirstByteEnabled) && 
                (mFixedInputLengthEnabled == serialSettings.mFixedInputLengthEnabled) && 
                (mFixedInputLength == serialSettings.mFixedInputLength) && 
                (mInputTerminator == serialSettings.mInputTerminator) && 
                (mOutputTerminator == serialSettings.mOutputTerminator) && 
                (mInputTimeout == serialSettings.mInputTimeout) && 
                (mTimeoutMsg == serialSettings.mTimeoutMsg) && 
                (mOpen == serialSettings.mOpen) &&
                (mModelNumber == serialSettings.mModelNumber) &&
                (mExpansionIOAttached == serialSettings.mExpansionIOAttached);
        }


        /// <summary>
        /// These members are write-only. Changing the model number or the expansion flag changes
        /// what SupportsSlowBaudRates reports and so which speeds the BaudRate setter accepts, but
        /// an already-stored slow rate is left as it is.
        /// </summary>
        internal string ModelNumber
        {
            set { mModelNumber = value; }
        }

        internal bool ExpansionIOAttached
        {
            set { mExpansionIOAttached = value; }
        }

        /// <summary>
        /// Returns an object that must be cast back to SolmetorSerialSettings, and that copy
        /// compares equal to the source under IsEqual.
        /// </summary>
        public object Clone()
        {
            return new SolmetorSerialSettings(this);
        }


    }
}
