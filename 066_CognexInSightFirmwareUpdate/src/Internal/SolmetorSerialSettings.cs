/*
 * Holds the serial-port settings for one numbered port and checks each change against the current
 * mode and camera model. The setters that depend on the mode throw unless Mode, and for some
 * FixedInputLengthEnabled, has already been set to a value that permits them, so callers must set
 * those first. Whether 1200 and 2400 baud are allowed is worked out from the model number and
 * expansion-I/O flag, which are set through internal setters. WriteBinary and ReadBinary move the
 * settings through a fixed sequence of integer fields, with ReadBinary replacing out-of-range
 * values. Clone and IsEqual copy and compare every field, including port and model.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using Cognex.Launcher.Sdk.InSight.Internal;

namespace Cognex.InSight.FirmwareUpdate.Internal
{
    [Serializable]
    sealed class SolmetorSerialSettings : ICloneable
    {
        /// <summary>
        /// Inclusive range that FixedInputLength accepts and that ReadBinary enforces; 0 and 256
        /// are rejected, while 1 and 255 pass.
        /// </summary>
        const int MIN_FIXED_INPUT_LENGTH = 1;
        const int MAX_FIXED_INPUT_LENGTH = 255;
        const int DEFAULT_INPUT_TERMINATOR_SETTING = 13;
        /// <summary>
        /// Inclusive bounds shared by the InputTerminator setter and the clamp in ReadBinary.
        /// </summary>
        const int MIN_INPUT_TERMINATOR_SETTING = 1;
        const int MAX_INPUT_TERMINATOR_SETTING = 255;
        /// <summary>
        /// The lower bound of -1 makes -1 an accepted OutputTerminator value in the setter, unlike
        /// the input terminator, whose minimum is 1.
        /// </summary>
        const int MIN_OUTPUT_TERMINATOR_SETTING = -1;
        const int MAX_OUTPUT_TERMINATOR_SETTING = 255;
        /// <summary>
        /// Inclusive bounds for both DeviceNet packet lengths, used by the setters and by the clamp
        /// in ReadBinary.
        /// </summary>
        const int MIN_DEVICE_NET_IO_PACKET_SIZE = 1;
        const int MAX_DEVICE_NET_IO_PACKET_SIZE = 255;

        /// <summary>
        /// Set only by the constructors and copied by Clone; ReadBinary never reads a port, so the
        /// port always comes from whoever created the object.
        /// </summary>
        readonly int mPort;
        /// <summary>
        /// Starts non-null so SupportsSlowBaudRates can call StartsWith on it when the port-only
        /// constructor is used.
        /// </summary>
        string mModelNumber = "";

        SolmetorBaudRate mBaudRate;
        SolmetorParity mParity;
        SolmetorDataBits mDataBits;
        SolmetorStopBits mStopBits;
        SolmetorHandshake mHandshake;

        SolmetorMode mMode;

        int mDeviceNetSendLength;
        int mDeviceNetReceiveLength;

        bool mTriggerOnFirstByteEnabled;

        bool mFixedInputLengthEnabled;
        int mFixedInputLength;
        int mInputTerminator;
        int mOutputTerminator;

        /// <summary>
        /// Not range-checked in ReadBinary and not exposed by any setter here, so it keeps whatever
        /// value was last read.
        /// </summary>
        int mInputTimeout;
        string mTimeoutMsg;

        /// <summary>
        /// Tracks whether the port is in use; the Mode setter keeps it in step (false for Unused,
        /// true for every other accepted mode).
        /// </summary>
        bool mOpen;

        /// <summary>
        /// Feeds SupportsSlowBaudRates: when true, the check on models starting with "5" or "34" is
        /// skipped.
        /// </summary>
        bool mExpansionIOAttached;

        /// <summary>
        /// Leaves every other field at its default, so the enums hold their zero values and
        /// mTimeoutMsg is null until set or read.
        /// </summary>
        internal SolmetorSerialSettings(int port)
        {
            this.mPort = port;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal SolmetorSerialSettings(int port, SolmetorMode mode, string model)
        {
            this.mPort = port;
            this.mMode = mode;
            this.mModelNumber = model;
        }

        /// <summary>
        /// Private copy used by Clone; it copies each field one by one, and the strings it shares
        /// are immutable, so the copy can be changed without affecting the original.
        /// </summary>
        SolmetorSerialSettings(SolmetorSerialSettings original)
        {
            this.mPort = original.mPort;
            this.mMode = original.mMode;
            this.mBaudRate = original.mBaudRate;
            this.mParity = original.mParity;
            this.mDataBits = original.mDataBits;
            this.mStopBits = original.mStopBits;
            this.mHandshake = original.mHandshake;

            this.mDeviceNetSendLength = original.mDeviceNetSendLength;
            this.mDeviceNetReceiveLength = original.mDeviceNetReceiveLength;

            this.mTriggerOnFirstByteEnabled = original.mTriggerOnFirstByteEnabled;

            this.mFixedInputLengthEnabled = original.mFixedInputLengthEnabled;
            this.mFixedInputLength = original.mFixedInputLength;
            this.mInputTerminator = original.mInputTerminator;
            this.mOutputTerminator = original.mOutputTerminator;

            this.mInputTimeout = original.mInputTimeout;
            this.mTimeoutMsg = original.mTimeoutMsg;

            this.mOpen = original.mOpen;
            this.mModelNumber = original.mModelNumber;

            this.mExpansionIOAttached = original.mExpansionIOAttached;
        }

        public SolmetorBaudRate BaudRate
        {
            get
            {
                return this.mBaudRate;
            }
            // Accepts eight named rates and throws for any other value; 1200 and 2400 are accepted
            // only if SupportsSlowBaudRates is true at that moment, so set ModelNumber and
            // ExpansionIOAttached first.
            set
            {
                switch (value)
                {
                    case SolmetorBaudRate.Baud1200:
                    case SolmetorBaudRate.Baud2400:
                        if (!this.SupportsSlowBaudRates())
                        {
                            throw new ArgumentOutOfRangeException();
                        }
                        this.mBaudRate = value;
                        break;

                    case SolmetorBaudRate.Baud4800:
                    case SolmetorBaudRate.Baud9600:
                    case SolmetorBaudRate.Baud19200:
                    case SolmetorBaudRate.Baud38400:
                    case SolmetorBaudRate.Baud57600:
                    case SolmetorBaudRate.Baud115200:
                        this.mBaudRate = value;
                        break;

                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        public SolmetorParity Parity
        {
            get
            {
                return this.mParity;
            }
            set
            {
                switch (value)
                {
                    case SolmetorParity.None:
                    case SolmetorParity.Odd:
                    case SolmetorParity.Even:
                        this.mParity = value;
                        break;

                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        public SolmetorDataBits DataBits
        {
            get
            {
                return this.mDataBits;
            }
            set
            {
                switch (value)
                {
                    case SolmetorDataBits.Bits7:
                    case SolmetorDataBits.Bits8:
                        this.mDataBits = value;
                        break;

                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        public SolmetorStopBits StopBits
        {
            get
            {
                return mStopBits;
            }
            // Allowed in every non-Unused mode except Kuka; for Kuka, WriteBinary writes Bits1
            // whatever was stored.
            set
            {
                if (this.Mode == SolmetorMode.Text || this.Mode == SolmetorMode.Native || this.Mode == SolmetorMode.DeviceNet ||
                    this.Mode == SolmetorMode.Motoman)
                {
                    // Only allow values we know may be stored.
                    switch (value)
                    {
                        case SolmetorStopBits.Bits1:
                        case SolmetorStopBits.Bits2:
                            this.mStopBits = value;
                            break;

                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                }
                else
                {
                    throw new ArgumentException("CantSetDependentParameter");
                }
            }
        }

        public SolmetorHandshake Handshake
        {
            get
            {
                return this.mHandshake;
            }
            // Allowed in every non-Unused mode except DeviceNet; for DeviceNet, WriteBinary forces
            // Hardware before writing.
            set
            {
                if (this.Mode == SolmetorMode.Text || this.Mode == SolmetorMode.Native || this.Mode == SolmetorMode.Motoman || this.Mode == SolmetorMode.Kuka)
                {
                    // Only allow values we know may be stored.
                    switch (value)
                    {
                        case SolmetorHandshake.None:
                        case SolmetorHandshake.Hardware:
                        case SolmetorHandshake.XonXoff:
                            this.mHandshake = value;
                            break;

                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                }
                else
                {
                    throw new ArgumentException("CantSetDependentParameter");
                }
            }
        }

        public SolmetorMode Mode
        {
            get
            {
                return this.mMode;
            }
            // Changing mode resets no other setting; it only updates the open flag and, for
            // DeviceNet, may raise the baud rate. Legacy is not accepted here and throws, although
            // ReadBinary can meet it in stored data.
            set
            {
                switch (value)
                {
                    case SolmetorMode.Unused:
                        this.mMode = value;
                        this.mOpen = false;
                        break;

                    case SolmetorMode.Text:
                    case SolmetorMode.Native:
                    case SolmetorMode.Motoman:
                    case SolmetorMode.Kuka:
                        this.mMode = value;
                        this.mOpen = true;
                        break;

                    case SolmetorMode.DeviceNet:
                        this.mMode = value;
                        this.mOpen = true;
                        // Relies on Baud1200 and Baud2400 having lower numeric values than
                        // Baud4800. For example, a stored Baud2400 on a model where
                        // SupportsSlowBaudRates returns false becomes Baud4800, while a model that
                        // supports slow rates keeps 2400.
                        if ((int)(this.mBaudRate) < (int)(SolmetorBaudRate.Baud4800) && !this.SupportsSlowBaudRates())
                        {
                            // The selected baud rate is 1200 or 2400, which DeviceNet doesn't
                            //  (directly) support. We've already given up ghosting for these
                            //  baud rates, so just set it to the next lowest baud rate above
                            //  these two.
                            this.mBaudRate = SolmetorBaudRate.Baud4800;
                        }
                        break;

                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        public bool FixedInputLengthEnabled
        {
            get
            {
                return mFixedInputLengthEnabled;
            }
            // Only Text and Native modes accept this; it in turn decides which of FixedInputLength
            // and InputTerminator can be set afterwards.
            set
            {
                if (this.Mode == SolmetorMode.Text || this.Mode == SolmetorMode.Native)
                {
                    this.mFixedInputLengthEnabled = value;
                }
                else
                {
                    throw new ArgumentException("CantSetDependentParameter");
                }
           }
        }

        public int FixedInputLength
        {
            get
            {
                return mFixedInputLength;
            }
            set
            {
                // Settable only while fixed-length input is enabled in Text or Native mode; with
                // the flag off, even a value in range throws ArgumentException rather than
                // ArgumentOutOfRangeException.
                if ((this.Mode == SolmetorMode.Text || this.Mode == SolmetorMode.Native) && this.FixedInputLengthEnabled)
                {
                    // Just ensure it's within the expected range.
                    if ((value < MIN_FIXED_INPUT_LENGTH) || (value > MAX_FIXED_INPUT_LENGTH))
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                    this.mFixedInputLength = value;
                }
                else
                {
                    throw new ArgumentException("CantSetDependentParameter");
                }
            }
        }

        public int InputTerminator
        {
            get
            {
                return mInputTerminator;
            }
            set
            {
                // The reverse of FixedInputLength: settable only while fixed-length input is
                // disabled, so turning the flag on blocks later terminator changes but keeps the
                // stored value.
                if ((this.Mode == SolmetorMode.Text || this.Mode == SolmetorMode.Native) && !this.FixedInputLengthEnabled)
                {
                    if ((value < MIN_INPUT_TERMINATOR_SETTING) || (value > MAX_INPUT_TERMINATOR_SETTING))
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                    mInputTerminator = value;
                }
                else
                {
                    throw new ArgumentException("CantSetDependentParameter");
                }
            }
        }

        public int OutputTerminator
        {
            get
            {
                return mOutputTerminator;
            }
            set
            {
                // Unlike InputTerminator, this does not depend on the fixed-length flag, only on
                // Text or Native mode; accepted values run from -1 to 255.
                if (this.Mode == SolmetorMode.Text || this.Mode == SolmetorMode.Native)
                {
                    if ((value < MIN_OUTPUT_TERMINATOR_SETTING) || (value > MAX_OUTPUT_TERMINATOR_SETTING))
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                    mOutputTerminator = value;
                }
                else
                {
                    throw new ArgumentException("CantSetDependentParameter");
                }
            }
        }

        public bool TriggerOnFirstByteEnabled
        {
            get
            {
                return mTriggerOnFirstByteEnabled;
            }
            set
            {
                // The only setter that depends on DeviceNet mode alone; every other mode throws.
                if (this.Mode == SolmetorMode.DeviceNet)
                {
                    this.mTriggerOnFirstByteEnabled = value;
                }
                else
                {
                    throw new ArgumentException("CantSetDependentParameter");
                }
            }
        }

        public int DeviceNetSendLength
        {
            get
            {
                return this.mDeviceNetSendLength;
            }
            set
            {
                // Send and receive lengths share the same 1 to 255 range and the same
                // DeviceNet-only rule.
                if (this.Mode == SolmetorMode.DeviceNet)
                {
                    if (value < MIN_DEVICE_NET_IO_PACKET_SIZE || value > MAX_DEVICE_NET_IO_PACKET_SIZE)
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                    this.mDeviceNetSendLength = value;
                }
                else
                {
                    throw new ArgumentException("CantSetDependentParameter");
                }
            }
        }

        public int DeviceNetReceiveLength
        {
            get
            {
                return this.mDeviceNetReceiveLength;
            }
            set
            {
                if (this.Mode == SolmetorMode.DeviceNet)
                {
                    if (value < MIN_DEVICE_NET_IO_PACKET_SIZE || value > MAX_DEVICE_NET_IO_PACKET_SIZE)
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                    this.mDeviceNetReceiveLength = value;
                }
                else
                {
                    throw new ArgumentException("CantSetDependentParameter");
                }
            }
        }

        /// <summary>
        /// Returns false in two cases and true otherwise. First, if no expansion I/O is attached, a
        /// model number starting with "5" or "34" returns false. Second, whether or not expansion
        /// I/O is attached, models starting with "ism" or "ez", or accepted by the two
        /// SolmetorSettings checks, return false. StartsWith here is case-sensitive, so "ISM" does
        /// not match "ism".
        /// </summary>
        public bool SupportsSlowBaudRates()
        {
            bool bExpansionIODrivingCamera = this.mExpansionIOAttached;

            // Older cameras, the 5xxx, those with the older Si5 style IO connector
            //  do not support some baud rates when driving the camera. They will
            //  if the camera is driving them so we need to account for this.
            if (!bExpansionIODrivingCamera)
            {
                // Older cameras include the 5xxx and 34xx series. The baud rate limitation has
                //  been confirmed with a 5603-CW.  3400/4100 series may not be affected?!?
                if (this.mModelNumber.StartsWith("5") || this.mModelNumber.StartsWith("34"))
                {
                    return false;
                }
            }

            // These models can be driven by the Micro Expansion I/O an thus support
            //  baud rates down to 1200/2400. The Micro Expansion I/O can also drive
            //  these cameras. Not a big deal unless you attach another unit with
            //  the DB 25 that won't work with these models and want to use it to
            //  drive the camera. At the time of this change, it is very hard to tell
            //  due to firmware issues. Anyway, if you know you have an old Micro
            //  Expansion I/O driving the camera you can set your own baud rates.
            if (this.mModelNumber.StartsWith("ism") ||  this.mModelNumber.StartsWith("ez") || SolmetorSettings.IsRogueSeriesModel(this.mModelNumber) || SolmetorSettings.IsAT70(this.mModelNumber))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Read-only; the port is fixed when the object is created.
        /// </summary>
        public int Port
        {
            get { return this.mPort; }
        }

        /// <summary>
        /// The write order here is the format ReadBinary expects, and the two must change together.
        /// The receive length comes before the send length, and mode and the open flag come last.
        /// </summary>
        internal void WriteBinary(IspWriter bw)
        {
            bw.Write((int)this.mBaudRate);
            bw.Write((int)this.mParity);
            bw.Write((int)this.mDataBits);

            // Writing also changes the object itself. A Kuka port's stop bits become Bits1, and
            // below, a DeviceNet port's handshake becomes Hardware, so a clone taken before
            // writing may no longer be IsEqual to this object afterwards.
            if( mMode == SolmetorMode.Kuka )
                this.mStopBits = SolmetorStopBits.Bits1;
            bw.Write((int)this.mStopBits);
            
            if( mMode == SolmetorMode.DeviceNet )
                this.mHandshake = SolmetorHandshake.Hardware;
            bw.Write((int)this.mHandshake);

            bw.Write(this.mDeviceNetReceiveLength);
            bw.Write(this.mDeviceNetSendLength);

            // Flags go out as 1 or 0; ReadBinary treats exactly 1 as true and any other value as
            // false.
            bw.Write(this.mFixedInputLengthEnabled ? 1 : 0);
            bw.Write(this.mInputTerminator);

            bw.Write(this.mTriggerOnFirstByteEnabled ? 1 : 0);

            bw.Write(this.mOutputTerminator);
            bw.Write(this.mFixedInputLength);
            bw.Write(this.mInputTimeout);

            // Written with the same 4 argument that ReadBinary passes to ReadString, so the two
            // calls must stay matched.
            bw.Write(this.mTimeoutMsg, 4);

            bw.Write((int)this.mMode);
            bw.Write(this.mOpen ? 1 : 0);
        }

        /// <summary>
        /// Reads fields in exactly the order WriteBinary wrote them. The enum values are cast
        /// without being checked, while the packet lengths, input terminator and fixed length are
        /// forced back into range. Port, model number and expansion-I/O flag are not part of the
        /// data and keep their current values.
        /// </summary>
        internal void ReadBinary (IspReader br)
        {
            this.mBaudRate = (SolmetorBaudRate)br.ReadInt32();
            this.mParity = (SolmetorParity)br.ReadInt32();
            this.mDataBits = (SolmetorDataBits)br.ReadInt32();
            this.mStopBits = (SolmetorStopBits)br.ReadInt32();
            this.mHandshake = (SolmetorHandshake)br.ReadInt32();

            // Messing with DeviceNet IO, we want to validate these.
            this.mDeviceNetReceiveLength = br.ReadInt32();
            // A stored receive length of 0 or 300 becomes 1, the smallest accepted size; the send
            // length below is handled the same way.
            if (this.mDeviceNetReceiveLength < MIN_DEVICE_NET_IO_PACKET_SIZE || 
                this.mDeviceNetReceiveLength > MAX_DEVICE_NET_IO_PACKET_SIZE)
            {
                this.mDeviceNetReceiveLength = 1;
            }
            this.mDeviceNetSendLength = br.ReadInt32();
            if (this.mDeviceNetSendLength < MIN_DEVICE_NET_IO_PACKET_SIZE || 
                this.mDeviceNetSendLength > MAX_DEVICE_NET_IO_PACKET_SIZE)
            {
                this.mDeviceNetSendLength = 1;
            }

            if (br.ReadInt32() == 1)
            {
                this.mFixedInputLengthEnabled = true;
            }
            else
            {
                this.mFixedInputLengthEnabled = false;
            }

            this.mInputTerminator = br.ReadInt32();
            // An out-of-range terminator is replaced by 1, the minimum, not by the default setting
            // constant.
            if (this.mInputTerminator < MIN_INPUT_TERMINATOR_SETTING ||
                this.mInputTerminator > MAX_INPUT_TERMINATOR_SETTING)
            {
                this.mInputTerminator = MIN_INPUT_TERMINATOR_SETTING;
            }

            if (br.ReadInt32() == 1)
            {
                this.mTriggerOnFirstByteEnabled = true;
            }
            else
            {
                this.mTriggerOnFirstByteEnabled = false;
            }

            // The output terminator is stored without any range check, so values outside -1 to 255
            // from the data survive reading.
            this.mOutputTerminator = br.ReadInt32();

            // As with the packet lengths, a stored length of 0 or 300 becomes 1.
            this.mFixedInputLength = br.ReadInt32();
            if (this.mFixedInputLength < MIN_FIXED_INPUT_LENGTH ||
                this.mFixedInputLength > MAX_FIXED_INPUT_LENGTH)
            {
                this.mFixedInputLength = MIN_FIXED_INPUT_LENGTH;
            }

            this.mInputTimeout = br.ReadInt32();

            this.mTimeoutMsg = br.ReadString(4);

            int iMode = br.ReadInt32();
            // The mode is assigned before the open flag is read, because the Kuka check at the end
            // needs both.
            this.mMode = (SolmetorMode)iMode;
            // SolmetorMode.Legacy is no more, treat it as unused.
            if (this.mMode == SolmetorMode.Legacy)
            {
                this.mMode = SolmetorMode.Unused;
            }

            if (br.ReadInt32() == 1)
            {
                this.mOpen = true;
            }
            else
            {
                this.mOpen = false;
            }

            // A Kuka port read back as not open is turned into Unused, so its mode and open flag
            // match what the Mode setter would produce.
            if( mMode == SolmetorMode.Kuka && this.mOpen == false )
            {
                this.mMode = SolmetorMode.Unused;
            }
        }

        /// <summary>
        /// Compares every field, including port, model number and expansion-I/O flag, so two ports
        /// with identical serial settings are never equal. A null argument throws
        /// NullReferenceException, and the strings are compared by value with ==.
        /// </summary>
        public bool IsEqual(SolmetorSerialSettings serialSettings)
        {
            return (
                this.mPort == serialSettings.mPort &&
                this.mMode == serialSettings.mMode &&
                this.mBaudRate == serialSettings.mBaudRate &&
                this.mParity == serialSettings.mParity &&
                this.mDataBits == serialSettings.mDataBits &&
                this.mStopBits == serialSettings.mStopBits &&
                mHandshake == serialSettings.mHandshake &&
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
                this.mExpansionIOAttached == serialSettings.mExpansionIOAttached
                );
        }

        // Needed for SupportsSlowBaudRates().
        internal string ModelNumber
        {
            // Write-only; changing it does not recheck a baud rate already stored, so a 1200 or
            // 2400 setting stays until BaudRate or Mode is set again.
            set { this.mModelNumber = value; }
        }

        // Needed for SupportsSlowBaudRates().
        internal bool ExpansionIOAttached
        {
            // Write-only like ModelNumber; changing it only affects the next baud-rate check.
            set { this.mExpansionIOAttached = value; }
        }

        #region ICloneable Members

        /// <summary>
        /// Returns an object, so callers must cast it back; the copy has its own fields and can be
        /// changed independently.
        /// </summary>
        public object Clone()
        {
            return new SolmetorSerialSettings(this);
        }

        #endregion
    }
}
