using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Cognex.InSight.Internal;
using Cognex.InSight.Resources;

namespace Cognex.InSight.Sensor
{
  /// <summary>
  /// Represents the serial port settings of the sensor. It cannot be created by your application.
  /// </summary>
  [Guid("8B95DA60-CB02-4840-A0AB-46DCDF0FD7AB")]
  [Serializable]
  public sealed class SolmetorSerialSettings : ICloneable
  {
    #region Constants

    /// <summary>
    /// This range is applied both by the FixedInputLength setter and when the length is read from
    /// the sensor.
    /// </summary>
    const int MIN_FIXED_INPUT_LENGTH = 1;
    const int MAX_FIXED_INPUT_LENGTH = 255;

    /// <summary>
    /// This is the character code of a carriage return, 13.
    /// </summary>
    const int DEFAULT_INPUT_TERMINATOR_SETTING = '\r';
    const int MIN_INPUT_TERMINATOR_SETTING = 1;
    const int MAX_INPUT_TERMINATOR_SETTING = 255;

    /// <summary>
    /// The output terminator range is the only one that allows -1, while the input terminator range
    /// starts at 1.
    /// </summary>
    const int MIN_OUTPUT_TERMINATOR_SETTING = -1;
    const int MAX_OUTPUT_TERMINATOR_SETTING = 255;

    const int MIN_DEVICE_NET_IO_PACKET_SIZE = 1;
    const int MAX_DEVICE_NET_IO_PACKET_SIZE = 255;

    #endregion

    #region Constructors

