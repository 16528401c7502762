/*
 * MelsecDevice holds one PLC device reference as a type plus an address and keeps the two
 * consistent. Setting Type runs SetParameters, which fills in the name, code, address units, data
 * format and units text for that type. It then runs ValidateAddress, which checks the stored
 * address against those units. Setting FullAddress makes ParseAddress split text such as "D100" or
 * "ZR1A" into a code and an address, pick the type from the code and then set Address, whose
 * setter validates the text and rolls back rejected input. ValidAddress, AddressError and
 * AddressInt report the result of validation.
 */
using System;

namespace Cognex.InSight.Controls.Display.Protocols
{
    using Strings = Cognex.InSight.Controls.Display.Internal.Strings;
    /// <summary>Class containing information about and validation of Melvirix PLC devices (for MC protocol).
    ///</summary>
    public class MelsecDevice
    {
        /// <summary>Initializes a new instance of the MelsecDevice class
        ///</summary>
        public MelsecDevice() :
            this(MelsecDeviceType.Unknown)
        {
        }
        /// <summary>Initializes a new instance of the MelsecDevice class
        ///</summary>
        /// <param name="type">Type of Melvirix device</param>
        public MelsecDevice(MelsecDeviceType type)
        {
            // mType starts as Unknown, so passing Unknown skips the setter's work and every
            // parameter keeps its field default. Any other type runs SetParameters and
            // ValidateAddress here.
            this.Type = type;
        }

        private MelsecDeviceType mType = MelsecDeviceType.Unknown;
        /// <summary>Type of Melvirix device
        ///</summary>
        public MelsecDeviceType Type
        {
            get
            {
                return mType;
            }
            set
            {
                // Only a change of type refreshes the parameters and revalidates. Assigning the
                // same type again does nothing.
                if (mType != value)
                {
                    mType = value;
                    this.SetParameters();
                    this.ValidateAddress();
                }
            }
        }

        /// <summary>
        /// Holds the last text given to FullAddress so ParseAddress can read it. The getter never
        /// reads this field and rebuilds the value from Code and Address instead.
        /// </summary>
        private string mFullAddress = string.Empty;
        /// <summary>Code and address
        ///</summary>
        public string FullAddress
        {
            get
            {
                // For example, code "D" with address "100" gives "D100". When there is a code but
                // no stored address, Address supplies its zero fallback.
                return this.Code + this.Address;
            }
            set
            {
                // Parsing runs only when the text differs from the current full address. Null
                // is stored but not parsed, so type and address stay as they were.
                if (this.FullAddress != value)
                {
                    mFullAddress = value;
                    if (mFullAddress != null)
                    {
                        this.ParseAddress();
                    }
                }
            }
        }

