/*
 * Models one MELSEC device address: a letter type code such as D or ZR followed by a number. The
 * device type decides whether that number is read as decimal or hexadecimal and whether the device
 * holds bits or words. Setting FullAddress splits the text into a code and a number. The code
 * picks the Type, whose setter fills in name, code, units and format through SetParameters and
 * then re-checks the stored number through ValidateAddress. ValidAddress, AddressError and
 * AddressInt report on the last check, and AddressInt reparses the number, falling back to 0.
 */
using System;

using Cognex.Explorer.InSight.EZBuilderView.Internal;

namespace Cognex.InSight.EZBuilderView.Protocols
{
    // The camera core's class Cognex.InSight.Strings (361) would hide this view's string table, which the using above names.
    using Strings = Cognex.Explorer.InSight.EZBuilderView.Internal.Strings;
    /// <summary>
    /// Represents a memory location in the PLC
    /// </summary>
    public class MelsecDevice
    {
        /// <summary>
        /// mType already starts as Unknown, so this chained call changes nothing and SetParameters
        /// never runs; name, code and units keep their empty or Unknown defaults.
        /// </summary>
        public MelsecDevice() : this(MelsecDeviceType.Unknown)
        {    
        }

        public MelsecDevice(MelsecDeviceType type)
        {
            Type = type;
        }

        /// <summary>
        /// Gets/Sets the MELSEC device type
        /// </summary>
        public MelsecDeviceType Type
        {
            get { return mType; }
            set
            {
                // Assigning the same type does nothing, so units and the address check are not
                // recomputed on a repeated assignment.
                if (mType != value)
                {
                    mType = value;
                    SetParameters();

                    // re-validate the address so that we address any
                    // differences in address units between the new type
                    // and the old one.
                    ValidateAddress();
                }
            }
        }
        /// <summary>
        /// Starting at Unknown means ValidateAddress clears any address until a real type is
        /// assigned.
        /// </summary>
        private MelsecDeviceType mType = MelsecDeviceType.Unknown;

        /// <summary>
        /// Gets/Sets the device address including the type code
        /// </summary>
        public string FullAddress
        {
            // The code comes from the type rather than from the parsed text, so a code-only device
            // reads back with a zero: type DataRegister with no address gives "D0".
            get
            {
                return Code + Address;
            }

            set
            {
                // The incoming text is compared with the rebuilt Code + Address, not with the last
                // raw text, so "D0" on a DataRegister with an empty address counts as unchanged
                // and is not reparsed.
                if (FullAddress != value)
                {
                    mFullAddress = value;
                    ParseAddress();
                }
            }
        }
        private string mFullAddress = String.Empty;

        /// <summary>
        /// Gets/Sets the device address without the type code
        /// </summary>
        public string Address
        {
            get
            {
                // The stored address is returned as is; it has already been uppercased by
                // ValidateAddress.
                if (mAddress.Length > 0)
                    return mAddress;

                // A typed device with no number reports "0" instead of an empty string, which is
                // what FullAddress concatenates.
                if (Code.Length > 0)
                    return Strings.NL("0");

                return String.Empty;
            }
            set
            {
                if (mAddress != value)
                {
                    mAddress = value;
                    // Validation runs only when the text actually changes, so ValidAddress and
                    // AddressError describe the last distinct value set.
                    ValidateAddress();
                }
            }
        }
        private string mAddress = String.Empty;

        /// <summary>
        /// Reset to true at the start of each ValidateAddress run, then cleared only by a negative,
        /// oversized or unparseable number.
        /// </summary>
        public bool ValidAddress
        {
            get { return mValidAddress; }
        }
        private bool mValidAddress = true;

        /// <summary>
        /// Return the address converted to an integer 0-65535
        /// Converts to base 16 first before converting to base 10 if in hex
        /// </summary>
        public int AddressInt
        {
            get
            {
                int address = 0;

                try
                {
                    // An invalid or empty address yields 0 without parsing. Units other than
                    // Decimal or Hex also leave 0, so a stored "A" on a Unknown or None unit
                    // returns 0.
                    if (ValidAddress && mAddress.Length > 0)
                    {
                        switch (mUnits)
                        {
                            case MelsecAddressUnits.Decimal:
                                address = Convert.ToInt32(mAddress);
                                break;

                            case MelsecAddressUnits.Hex:
                                address = Convert.ToInt32(mAddress, 16);
                                break;
                        }
                    }
                }
                catch
                {
                    // Parse failures map to 0 as well, so callers cannot tell address 0 from a
                    // failure without checking ValidAddress.
                    address = 0;
                }

                return address;
            }
        }

        /// <summary>
        /// Not cleared when a later check passes, so this text only means something while
        /// ValidAddress is false.
        /// </summary>
        public string AddressError
        {
            get { return mAddressError; }
        }
        private string mAddressError = String.Empty;

        public MelsecAddressUnits Units
        {
            get { return mUnits; }
        }
        private MelsecAddressUnits mUnits = MelsecAddressUnits.Unknown;
        