    /// <summary>
    /// mModelNumber stays "" here, so SupportsSlowBaudRates sees an empty model string.
    /// </summary>
    internal SolmetorSerialSettings(int port)
    {
      mPort = port;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    internal SolmetorSerialSettings(int port, SolmetorMode mode, string model)
    {
      mPort = port;
      mMode = mode;
      mModelNumber = model;
    }

    /// <summary>
    /// Copy constructor for clone
    /// </summary>
    /// <param name="original">Instance to be cloned.</param>
    private SolmetorSerialSettings(SolmetorSerialSettings original)
    {
      // The copy takes every field, including the internal model number and expansion-IO flag that
      // no public setter exposes. Clone and IsEqual depend on this list staying complete.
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
    #endregion

    #region Public Properties

    /// <summary>
    /// The port's baud rate. The default is 9600.
    /// </summary>
    public SolmetorBaudRate BaudRate
    {
      get { return mBaudRate; }
      // 1200 and 2400 baud are accepted only when SupportsSlowBaudRates is true for the current
      // model and expansion-IO setting. Any other unlisted value throws.
      set
      {
        switch (value)
        {
          case SolmetorBaudRate.Baud1200:
          case SolmetorBaudRate.Baud2400:
            //can only set slow baud rates (1200 and 2400) if this port is NOT connected to an expansion IO port.
            if (!SupportsSlowBaudRates())
              throw new ArgumentOutOfRangeException();
            // The check uses the model and expansion-IO state set before this call. Setting those
            // later does not recheck a rate that is already stored.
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

    /// <summary>
    /// The port's parity.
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

    /// <summary>
    /// The number of data bits used by the port.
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

    /// <summary>
    /// The number of stop bits used by the port.
    /// </summary>
    /// <exception cref="ArgumentException">
    /// Setting StopBits when Mode is <see cref="SolmetorMode.DeviceNet"/> will throw this exception.
    /// </exception>
    public SolmetorStopBits StopBits
    {
      get { return mStopBits; }
      set
      {
        // Stop bits are settable only in Text, Native, DeviceNet and Motoman modes. Kuka and
        // Unused throw ArgumentException.
        if (this.Mode == SolmetorMode.Text || this.Mode == SolmetorMode.Native ||
            this.Mode == SolmetorMode.DeviceNet || this.Mode == SolmetorMode.Motoman)
        {
          if (value == SolmetorStopBits.Bits1 || value == SolmetorStopBits.Bits2)
          {
            mStopBits = value;
          }
          else
          {
            throw new ArgumentOutOfRangeException();
          }
        }
        else
        {
          throw new ArgumentException(Resources.InSight.CantSetDependentParameter);
        }
      }
    }

    /// <summary>
    /// He port's flow control method.
    /// </summary>
    /// <exception cref="ArgumentException">
    /// Setting Handshake when Mode is not <see cref="SolmetorMode.Text"/> or <see cref="SolmetorMode.Native"/>
    /// will throw this exception.
    /// </exception>
    public SolmetorHandshake Handshake
    {
      get { return mHandshake; }
      set
      {
        // Handshake is settable in Text, Native, Motoman and Kuka modes. DeviceNet is excluded,
        // and WriteBinary forces it to Hardware in that mode.
        if (this.Mode == SolmetorMode.Text || this.Mode == SolmetorMode.Native
          || this.Mode == SolmetorMode.Motoman || this.Mode == SolmetorMode.Kuka)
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
          throw new ArgumentException(Resources.InSight.CantSetDependentParameter);
        }
      }
    }

    /// <summary>
    /// The port's mode.
    /// </summary>
    /// <remarks>
    /// Use this property to enable and disable communications or to change the type of
    /// communications enabled on a port. For example, your application will need to set Mode to
    /// <see cref="SolmetorMode.Text"/> to receive ASCII results from the sensor, or set it to
    /// <see cref="SolmetorMode.Native"/> to send or receive native commands to or from the sensor.
    /// </remarks>
    public SolmetorMode Mode
    {
      get { return mMode; }
      // Mode controls mOpen. Unused closes the port and every other accepted mode opens it, which
      // is how the open flag gets written to the sensor.
      set
      {
        switch (value)
        {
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
            // This compares the numeric enum value with 4800, so it assumes SolmetorBaudRate values
            // equal their baud numbers. A slow rate on a port that cannot use it is raised to 4800
            // when DeviceNet is chosen.
            if (!SupportsSlowBaudRates() && (int)mBaudRate < 4800)
              mBaudRate = SolmetorBaudRate.Baud4800;
            break;
          default:
            throw new ArgumentOutOfRangeException();
        }
      }
    }

    /// <summary>
    /// Returns whether the input trigger is the first byte of the input data packet.
    /// </summary>
    /// <remarks>
    /// This parameter is valid only when <see cref="Mode"/> is <see cref="SolmetorMode.DeviceNet"/>.
    /// </remarks>
    /// <exception cref="ArgumentException">
    /// Setting this property when Mode is not <see cref="SolmetorMode.DeviceNet"/> will throw this exception.
    /// </exception>
    public bool TriggerOnFirstByteEnabled
    {
      get { return mTriggerOnFirstByteEnabled; }
      // Each dependent setter checks Mode first. Mode should therefore be set before the
      // properties that depend on it, or the setters throw ArgumentException.
      set
      {
        if (this.Mode == SolmetorMode.DeviceNet)
        {
          mTriggerOnFirstByteEnabled = value;
        }
        else
        {
          throw new ArgumentException(Resources.InSight.CantSetDependentParameter);
        }
      }
    }

    /// <summary>
    /// Gets whether the input trigger is the end of the input data packet.
    /// </summary>
    /// <remarks>
    /// This parameter is valid only when <see cref="Mode"/> is <see cref="SolmetorMode.Text"/> or
    /// <see cref="SolmetorMode.Native"/>. (default is <see cref="SolmetorOutputTerminatorSetting.OutputNone"/>.
    /// The value can be between 1 to 255 or <see cref="SolmetorInputTerminatorSetting.InputNone"/>
    /// </remarks>
    /// <exception cref="ArgumentException">
    /// Setting InputTerminator when FixedInputLengthEnabled is true or
    /// when Mode is not <see cref="SolmetorMode.Text"/> or <see cref="SolmetorMode.Native"/>
    /// will throw this exception.
    /// </exception>
    public int InputTerminator
    {
      get { return mInputTerminator; }
      set
      {
        if (this.Mode == SolmetorMode.Text || this.Mode == SolmetorMode.Native)
        {
          // While fixed-length input is on, the terminator cannot be changed. To change both,
          // disable FixedInputLengthEnabled, set the terminator, then enable it again.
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
            throw new ArgumentException(Resources.InSight.CantSetDependentParameter);
          }
        }
        else
        {
          throw new ArgumentException(Resources.InSight.CantSetDependentParameter);
        }
      }
    }

    /// <summary>
    /// Gets the output terminator.
    /// </summary>
    /// <remarks>
    /// ASCII character between -1 to 255. The data transmitted from the sensor will be terminated
    /// with the value set for OutputTerminator. If <see cref="OutputTerminator"/> is set to '' or
    /// <see cref="SolmetorInputTerminatorSetting.InputNone"/>, no data will be transmitted.
    /// This parameter is valid only when <see cref="Mode"/> is <see cref="SolmetorMode.Text"/> or
    /// <see cref="SolmetorMode.Native"/>. (default is <see cref="SolmetorOutputTerminatorSetting.OutputStringOnly"/>)
    /// </remarks>
    /// <exception cref="ArgumentException">
    /// Setting OutputTerminator when Mode is not <see cref="SolmetorMode.Text"/> or
    /// <see cref="SolmetorMode.Native"/> will thorw this exception.
    /// </exception>
    public int OutputTerminator
    {
      get { return mOutputTerminator; }
      set
      {
        if (this.Mode == SolmetorMode.Text || this.Mode == SolmetorMode.Native)
        {
          // -1 is accepted alongside 0 to 255.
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
          throw new ArgumentException(Resources.InSight.CantSetDependentParameter);
        }
      }
    }

    /// <summary>
    /// Specifies whether the input data is divided into a fixed length.
    /// </summary>
    /// <remarks>
    /// This parameter is valid only when <see cref="Mode"/> is <see cref="SolmetorMode.Text"/> or
    /// <see cref="SolmetorMode.Native"/>.
    /// </remarks>
    /// <exception cref="ArgumentException">
    /// Setting this property when Mode is not <see cref="SolmetorMode.Text"/>
    /// or <see cref="SolmetorMode.Native"/> will throw this exception.
    /// </exception>
    public bool FixedInputLengthEnabled
    {
      get { return mFixedInputLengthEnabled; }
      set
      {
        if (this.Mode == SolmetorMode.Text || this.Mode == SolmetorMode.Native)
        {
          mFixedInputLengthEnabled = value;
        }
        else
        {
          throw new ArgumentException(Resources.InSight.CantSetDependentParameter);
        }
      }
    }

    /// <summary>
    /// Gets the input data length (default is 1).
    /// </summary>
    /// <remarks>
    /// If not set the value will be returned as 1. This parameter is valid only when
    /// <see cref="Mode"/> is <see cref="SolmetorMode.Text"/> or <see cref="SolmetorMode.Native"/>.
    /// Input terminator must be set to 'none' for the FixedInputLength to take effect.
    /// </remarks>
    /// <exception cref="ArgumentException">
    /// Setting FixedInputLength when FixedInputLengthEnabled is false
    /// or Mode is not <see cref="SolmetorMode.Text"/> or <see cref="SolmetorMode.Native"/> will throw this exception.
    /// </exception>
    public int FixedInputLength
    {
      get { return mFixedInputLength; }
      set
      {
        if (this.Mode == SolmetorMode.Text || this.Mode == SolmetorMode.Native)
        {
          // The length can only be set while FixedInputLengthEnabled is already true, so enable
          // that first.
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
            throw new ArgumentException(Resources.InSight.CantSetDependentParameter);
          }
        }
        else
        {
          throw new ArgumentException(Resources.InSight.CantSetDependentParameter);
        }
      }
    }

    /// <summary>
    /// Gets the output data length for DeviceNet mode. (default is 1)
    /// </summary>
    /// <remarks>
    /// This parameter is valid only when <see cref="Mode"/> is <see cref="SolmetorMode.DeviceNet"/>.
    /// </remarks>
    /// <exception cref="ArgumentException">
    /// Setting DeviceNetSendLength when Mode is not <see cref="SolmetorMode.DeviceNet"/>
    /// will throw this exception.
    /// </exception>
    public int DeviceNetSendLength
    {
      get { return mDeviceNetSendLength; }
      set
      {
        if (this.Mode == SolmetorMode.DeviceNet)
        {
          // The send and receive lengths share the range 1 to 255 here and in ReadBinary.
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
          throw new ArgumentException(Resources.InSight.CantSetDependentParameter);
        }
      }
    }

    /// <summary>
    /// Gets the input data length for DeviceNet mode. (default is 1)
    /// </summary>
    /// <remarks>
    /// This parameter is valid only when <see cref="Mode"/> is <see cref="SolmetorMode.DeviceNet"/>.
    /// </remarks>
    /// <exception cref="ArgumentException">
    /// Setting DeviceNetReceiveLength when Mode is not <see cref="SolmetorMode.DeviceNet"/>
    /// will throw this exception.
    /// </exception>
    public int DeviceNetReceiveLength
    {
      get { return mDeviceNetReceiveLength; }
      set
      {
        if (this.Mode == SolmetorMode.DeviceNet)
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
          throw new ArgumentException(Resources.InSight.CantSetDependentParameter);
        }
      }
    }

    //returns a boolean value indicating if this port supports 1200 and 2400 baud rates.
    //In ISM platform, none of the serial ports supports 1200 and 2400 baud rates
    //In BGA platform, none of the serial ports supports 1200 and 2400 baud rates
    public bool SupportsSlowBaudRates()
    {
      //model starts with 5 or 34 indicates bga platform, there are two possible models .i.e 55x and 344x
      if (!mExpansionIOAttached && (mModelNumber.StartsWith("5") || mModelNumber.StartsWith("34")))
        return false;
      // Models starting with "ism" or "ez" are excluded, along with models the two SolmetorSettings
      // checks accept. The prefixes are compared case-sensitively.
      if (mModelNumber.StartsWith("ism") || mModelNumber.StartsWith("ez") || SolmetorSettings.Is7000Series(mModelNumber) ||
        SolmetorSettings.IsAdvantageEngine(mModelNumber))
        return false;

      return true;
    }

    /// <summary>
    /// Gets the port number.
    /// </summary>
    public int Port
    {
      get { return mPort; }
    }
    #endregion

    #region Internal Methods

    /// <summary>
    /// The write order and the 4-byte ints must match ReadBinary and the sensor message.
    /// </summary>
    internal void WriteBinary(IspWriter bw)
    {
      bw.Write((int)mBaudRate);
      bw.Write((int)mParity);
      bw.Write((int)mDataBits);
      //dev note - for Kuka we don't need to set  stop bits, but its hard to changed
      //the message so we'll just set the stop bits to 1 and let the Kuka code IGNORE it
      if (mMode == SolmetorMode.Kuka)
        this.mStopBits = SolmetorStopBits.Bits1;
      // For Kuka, the stored stop bits are changed to 1 before writing, so this call mutates the
      // object as well as serializing it.
      bw.Write((int)mStopBits);

      //DeviceNet mode always uses hardware flow control.
      if (mMode == SolmetorMode.DeviceNet)
        this.mHandshake = SolmetorHandshake.Hardware;

      // For DeviceNet, the stored handshake has already been forced to Hardware above, and that
      // change stays on the object after the write.
      bw.Write((int)mHandshake);
      bw.Write(mDeviceNetReceiveLength);
      bw.Write(mDeviceNetSendLength);
      bw.Write(mFixedInputLengthEnabled ? 1 : 0);
      bw.Write(mInputTerminator);
      bw.Write(mTriggerOnFirstByteEnabled ? 1 : 0);
      bw.Write(mOutputTerminator);
      bw.Write(mFixedInputLength);
      bw.Write(mInputTimeout);
      // The timeout message is written into a fixed 4-byte field.
      bw.Write(mTimeoutMsg, 4);
      bw.Write((int)mMode);
      bw.Write(mOpen ? 1 : 0);
    }

    internal void ReadBinary(IspReader br)
    {
      // The enum values are cast without validation, so an unknown value from the sensor is stored
      // as is. Only the length and terminator fields below are clamped.
      mBaudRate = (SolmetorBaudRate)br.ReadInt32();
      mParity = (SolmetorParity)br.ReadInt32();
      mDataBits = (SolmetorDataBits)br.ReadInt32();
      mStopBits = (SolmetorStopBits)br.ReadInt32();
      mHandshake = (SolmetorHandshake)br.ReadInt32();
      mDeviceNetReceiveLength = br.ReadInt32();

      // Valid in range 1-255
      if (mDeviceNetReceiveLength < MIN_DEVICE_NET_IO_PACKET_SIZE ||
          mDeviceNetReceiveLength > MAX_DEVICE_NET_IO_PACKET_SIZE)
      {
        // Out-of-range lengths fall back to 1, not to the nearest bound. For example, a received
        // 300 becomes 1.
        mDeviceNetReceiveLength = MIN_DEVICE_NET_IO_PACKET_SIZE;
      }

      mDeviceNetSendLength = br.ReadInt32();

      // Valid in range 1-255
      if (mDeviceNetSendLength < MIN_DEVICE_NET_IO_PACKET_SIZE ||
          mDeviceNetSendLength > MAX_DEVICE_NET_IO_PACKET_SIZE)
      {
        mDeviceNetSendLength = MIN_DEVICE_NET_IO_PACKET_SIZE;
      }

      // Consistency check for input length.
      int tmp = br.ReadInt32();
      // Only exactly 1 means enabled. Any other value, including 2 or -1, reads as false.
      if (tmp == 1)
      {
        mFixedInputLengthEnabled = true;
      }
      else
      {
        mFixedInputLengthEnabled = false;
      }

      mInputTerminator = br.ReadInt32();

      // Valid in range 1-255
      if (mInputTerminator < MIN_INPUT_TERMINATOR_SETTING ||
        mInputTerminator > MAX_INPUT_TERMINATOR_SETTING)
      {
        // An input terminator of 0 or above 255 falls back to 1, not to the carriage-return
        // default.
        mInputTerminator = MIN_INPUT_TERMINATOR_SETTING;
      }

      // Consistency check for input trigger.
      tmp = br.ReadInt32();
      if (tmp == 1)
      {
        mTriggerOnFirstByteEnabled = true;
      }
      else
      {
        mTriggerOnFirstByteEnabled = false;
      }

      // The output terminator is stored unclamped, so the setter's -1 to 255 range can be exceeded
      // by values read from the sensor.
      mOutputTerminator = br.ReadInt32();
      mFixedInputLength = br.ReadInt32();

      // Valid in range 1-255
      if (mFixedInputLength < MIN_FIXED_INPUT_LENGTH ||
          mFixedInputLength > MAX_FIXED_INPUT_LENGTH)
      {
        mFixedInputLength = MIN_FIXED_INPUT_LENGTH;
      }

      mInputTimeout = br.ReadInt32();
      mTimeoutMsg = br.ReadString(4);
      int mode = br.ReadInt32();
      mMode = (SolmetorMode)mode;
      // The sensor's ping-response mode is presented to callers as Unused.
      if (mMode == SolmetorMode.SingleByteIsPingResponse)
        mMode = SolmetorMode.Unused;

      // Consistency check for serial comm.
      tmp = br.ReadInt32();
      // This is read after the mode because the Kuka rule below needs both values.
      if (tmp == 1)
      {
        this.mOpen = true;
      }
      else
      {
        this.mOpen = false;
      }

      //KUKA is a bit of loop, the rules are as follows:
      // --if the mode is set to kuka & port is opened - set mode to kuka, 
      // --if mode is set to kuka & port is not opened - set it to unused
      if (mMode == SolmetorMode.Kuka && !this.mOpen)
        this.mMode = SolmetorMode.Unused;
    }

    /// <summary>
    /// serialSettings must not be null. The timeout message is compared by string value.
    /// </summary>
    public bool IsEqual(SolmetorSerialSettings serialSettings)
    {
      return this.mPort == serialSettings.mPort &&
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
          this.mExpansionIOAttached == serialSettings.mExpansionIOAttached;
    }

    internal string ModelNumber
    {
      set { mModelNumber = value; }
    }

    /// <summary>
    /// Indicates whether the ExpansionIO port is attached to the Serial0 port.
    /// ExpansionIO port widgets have a Y cable that can connect to each serial port. This changes some parameters such as serial BaudRates
    /// </summary>
    internal bool ExpansionIOAttached
    {
      set { this.mExpansionIOAttached = value; }
    }
    #endregion

    #region ICloneable Members

    /// <summary>
    /// The copy is independent for value fields. The two string fields are immutable, so sharing
    /// them is harmless.
    /// </summary>
    public object Clone()
    {
      return new SolmetorSerialSettings(this);
    }

    #endregion
    #region Fields

    /// <summary>
    /// The port number is fixed at construction and is not part of the binary message.
    /// </summary>
    readonly int mPort;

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
    int mInputTimeout;
    string mTimeoutMsg;
    bool mOpen;
    /// <summary>
    /// Starting from "" rather than null lets SupportsSlowBaudRates call StartsWith before a model
    /// is assigned.
    /// </summary>
    string mModelNumber = "";
    bool mExpansionIOAttached;
    #endregion
  }
}