        private string mAddress = string.Empty;
        /// <summary>Address
        ///</summary>
        public string Address
        {
            get
            {
                // Returns the stored text when there is any. A device with a code but no address
                // reports the Strings.NL form of "0", and a device without a code (None or
                // Unknown) reports an empty string.
                if (mAddress.Length > 0)
                {
                    return mAddress;
                }
                else if (this.Code.Length > 0)
                {
                    return Cognex.InSight.Controls.Display.Internal.Strings.NL(@"0");
                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                // Validation runs on the new text, and ValidateAddress also upper-cases it, so
                // "1a" is kept as "1A" for a hex type.
                if (mAddress != value)
                {
                    string prevAddress = mAddress;
                    mAddress = value;
                    this.ValidateAddress();
                    // A rejected value is replaced by the previous address. ValidAddress stays
                    // false, and AddressError keeps the message for the rejected text.
                    if (!mValidAddress)
                    {
                        mAddress = prevAddress;
                    }
                }
            }
        }

        /// <summary>
        /// Starts true, and every run of ValidateAddress resets it to true before checking.
        /// </summary>
        private bool mValidAddress = true;
        /// <summary>Valid Address
        ///</summary>
        public bool ValidAddress
        {
            get
            {
                return mValidAddress;
            }
        }

        /// <summary>Integer value of current address
        ///</summary>
        public int AddressInt
        {
            get
            {
                // Reads the stored text, not the Address getter, so an empty address gives 0 and
                // never the fallback text.
                int result = 0;
                try
                {
                    // Gives 0 when the address is invalid or empty, when the units are None or
                    // Unknown, or when conversion fails. For example, "1F" in hex units gives 31
                    // and "100" in decimal units gives 100.
                    if (this.ValidAddress && mAddress.Length > 0)
                    {
                        switch (this.mUnits)
                        {
                            case MelsecAddressUnits.Decimal:
                                result = Convert.ToInt32(mAddress);
                                break;
                            case MelsecAddressUnits.Hex:
                                result = Convert.ToInt32(mAddress, 16);
                                break;
                        }
                    }
                }
                catch
                {
                    result = 0;
                }
                return result;
            }
        }

        /// <summary>
        /// Only ValidateAddress writes this, and only when a check fails, so it still holds the
        /// last error text after a later valid address.
        /// </summary>
        private string mAddressError = string.Empty;
        /// <summary>Error of current address
        ///</summary>
        public string AddressError
        {
            get
            {
                return mAddressError;
            }
        }

        private MelsecAddressUnits mUnits = MelsecAddressUnits.Unknown;
        /// <summary>Addressing units for current device type
        ///</summary>
        public MelsecAddressUnits Units
        {
            get
            {
                return mUnits;
            }
        }

        private string mUnitsString = string.Empty;
        /// <summary>Name of the addressing units corresponding to the addressing units for the current device type
        ///</summary>
        public string UnitsString
        {
            get
            {
                return mUnitsString;
            }
        }

        private MelsecDataFormat mFormat = MelsecDataFormat.Unknown;
        /// <summary>Data format for current device type
        ///</summary>
        public MelsecDataFormat Format
        {
            get
            {
                return mFormat;
            }
        }

        private string mName = string.Empty;
        /// <summary>Name of current device type
        ///</summary>
        public string Name
        {
            get { return mName; }
        }

        /// <summary>Code + ' - ' + Name
        ///</summary>
        public string FullName
        {
            get 
            {
                // A data register reads "D - " followed by its resource name. None and Unknown
                // have no code and show only the name.
                if (string.IsNullOrEmpty(mCode))
                {
                    return mName;
                }
                else
                {
                    return string.Format("{0} - {1}", this.mCode, this.mName);
                }
            }
        }

        private string mCode = string.Empty;
        /// <summary>Code of current device type
        ///</summary>
        public string Code
        {
            get { return mCode; }
        }

        /// <summary>Returns a string that represents the current MelsecDevice
        ///</summary>
        /// <returns>FullName</returns>
        public override string ToString()
        {
            return this.FullName;
        }

        /// <summary>
        /// Maps the type to a display name, a one- or two-letter code, address units and a data
        /// format. Any type without a case, including Unknown, gets an empty name and code and
        /// Unknown units and format.
        /// </summary>
        private void SetParameters()
        {
            switch (mType)
            {
                case MelsecDeviceType.None:
                    mName = Cognex.InSight.Controls.Display.Internal.Strings.None();
                    mUnits = MelsecAddressUnits.None;
                    mFormat = MelsecDataFormat.None;
                    mCode = string.Empty;
                    // Goes through the Address setter, which validates the empty text. The Type
                    // setter then validates once more after this method returns.
                    this.Address = string.Empty;
                    break;
                case MelsecDeviceType.InputRelay:
                    mName = Cognex.InSight.Controls.Display.Internal.Strings.DeviceInputRelay();
                    mUnits = MelsecAddressUnits.Hex;
                    mFormat = MelsecDataFormat.Bit;
                    mCode = Cognex.InSight.Controls.Display.Internal.Strings.NL(@"X");
                    break;
                case MelsecDeviceType.OutputRelay:
                    mName = Cognex.InSight.Controls.Display.Internal.Strings.DeviceOutputRelay();
                    mUnits = MelsecAddressUnits.Hex;
                    mFormat = MelsecDataFormat.Bit;
                    mCode = Cognex.InSight.Controls.Display.Internal.Strings.NL(@"Y");
                    break;
                case MelsecDeviceType.InternalRelay:
                    mName = Cognex.InSight.Controls.Display.Internal.Strings.DeviceInternalRelay();
                    mUnits = MelsecAddressUnits.Decimal;
                    mFormat = MelsecDataFormat.Bit;
                    mCode = Cognex.InSight.Controls.Display.Internal.Strings.NL(@"M");
                    break;
                case MelsecDeviceType.LatchRelay:
                    mName = Cognex.InSight.Controls.Display.Internal.Strings.DeviceLatchRelay();
                    mUnits = MelsecAddressUnits.Decimal;
                    mFormat = MelsecDataFormat.Bit;
                    mCode = Cognex.InSight.Controls.Display.Internal.Strings.NL(@"L");
                    break;
                case MelsecDeviceType.Annunciator:
                    mName = Cognex.InSight.Controls.Display.Internal.Strings.DeviceAnnunciator();
                    mUnits = MelsecAddressUnits.Decimal;
                    mFormat = MelsecDataFormat.Bit;
                    mCode = Cognex.InSight.Controls.Display.Internal.Strings.NL(@"F");
                    break;
                case MelsecDeviceType.LinkRelay:
                    mName = Cognex.InSight.Controls.Display.Internal.Strings.DeviceLinkRelay();
                    mUnits = MelsecAddressUnits.Hex;
                    mFormat = MelsecDataFormat.Bit;
                    mCode = Cognex.InSight.Controls.Display.Internal.Strings.NL(@"B");
                    break;
                case MelsecDeviceType.DataRegister:
                    mName = Cognex.InSight.Controls.Display.Internal.Strings.DeviceDataRegister();
                    mUnits = MelsecAddressUnits.Decimal;
                    mFormat = MelsecDataFormat.Word;
                    mCode = Cognex.InSight.Controls.Display.Internal.Strings.NL(@"D");
                    break;
                case MelsecDeviceType.LinkRegister:
                    mName = Cognex.InSight.Controls.Display.Internal.Strings.DeviceLinkRegister();
                    mUnits = MelsecAddressUnits.Hex;
                    mFormat = MelsecDataFormat.Word;
                    mCode = Cognex.InSight.Controls.Display.Internal.Strings.NL(@"W");
                    break;
                case MelsecDeviceType.FileBlockRegister:
                    mName = Cognex.InSight.Controls.Display.Internal.Strings.DeviceFileBlockRegister();
                    mUnits = MelsecAddressUnits.Decimal;
                    mFormat = MelsecDataFormat.Word;
                    mCode = Cognex.InSight.Controls.Display.Internal.Strings.NL(@"R");
                    break;
                case MelsecDeviceType.FileRegister:
                    mName = Cognex.InSight.Controls.Display.Internal.Strings.DeviceFileRegister();
                    mUnits = MelsecAddressUnits.Hex;
                    mFormat = MelsecDataFormat.Word;
                    mCode = Cognex.InSight.Controls.Display.Internal.Strings.NL(@"ZR");
                    break;
                // TimerValue and CounterValue use two-letter codes, as FileRegister does.
                // ParseAddress can read them because their second letters are not hex digits.
                case MelsecDeviceType.TimerValue:
                    mName = Cognex.InSight.Controls.Display.Internal.Strings.DeviceTimerValue();
                    mUnits = MelsecAddressUnits.Decimal;
                    mFormat = MelsecDataFormat.Word;
                    mCode = Cognex.InSight.Controls.Display.Internal.Strings.NL(@"TN");
                    break;
                case MelsecDeviceType.CounterValue:
                    mName = Cognex.InSight.Controls.Display.Internal.Strings.DeviceCounterValue();
                    mUnits = MelsecAddressUnits.Decimal;
                    mFormat = MelsecDataFormat.Word;
                    mCode = Cognex.InSight.Controls.Display.Internal.Strings.NL(@"CN");
                    break;
                default:
                    mName = string.Empty;
                    mUnits = MelsecAddressUnits.Unknown;
                    mFormat = MelsecDataFormat.Unknown;
                    mCode = string.Empty;
                    break;
            }
            // The units text follows from the units just set, so it is empty for None and Unknown.
            if (mUnits == MelsecAddressUnits.Hex)
            {
                mUnitsString = Cognex.InSight.Controls.Display.Internal.Strings.HexadecimalUnits();
            }
            else if (mUnits == MelsecAddressUnits.Decimal)
            {
                mUnitsString = Cognex.InSight.Controls.Display.Internal.Strings.DecimalUnits();
            }
            else
            {
                mUnitsString = string.Empty;
            }
        }

        /// <summary>
        /// Splits mFullAddress into a code of at most two characters, with the rest taken as the
        /// address.
        /// </summary>
        private void ParseAddress()
        {
            string code = string.Empty;
            char currentChar;
            if (mFullAddress.Length > 0)
            {
                currentChar = Convert.ToChar(mFullAddress.Substring(0, 1));
                // A leading digit means there is no code, which falls to the default case and
                // gives Unknown.
                if (char.IsDigit(currentChar) == true)
                {
                    code = string.Empty;
                }
                else
                {
                    code = currentChar.ToString();
                    if (mFullAddress.Length > 1)
                    {
                        currentChar = Convert.ToChar(mFullAddress.Substring(1, 1));
                        // A second character joins the code only when it cannot be a hex digit.
                        // "ZR1A" yields code "ZR", "BF" yields code "B" with address "F", and
                        // "D100" yields "D".
                        if (!(char.IsDigit(currentChar) ||
                            'A' <= currentChar && currentChar <= 'F' ||
                            'a' <= currentChar && currentChar <= 'f'))
                        {
                            code = code + currentChar.ToString();
                        }
                    }
                }
            }
            // The old address is cleared before the type changes, so the Type setter validates an
            // empty address rather than the previous one against the new units.
            mAddress = string.Empty;
            // Matching is case-sensitive, so "d100" gives Unknown. ValidateAddress then discards
            // the "100" because the type is Unknown.
            switch (code)
            {
                case "X":
                    this.Type = MelsecDeviceType.InputRelay;
                    break;
                case "Y":
                    this.Type = MelsecDeviceType.OutputRelay;
                    break;
                case "M":
                    this.Type = MelsecDeviceType.InternalRelay;
                    break;
                case "L":
                    this.Type = MelsecDeviceType.LatchRelay;
                    break;
                case "F":
                    this.Type = MelsecDeviceType.Annunciator;
                    break;
                case "B":
                    this.Type = MelsecDeviceType.LinkRelay;
                    break;
                case "D":
                    this.Type = MelsecDeviceType.DataRegister;
                    break;
                case "W":
                    this.Type = MelsecDeviceType.LinkRegister;
                    break;
                case "R":
                    this.Type = MelsecDeviceType.FileBlockRegister;
                    break;
                case "ZR":
                    this.Type = MelsecDeviceType.FileRegister;
                    break;
                case "TN":
                    this.Type = MelsecDeviceType.TimerValue;
                    break;
                case "CN":
                    this.Type = MelsecDeviceType.CounterValue;
                    break;
                default:
                    this.Type = MelsecDeviceType.Unknown;
                    break;
            }
            // Text after the code goes through the Address setter for validation and rollback.
            // Rollback lands on the address cleared above, so rejected text leaves the address
            // empty.
            if (mFullAddress.Length > code.Length)
            {
                this.Address = mFullAddress.Substring(code.Length);
            }
            else
            {
                // With only a code, as in "D", validation still runs, so ValidAddress is reset
                // even when the type did not change.
                this.ValidateAddress();
            }
        }

        /// <summary>
        /// Sets ValidAddress and AddressError for the current mAddress under the current type and
        /// units. It also rewrites the stored text, clearing it for Unknown and upper-casing it
        /// otherwise.
        /// </summary>
        private void ValidateAddress()
        {
            mValidAddress = true;
            if (this.Type == MelsecDeviceType.Unknown)
            {
                mAddress = string.Empty;
            }
            else
            {
                mAddress = mAddress.ToUpper();
                try
                {
                    if (mAddress.Length > 0)
                    {
                        int intValue = 0;
                        // Only decimal and hex text is parsed. None units skip parsing and count
                        // as 0, so any text is accepted for a None device.
                        switch (mUnits)
                        {
                            case MelsecAddressUnits.Decimal:
                                intValue = Convert.ToInt32(mAddress);
                                break;
                            case MelsecAddressUnits.Hex:
                                intValue = Convert.ToInt32(mAddress, 16);
                                break;
                            default:
                                intValue = 0;
                                break;
                        }
                        // Negative decimal text such as "-5" fails here. Hex text with the top bit
                        // set also converts to a negative number, as "FFFFFFFF" gives -1.
                        if (intValue < 0)
                        {
                            mValidAddress = false;
                            mAddressError = Cognex.InSight.Controls.Display.Internal.Strings.InvalidAddress();
                        }
                        // The upper limit is 65535, so decimal "65536" or hex "10000" is reported
                        // as too large.
                        if (intValue > 0xFFFF)
                        {
                            mValidAddress = false;
                            mAddressError = Cognex.InSight.Controls.Display.Internal.Strings.AddressIsTooLarge();
                        }


                    }
                }
                catch (Exception)
                {
                    // Text that is not a number in the current units, or is too large for a 32-bit
                    // value, ends up here. Examples are "12G" in hex or "99999999999" in decimal.
                    mValidAddress = false;
                    mAddressError = Cognex.InSight.Controls.Display.Internal.Strings.InvalidAddress();
                }
            }

        }
    }
}