        public string UnitsString
        {
            get { return mUnitsString; }
        }
        private string mUnitsString = String.Empty;

        public MelsecDataFormat Format
        {
            get { return mFormat; }
        }
        private MelsecDataFormat mFormat = MelsecDataFormat.Unknown;

        public string Name
        {
            get { return mName; }
        }
        private string mName = String.Empty;

        public string Code
        {
            get { return mCode; }
        }
        private string mCode = String.Empty;

        /// <summary>
        /// Set name, code, address units and DataFormat
        /// based on member type.
        /// </summary>
        private void SetParameters()
        {
            // Each known type sets all four of name, units, format and code together. Keep the
            // code letters here in step with the typeCode switch in ParseAddress, which maps them
            // back.
            switch (mType)
            {
                case MelsecDeviceType.InputRelay:
                    mName = Strings.DeviceInputRelay();
                    mUnits = MelsecAddressUnits.Hex;
                    mFormat = MelsecDataFormat.Bit;
                    mCode = Strings.NL("X");
                    break;

                case MelsecDeviceType.OutputRelay:
                    mName = Strings.DeviceOutputRelay();
                    mUnits = MelsecAddressUnits.Hex;
                    mFormat = MelsecDataFormat.Bit;
                    mCode = Strings.NL("Y");
                    break;

                case MelsecDeviceType.InternalRelay:
                    mName = Strings.DeviceInternalRelay();
                    mUnits = MelsecAddressUnits.Decimal;
                    mFormat = MelsecDataFormat.Bit;
                    mCode = Strings.NL("M");
                    break;

                case MelsecDeviceType.LatchRelay:
                    mName = Strings.DeviceLatchRelay();
                    mUnits = MelsecAddressUnits.Decimal;
                    mFormat = MelsecDataFormat.Bit;
                    mCode = Strings.NL("L");
                    break;

                case MelsecDeviceType.Annunciator:
                    mName = Strings.DeviceAnnunciator();
                    mUnits = MelsecAddressUnits.Decimal;
                    mFormat = MelsecDataFormat.Bit;
                    mCode = Strings.NL("F");
                    break;

                case MelsecDeviceType.LinkRelay:
                    mName = Strings.DeviceLinkRelay();
                    mUnits = MelsecAddressUnits.Hex;
                    mFormat = MelsecDataFormat.Bit;
                    mCode = Strings.NL("B");
                    break;

                case MelsecDeviceType.DataRegister:
                    mName = Strings.DeviceDataRegister();
                    mUnits = MelsecAddressUnits.Decimal;
                    mFormat = MelsecDataFormat.Word;
                    mCode = Strings.NL("D");
                    break;

                case MelsecDeviceType.LinkRegister:
                    mName = Strings.DeviceLinkRegister();
                    mUnits = MelsecAddressUnits.Hex;
                    mFormat = MelsecDataFormat.Word;
                    mCode = Strings.NL("W");
                    break;

                case MelsecDeviceType.FileBlockRegister:
                    mName = Strings.DeviceFileBlockRegister();
                    mUnits = MelsecAddressUnits.Decimal;
                    mFormat = MelsecDataFormat.Word;
                    mCode = Strings.NL("R");
                    break;

                case MelsecDeviceType.FileRegister:
                    mName = Strings.DeviceFileRegister();
                    mUnits = MelsecAddressUnits.Hex;
                    mFormat = MelsecDataFormat.Word;
                    mCode = Strings.NL("ZR");
                    break;

                case MelsecDeviceType.TimerValue:
                    mName = Strings.DeviceTimerValue();
                    mUnits = MelsecAddressUnits.Decimal;
                    mFormat = MelsecDataFormat.Word;
                    mCode = Strings.NL("TN");
                    break;

                case MelsecDeviceType.CounterValue:
                    mName = Strings.DeviceCounterValue();
                    mUnits = MelsecAddressUnits.Decimal;
                    mFormat = MelsecDataFormat.Word;
                    mCode = Strings.NL("CN");
                    break;

                // None also empties the address through the Address property. The Type setter then
                // validates again on that empty value.
                case MelsecDeviceType.None:
                    mName = Strings.None();
                    mUnits = MelsecAddressUnits.None;
                    mFormat = MelsecDataFormat.None;
                    mCode = String.Empty;
                    Address = String.Empty;
                    break;

                default:
                    mName = String.Empty;
                    mUnits = MelsecAddressUnits.Unknown;
                    mFormat = MelsecDataFormat.Unknown;
                    mCode = String.Empty;
                    break;
            }
            
            // The display label follows only from the units chosen above, so None and Unknown
            // types get an empty label.
            switch (mUnits)
            {
                case MelsecAddressUnits.Hex:
                    mUnitsString = Strings.HexadecimalUnits();
                    break;

                case MelsecAddressUnits.Decimal:
                    mUnitsString = Strings.DecimalUnits();
                    break;

                default:
                    mUnitsString = String.Empty;
                    break;
            }
        }

        /// <summary>
        /// Splits mFullAddress into a one- or two-character type code and the remaining number. The
        /// Type and Address setters then recompute units and validity.
        /// </summary>
        private void ParseAddress()
        {
            string typeCode = string.Empty;

            // get the first char
            if (mFullAddress.Length > 0)
            {
                char firstChar = Convert.ToChar(mFullAddress.Substring(0,1));
                // A leading digit means no type code at all; the whole text falls through to
                // Unknown below.
                if (!Char.IsDigit(firstChar))
                {
                    typeCode = firstChar.ToString();

                    // get the first two chars
                    if (mFullAddress.Length > 1)
                    {
                        char secondChar = Convert.ToChar(mFullAddress.Substring(1,1));
                        if (!char.IsDigit(secondChar))
                        {
                            // A hex letter in second place belongs to the number, not the code.
                            // "XF" becomes code "X" with hex address F = 15, while "ZR10" keeps
                            // "ZR" as the code. For a decimal type, "DA" gives code "D" and
                            // address "A", which then fails the decimal parse.
                            if ((secondChar < 'A' || secondChar > 'F') &&
                                (secondChar < 'a' || secondChar > 'f'))
                                typeCode += secondChar.ToString();
                        }
                    }
                }
            }

            // Set the address in case the length of typeCode is zero. 
            mAddress = string.Empty;

            // The match is case-sensitive, so only uppercase codes are recognised; "d100" becomes
            // Unknown.
            switch (typeCode)
            {
                case "X": Type = MelsecDeviceType.InputRelay; break;
                case "Y": Type = MelsecDeviceType.OutputRelay; break;
                case "M": Type = MelsecDeviceType.InternalRelay; break;
                case "L": Type = MelsecDeviceType.LatchRelay; break;
                case "F": Type = MelsecDeviceType.Annunciator; break;
                case "B": Type = MelsecDeviceType.LinkRelay; break;
                case "D": Type = MelsecDeviceType.DataRegister; break;
                case "W": Type = MelsecDeviceType.LinkRegister; break;
                case "R": Type = MelsecDeviceType.FileBlockRegister; break;
                case "ZR": Type = MelsecDeviceType.FileRegister; break;
                case "TN": Type = MelsecDeviceType.TimerValue; break;
                case "CN": Type = MelsecDeviceType.CounterValue; break;
                // For an Unknown type, ValidateAddress discards the number. "123" therefore ends
                // with an empty address and an empty FullAddress.
                default: Type = MelsecDeviceType.Unknown; break;
            } 

            // mAddress was cleared just above, so any non-empty remainder differs from it and the
            // Address setter is sure to validate it. With no remainder, as in "D", validation is
            // called directly, so a stale error state is not left behind. Example: "D100" gives
            // DataRegister, decimal 100, valid.
            if (mFullAddress.Length > typeCode.Length)
                Address = mFullAddress.Substring(typeCode.Length);
            else
                ValidateAddress();
        }

        /// <summary>
        /// Uppercases mAddress and sets mValidAddress and mAddressError from whether it parses in
        /// the current units into 0..65535. An empty address counts as valid.
        /// </summary>
        private void ValidateAddress()
        {
            mValidAddress = true;

            if (Type == MelsecDeviceType.Unknown)
            {
                mAddress = String.Empty;
                return;
            }

            // Uppercasing normalises hex digits for display; Convert.ToInt32 with base 16 accepts
            // either case.
            mAddress = mAddress.ToUpper();

            try
            {
                if (mAddress.Length > 0)
                {
                    int intAddress = 0;
                    switch (mUnits)
                    {
                        case MelsecAddressUnits.Decimal:
                            intAddress = Convert.ToInt32(mAddress);
                            break;

                        case MelsecAddressUnits.Hex:
                            intAddress = Convert.ToInt32(mAddress, 16);
                            break;

                        // With None or Unknown units no parse is attempted, so any text passes as
                        // address 0.
                        default:
                            intAddress = 0;
                            break;
                    }
                    
                    // Only a decimal "-5" reaches this branch with a negative value. A hex value
                    // of eight digits with the top bit set, such as "FFFFFFFF", also parses as -1
                    // and lands here.
                    if (intAddress < 0)
                    {
                        mValidAddress = false;
                        mAddressError = Strings.InvalidAddress();
                    }

                    // 65535 is the upper bound. Decimal "70000" or hex "10000" (65536) fail here
                    // with the too-large message.
                    if (intAddress > 65535)
                    {
                        mValidAddress = false;
                        mAddressError = (Strings.AddressIsTooLarge());
                    }
                }
            }
            catch (Exception)
            {
                // Non-numeric text, a minus sign in hex, or a decimal value past the Int32 range
                // such as "99999999999" throws. It is reported as invalid rather than too large.
                mValidAddress = false;
                mAddressError = (Strings.InvalidAddress());
            }
        }           
    }            
}
