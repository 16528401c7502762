/*
 * Represents one addressable PLC device as a letter code plus address text whose radix (decimal,
 * hex or octal) depends on the device type and, for X and Y, on the controller type. ParseAddress
 * splits full addresses such as "D100" into code and digits and sets Type. The Type setter fills
 * name, units, format and code through SetParameters, and ValidateAddress checks the digits
 * against 0 to 65535, clamping them or flagging them. Changing ControllerType re-parses the
 * current full address, and static tables list the controllers each host version offers and the
 * device types each controller accepts.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Sensor;


namespace Cognex.InSight.Controls.Display.Protocols
{
   public class SolmetorMelsecDevice
   {
      private SolmetorMelsecDeviceType mType = SolmetorMelsecDeviceType.Unknown;
      private SolmetorMCProtocolScannerControllerType mControllerType = SolmetorMCProtocolScannerControllerType.Unknown;
      private string mAddress = string.Empty;
      /// <summary>
      /// Starts valid; ValidateAddress resets it to true on each run, and only parse or range
      /// failures set it false.
      /// </summary>
      private bool mValidAddress = true;
      /// <summary>
      /// Only written on failure and not reset on success, so read it only while ValidAddress is
      /// false.
      /// </summary>
      private string mAddressError = string.Empty;
      private SolmetorMelsecAddressUnits mUnits = SolmetorMelsecAddressUnits.Unknown;
      private SolmetorMelsecDataFormat mFormat = SolmetorMelsecDataFormat.Unknown;
      private string mName = string.Empty;
      private string mCode = string.Empty;

      public const int MinAddressInt = 0;
      /// <summary>
      /// Upper bound that ValidateAddress enforces whatever radix the text uses; e.g. hex "FFFF" is
      /// 65535 and passes, while hex "10000" is 65536 and fails or clamps.
      /// </summary>
      public const int MaxAddressInt = 65535;

      /// <summary>
      /// Device types each controller accepts; a controller with no entry, such as Unknown, accepts
      /// nothing in IsSupportedDevice.
      /// </summary>
      private static readonly Dictionary<SolmetorMCProtocolScannerControllerType, HashSet<SolmetorMelsecDeviceType>> sContollerDeviceTypes;
      private static readonly SolmetorMCProtocolScannerControllerType[] InSight562ControllerTypes;
      private static readonly SolmetorMCProtocolScannerControllerType[] InSight532ControllerTypes;
      private static readonly SolmetorMCProtocolScannerControllerType[] InSight47ControllerTypes;
      private static readonly SolmetorMCProtocolScannerControllerType[] InSight46ControllerTypes;

      static SolmetorMelsecDevice()
      {
         // Controller lists offered per host version; each list contains every controller of the
         // older versions' lists.
         InSight562ControllerTypes = new SolmetorMCProtocolScannerControllerType[]
         {
            SolmetorMCProtocolScannerControllerType.IQRQLSeries,
            SolmetorMCProtocolScannerControllerType.IQFSeries,
            SolmetorMCProtocolScannerControllerType.FXSeries,
            SolmetorMCProtocolScannerControllerType.CR800DSeries,
         };

         InSight532ControllerTypes = new SolmetorMCProtocolScannerControllerType[]
         {
            SolmetorMCProtocolScannerControllerType.IQRQLSeries,
            SolmetorMCProtocolScannerControllerType.IQFSeries,
            SolmetorMCProtocolScannerControllerType.FXSeries,
         };

         InSight47ControllerTypes = new SolmetorMCProtocolScannerControllerType[]
         {
            SolmetorMCProtocolScannerControllerType.IQRQLSeries,
            SolmetorMCProtocolScannerControllerType.FXSeries,
         };

         InSight46ControllerTypes = new SolmetorMCProtocolScannerControllerType[]
         {
            SolmetorMCProtocolScannerControllerType.IQRQLSeries,
         };

         sContollerDeviceTypes = new Dictionary<SolmetorMCProtocolScannerControllerType, HashSet<SolmetorMelsecDeviceType>>();

         // None is in every set, so an empty address stays supported after any controller switch.
         sContollerDeviceTypes[SolmetorMCProtocolScannerControllerType.IQRQLSeries] = new HashSet<SolmetorMelsecDeviceType>()
         {
            SolmetorMelsecDeviceType.None,
            SolmetorMelsecDeviceType.InputRelay,
            SolmetorMelsecDeviceType.OutputRelay,
            SolmetorMelsecDeviceType.InternalRelay,
            SolmetorMelsecDeviceType.LatchRelay,
            SolmetorMelsecDeviceType.Annunciator,
            SolmetorMelsecDeviceType.LinkRelay,
            SolmetorMelsecDeviceType.DataRegister,
            SolmetorMelsecDeviceType.LinkRegister,
            SolmetorMelsecDeviceType.FileBlockRegister,
            SolmetorMelsecDeviceType.FileRegister,
            SolmetorMelsecDeviceType.TimerValue,
            SolmetorMelsecDeviceType.CounterValue,
         };

         sContollerDeviceTypes[SolmetorMCProtocolScannerControllerType.IQFSeries] = new HashSet<SolmetorMelsecDeviceType>()
         {
            SolmetorMelsecDeviceType.None,
            SolmetorMelsecDeviceType.InputRelay,
            SolmetorMelsecDeviceType.OutputRelay,
            SolmetorMelsecDeviceType.InternalRelay,
            SolmetorMelsecDeviceType.Annunciator,
            SolmetorMelsecDeviceType.DataRegister,
         };

         sContollerDeviceTypes[SolmetorMCProtocolScannerControllerType.FXSeries] = new HashSet<SolmetorMelsecDeviceType>()
         {
            SolmetorMelsecDeviceType.None,
            SolmetorMelsecDeviceType.InputRelay,
            SolmetorMelsecDeviceType.OutputRelay,
            SolmetorMelsecDeviceType.InternalRelay,
            SolmetorMelsecDeviceType.DataRegister,
            SolmetorMelsecDeviceType.ExtensionRegister,
            SolmetorMelsecDeviceType.StateRelay,
            SolmetorMelsecDeviceType.TimerValue,
            SolmetorMelsecDeviceType.CounterValue,
         };

         sContollerDeviceTypes[SolmetorMCProtocolScannerControllerType.CR800DSeries] = new HashSet<SolmetorMelsecDeviceType>()
         {
            SolmetorMelsecDeviceType.None,
            SolmetorMelsecDeviceType.DataRegister,
         };
      }

      public SolmetorMelsecDevice(): this(SolmetorMelsecDeviceType.Unknown)
      {
      }

      public SolmetorMelsecDevice(SolmetorMelsecDeviceType type): this(SolmetorMCProtocolScannerControllerType.Unknown, type)
      {
      }

      public SolmetorMelsecDevice(SolmetorMCProtocolScannerControllerType controllerType): this(controllerType, SolmetorMelsecDeviceType.Unknown)
      {
      }

      /// <summary>
      /// The controller type is applied first. When it is not Unknown, the re-parse of the still
      /// empty address sets Type to None before the requested type is assigned; e.g. (FXSeries,
      /// DataRegister) goes Unknown, None, DataRegister and ends with units Decimal and code "D".
      /// </summary>
      public SolmetorMelsecDevice(SolmetorMCProtocolScannerControllerType controllerType, SolmetorMelsecDeviceType type)
      {
         this.ControllerType = controllerType;
         this.Type = type;
      }

      /// <summary>
      /// When true, ValidateAddress rewrites out-of-range values to 0 or MaxAddressInt instead of
      /// marking the address invalid.
      /// </summary>
      public bool ClampAddressInt { get; set; }

      public SolmetorMelsecDeviceType Type
      {
         get { return this.mType; }
         set
         {
            // Assigning the current type does nothing, so SetParameters does not rerun and the
            // units stay as they were even if the controller type has changed in the meantime.
            if (this.mType != value)
            {
               this.mType = value;

               SetParameters();
               ValidateAddress();
            }
         }
      }

      public SolmetorMCProtocolScannerControllerType ControllerType
      {
         get { return this.mControllerType; }
         set
         {
            if (this.mControllerType != value)
            {
               this.mControllerType = value;

               // Runs after the field is updated but before SetParameters, so ParseAddress sees
               // the new controller but the old units. E.g. on FXSeries, "X17" is octal; switching
               // to IQRQLSeries keeps Type InputRelay and rewrites "17" in the still octal units,
               // and SetParameters then makes the units Hex, so the same digits now mean 0x17.
               ParseAddress(this.FullAddress);

               SetParameters();
               ValidateAddress();
            }
         }
      }

      public string FullAddress
      {
         get { return this.Code + this.Address; }
         set
         {
            // Null and unchanged values are ignored; any other value goes through ParseAddress,
            // which sets Type from the leading code.
            if (this.FullAddress != value && value != null)
            {
               ParseAddress(value);
            }
         }
      }

      public string Address
      {
         get
         {
            // A code with no digits reads as address 0, so FullAddress for a D device without
            // digits is "D0"; with neither code nor digits it is empty.
            if (this.mAddress.Length > 0)
            {
               return this.mAddress;
            }
            else if (this.Code.Length > 0)
            {
               return "0";
            }
            else
            {
               return string.Empty;
            }
         }
         set
         {
            // The new text is kept only if it validates. Otherwise the old text returns, while
            // ValidAddress and AddressError still describe the rejected value.
            string oldAddress = this.mAddress;

            this.mAddress = value;
            ValidateAddress();

            if (this.mValidAddress == false)
            {
               this.mAddress = oldAddress;
            }
         }
      }

      public bool ValidAddress
      {
         get { return this.mValidAddress; }
      }

      public int AddressInt
      {
         get
         {
            int result = 0;

            try
            {
               // Empty, invalid or unparsable text reads as 0; with None or Unknown units no case
               // matches, so the result is also 0.
               if (this.ValidAddress && this.mAddress.Length > 0)
               {
                  switch (this.mUnits)
                  {
                     case SolmetorMelsecAddressUnits.Decimal:
                        result = Convert.ToInt32(this.mAddress);
                        break;
                     case SolmetorMelsecAddressUnits.Hex:
                        result = Convert.ToInt32(this.mAddress, 16);
                        break;
                     case SolmetorMelsecAddressUnits.Octal:
                        result = Convert.ToInt32(this.mAddress, 8);
                        break;
                  }
               }
            }
            catch (Exception)
            {
               result = 0;
            }

            return result;
         }
         set
         {
            // Formats in the current radix, falling back to decimal for None or Unknown, then
            // validates without reverting. E.g. 255 in Hex becomes "ff", which ValidateAddress
            // uppercases to "FF" when Type is known; negative input gives text that parses back
            // negative.
            switch (this.mUnits)
            {
               case SolmetorMelsecAddressUnits.Octal:
                  this.mAddress = Convert.ToString(value, 8);
                  break;

               case SolmetorMelsecAddressUnits.Decimal:
               default:
                  this.mAddress = Convert.ToString(value);
                  break;

               case SolmetorMelsecAddressUnits.Hex:
                  this.mAddress = Convert.ToString(value, 16);
                  break;
            }

            ValidateAddress();
         }
      }

      public string AddressError
      {
         get { return this.mAddressError; }
      }

      public SolmetorMelsecAddressUnits Units
      {
         get { return this.mUnits; }
      }

      /// <summary>
      /// Returns resource text for the current units; the argument has no effect on the result, and
      /// None or Unknown units give an empty string.
      /// </summary>
      public string GetUnitsString(SolmetorMCProtocolScannerControllerType controllerType)
      {
         switch (this.mUnits)
         {
            case SolmetorMelsecAddressUnits.Decimal:
               return InSightDisplay.DecimalUnits;

            case SolmetorMelsecAddressUnits.Hex:
               return InSightDisplay.HexadecimalUnits;

            case SolmetorMelsecAddressUnits.Octal:
               return InSightDisplay.OctalUnits;

            default:
               return string.Empty;
         }
      }

      public SolmetorMelsecDataFormat Format
      {
         get { return this.mFormat; }
      }

      public string Name
      {
         get { return this.mName; }
      }

      public string FullName
      {
         get
         {
            // E.g. "D - " followed by the localized name; a device without a code, such as None,
            // shows the name alone.
            if (String.IsNullOrEmpty(this.mCode))
               return this.mName;
            else
               return String.Format("{0} - {1}", this.mCode, this.mName);
         }
      }

      public string Code
      {
         get { return this.mCode; }
      }

      public override string ToString()
      {
         return FullName;
      }

      public static bool IsSupportedDevice(SolmetorMCProtocolScannerControllerType controller, SolmetorMelsecDeviceType device)
      {
         HashSet<SolmetorMelsecDeviceType> supportedTypes = null;
         if (sContollerDeviceTypes.TryGetValue(controller, out supportedTypes))
         {
            return supportedTypes.Contains(device);
         }
         return false;
      }

      public static IEnumerable<SolmetorMCProtocolScannerControllerType> GetControllerTypes(SolmetorHostVersion version = null, Predicate<SolmetorMCProtocolScannerControllerType> filter = null)
      {
         SolmetorMCProtocolScannerControllerType[] controllerTypes;
         // A null version gets the largest list. Otherwise the first of 5.6.2, 5.3.2 and 4.7.0
         // whose CompareTo result is zero or more picks the list, and anything lower gets the
         // single-controller list.
         if (version == null || version.CompareTo(5,6,2) >= 0)
         {
            controllerTypes = InSight562ControllerTypes;
         }
         else if (version.CompareTo(5,3,2) >= 0)
         {
            controllerTypes = InSight532ControllerTypes;
         }
         else if (version.CompareTo(4,7,0) >= 0)
         {
            controllerTypes = InSight47ControllerTypes;
         }
         else
         {
            controllerTypes = InSight46ControllerTypes;
         }

         // Filtering is deferred, so the predicate runs each time the result is enumerated; a null
         // filter passes every type.
         return controllerTypes.Where( (t) => filter == null || filter(t) );
      }

      /// <summary>
      /// Fills name, units, format and code for mType using mControllerType. X and Y are octal on
      /// FX and iQ-F controllers and hex on every other controller, including Unknown.
      /// </summary>
      private void SetParameters()
      {
         switch (this.mType)
         {
            case SolmetorMelsecDeviceType.InputRelay:
               this.mName = InSightDisplay.DeviceInputRelay;
               switch (this.mControllerType)
               {
                  case SolmetorMCProtocolScannerControllerType.FXSeries:
                  case SolmetorMCProtocolScannerControllerType.IQFSeries:
                     this.mUnits = SolmetorMelsecAddressUnits.Octal;
                     break;

                  case SolmetorMCProtocolScannerControllerType.IQRQLSeries:
                  default:
                     this.mUnits = SolmetorMelsecAddressUnits.Hex;
                     break;
               }
               this.mFormat = SolmetorMelsecDataFormat.Bit;
               this.mCode = "X";
               break;

            case SolmetorMelsecDeviceType.OutputRelay:
               this.mName = InSightDisplay.DeviceOutputRelay;
               switch (this.mControllerType)
               {
                  case SolmetorMCProtocolScannerControllerType.FXSeries:
                  case SolmetorMCProtocolScannerControllerType.IQFSeries:
                     this.mUnits = SolmetorMelsecAddressUnits.Octal;
                     break;

                  case SolmetorMCProtocolScannerControllerType.IQRQLSeries:
                  default:
                     this.mUnits = SolmetorMelsecAddressUnits.Hex;
                     break;
               }
               this.mFormat = SolmetorMelsecDataFormat.Bit;
               this.mCode = "Y";
               break;

            case SolmetorMelsecDeviceType.InternalRelay:
               this.mName = InSightDisplay.DeviceInternalRelay;
               this.mUnits = SolmetorMelsecAddressUnits.Decimal;
               this.mFormat = SolmetorMelsecDataFormat.Bit;
               this.mCode = "M";
               break;

            case SolmetorMelsecDeviceType.LatchRelay:
               this.mName = InSightDisplay.DeviceLatchRelay;
               this.mUnits = SolmetorMelsecAddressUnits.Decimal;
               this.mFormat = SolmetorMelsecDataFormat.Bit;
               this.mCode = "L";
               break;

            case SolmetorMelsecDeviceType.Annunciator:
               this.mName = InSightDisplay.DeviceAnnunciator;
               this.mUnits = SolmetorMelsecAddressUnits.Decimal;
               this.mFormat = SolmetorMelsecDataFormat.Bit;
               this.mCode = "F";
               break;

            case SolmetorMelsecDeviceType.LinkRelay:
               this.mName = InSightDisplay.DeviceLinkRelay;
               this.mUnits = SolmetorMelsecAddressUnits.Hex;
               this.mFormat = SolmetorMelsecDataFormat.Bit;
               this.mCode = "B";
               break;

            case SolmetorMelsecDeviceType.DataRegister:
               this.mName = InSightDisplay.DeviceDataRegister;
               this.mUnits = SolmetorMelsecAddressUnits.Decimal;
               this.mFormat = SolmetorMelsecDataFormat.Word;
               this.mCode = "D";
               break;

            case SolmetorMelsecDeviceType.LinkRegister:
               this.mName = InSightDisplay.DeviceLinkRegister;
               this.mUnits = SolmetorMelsecAddressUnits.Hex;
               this.mFormat = SolmetorMelsecDataFormat.Word;
               this.mCode = "W";
               break;

            case SolmetorMelsecDeviceType.FileBlockRegister:
               this.mName = InSightDisplay.DeviceFileBlockRegister;
               this.mUnits = SolmetorMelsecAddressUnits.Decimal;
               this.mFormat = SolmetorMelsecDataFormat.Word;
               this.mCode = "R";
               break;

            case SolmetorMelsecDeviceType.FileRegister:
               this.mName = InSightDisplay.DeviceFileRegister;
               this.mUnits = SolmetorMelsecAddressUnits.Decimal;
               this.mFormat = SolmetorMelsecDataFormat.Word;
               this.mCode = "ZR";
               break;

            case SolmetorMelsecDeviceType.TimerValue:
               this.mName = InSightDisplay.DeviceTimerValue;
               this.mUnits = SolmetorMelsecAddressUnits.Decimal;
               this.mFormat = SolmetorMelsecDataFormat.Word;
               this.mCode = "TN";
               break;

            case SolmetorMelsecDeviceType.CounterValue:
               this.mName = InSightDisplay.DeviceCounterValue;
               this.mUnits = SolmetorMelsecAddressUnits.Decimal;
               this.mFormat = SolmetorMelsecDataFormat.Word;
               this.mCode = "CN";
               break;

            case SolmetorMelsecDeviceType.ExtensionRegister:
               this.mName = InSightDisplay.DeviceExtensionRegister;
               this.mUnits = SolmetorMelsecAddressUnits.Decimal;
               this.mFormat = SolmetorMelsecDataFormat.Word;
               this.mCode = "R";
               break;

            case SolmetorMelsecDeviceType.StateRelay:
               this.mName = InSightDisplay.DeviceStateRelay;
               this.mUnits = SolmetorMelsecAddressUnits.Decimal;
               this.mFormat = SolmetorMelsecDataFormat.Bit;
               this.mCode = "S";
               break;

            case SolmetorMelsecDeviceType.None:
               this.mName = InSightDisplay.None;
               this.mUnits = SolmetorMelsecAddressUnits.None;
               this.mFormat = SolmetorMelsecDataFormat.None;
               this.mCode = string.Empty;
               // Goes through the Address setter, so the cleared text is validated; with units
               // None, empty text always passes.
               this.Address = string.Empty;
               break;

            // Unknown and any other type leave mCode unchanged, so a device that becomes Unknown
            // still reports its previous code, and ValidateAddress clears its digits.
            default:
               this.mName = string.Empty;
               this.mUnits = SolmetorMelsecAddressUnits.Unknown;
               this.mFormat = SolmetorMelsecDataFormat.Unknown;
               break;
         }
      }

      private void ParseAddress(string address)
      {
         // get the code
         string code = string.Empty;

         // Takes one leading non-digit as the code, and a second one only if it is not a hex
         // digit, so "ZR10" gives "ZR", "BF0" gives "B" with address "F0", and "100" gives no
         // code.
         if (address.Length > 0)
         {
            char c = Convert.ToChar(address.Substring(0, 1));

            if (!Char.IsDigit(c))
            {
               code = c.ToString();

               if (address.Length > 1)
               {
                  char c2 = Convert.ToChar(address.Substring(1, 1));
                  if (!Char.IsDigit(c2) &&
                      !('A' <= c2 && c2 <= 'F') &&
                      !('a' <= c2 && c2 <= 'f'))
                  {
                     code += c2.ToString();
                  }
               }
            }
            else
            {
               code = string.Empty;
            }
         }

         // These are the units in force before the new code is applied, and the digits after the
         // code are read in them. E.g. on a DataRegister (decimal) device, setting FullAddress to
         // "W10" reads 10, Type becomes LinkRegister (hex), and AddressInt rewrites it as "A",
         // giving "WA".
         SolmetorMelsecAddressUnits accUnits = this.mUnits;
         this.mAddress = string.Empty;

         // Codes match case-sensitively, so "d100" gives an Unknown device.
         switch (code)
         {
            case "X":
               this.Type = SolmetorMelsecDeviceType.InputRelay;
               break;
            case "Y":
               this.Type = SolmetorMelsecDeviceType.OutputRelay;
               break;
            case "M":
               this.Type = SolmetorMelsecDeviceType.InternalRelay;
               break;
            case "L":
               this.Type = SolmetorMelsecDeviceType.LatchRelay;
               break;
            case "F":
               this.Type = SolmetorMelsecDeviceType.Annunciator;
               break;
            case "B":
               this.Type = SolmetorMelsecDeviceType.LinkRelay;
               break;
            case "D":
               this.Type = SolmetorMelsecDeviceType.DataRegister;
               break;
            case "W":
               this.Type = SolmetorMelsecDeviceType.LinkRegister;
               break;
            case "R":
               // Both device types use code "R" and are decimal word devices, so the controller
               // type alone picks between them.
               this.Type = this.ControllerType == SolmetorMCProtocolScannerControllerType.FXSeries ? SolmetorMelsecDeviceType.ExtensionRegister : SolmetorMelsecDeviceType.FileBlockRegister;
               break;
            case "ZR":
               this.Type = SolmetorMelsecDeviceType.FileRegister;
               break;
            case "TN":
               this.Type = SolmetorMelsecDeviceType.TimerValue;
               break;
            case "CN":
               this.Type = SolmetorMelsecDeviceType.CounterValue;
               break;
            case "S":
               this.Type = SolmetorMelsecDeviceType.StateRelay;
               break;
            case "":
               this.Type = SolmetorMelsecDeviceType.None;
               break;
            default:
               this.Type = SolmetorMelsecDeviceType.Unknown;
               break;
         }

         // If the controller type is known but this type is not supported by the controller type then set it to unknown. 
         // This should only happen when the user switches controller types and it doesn't support the address type.
         // e.g. FX devices don't support LinkRegister (W0000), so switching to an FX controller will set the type to unknown.
         if (this.mControllerType != SolmetorMCProtocolScannerControllerType.Unknown && !IsSupportedDevice(this.mControllerType, this.Type))
         {
            this.Type = SolmetorMelsecDeviceType.Unknown;
         }

         // With no previous units, as on a fresh device, the digits go through the Address setter
         // as typed. Otherwise they are converted from the previous radix, and text that cannot be
         // read in it, such as "1A" as decimal, falls back to the Address setter.
         if (address.Length > code.Length)
         {
            string sAddress = address.Substring(code.Length);

            if (accUnits == SolmetorMelsecAddressUnits.None || accUnits == SolmetorMelsecAddressUnits.Unknown)
            {
               this.Address = sAddress;
            }
            else
            {
               try
               {
                  this.AddressInt = ConvertAddressToInt32(sAddress, accUnits);
               }
               catch (Exception)
               {
                  this.Address = sAddress;
               }
            }
         }
         else
         {
            this.Address = string.Empty;
         }
      }

      /// <summary>
      /// Formats a value in the given radix; hex digits come out lowercase, and None or Unknown
      /// units give an empty string.
      /// </summary>
      private static string ConvertAddressToString(int address, SolmetorMelsecAddressUnits units)
      {
         string result;

         switch (units)
         {
            case SolmetorMelsecAddressUnits.Decimal:
               result = Convert.ToString(address);
               break;
            case SolmetorMelsecAddressUnits.Hex:
               result = Convert.ToString(address, 16);
               break;
            case SolmetorMelsecAddressUnits.Octal:
               result = Convert.ToString(address, 8);
               break;
            default:
               result=string.Empty;
               break;
         }

         return result;
      }

      /// <summary>
      /// Parses text in the given radix and throws on bad digits or overflow; None or Unknown units
      /// return 0 without reading the text.
      /// </summary>
      private static int ConvertAddressToInt32(string address, SolmetorMelsecAddressUnits units)
      {
         int result;

         switch (units)
         {
            case SolmetorMelsecAddressUnits.Decimal:
               result = Convert.ToInt32(address);
               break;
            case SolmetorMelsecAddressUnits.Hex:
               result = Convert.ToInt32(address, 16);
               break;
            case SolmetorMelsecAddressUnits.Octal:
               result = Convert.ToInt32(address, 8);
               break;
            default:
               result = 0;
               break;
         }

         return result;
      }

      /// <summary>
      /// Re-checks mAddress against the current type and units after uppercasing it; an Unknown
      /// type wipes the text. A caller that must keep a good value on failure, like the Address
      /// setter, has to restore it itself.
      /// </summary>
      private void ValidateAddress()
      {
         this.mValidAddress = true;

         if (this.Type != SolmetorMelsecDeviceType.Unknown)
         {
            // capitalize all letters
            this.mAddress = this.mAddress.ToUpper();

            try
            {
               if (this.mAddress.Length > 0)
               {
                  int value = SolmetorMelsecDevice.ConvertAddressToInt32(this.mAddress, this.mUnits);

                  // Reached only through a minus sign in decimal text, e.g. "-5", or through hex
                  // or octal text whose top bit is set, e.g. "FFFFFFFF".
                  if (value < 0)
                  {
                     if (this.ClampAddressInt)
                     {
                        // Clamped text is produced after uppercasing, so a hex value clamped to
                        // the maximum is stored as "ffff".
                        this.mAddress = SolmetorMelsecDevice.ConvertAddressToString(0, this.mUnits);
                     }
                     else
                     {
                        this.mValidAddress = false;
                        this.mAddressError = InSightDisplay.InvalidAddress;
                     }
                  }

                  if (value > SolmetorMelsecDevice.MaxAddressInt)
                  {
                     if (this.ClampAddressInt)
                     {
                        this.mAddress = SolmetorMelsecDevice.ConvertAddressToString(SolmetorMelsecDevice.MaxAddressInt, this.mUnits);
                     }
                     else
                     {
                        this.mValidAddress = false;
                        this.mAddressError = InSightDisplay.AddressIsTooLarge;
                     }
                  }
               }
            }
            catch (Exception)
            {
               // convert the base to decimal and check again
               if (this.mUnits != SolmetorMelsecAddressUnits.Decimal)
               {
                  // Text that is not valid in the current radix is retried as decimal and
                  // rewritten through AddressInt, which validates again; e.g. with octal units,
                  // "9" becomes "11". Hex text with a letter beyond F fails both reads.
                  try
                  {
                     int ac = SolmetorMelsecDevice.ConvertAddressToInt32(this.mAddress, SolmetorMelsecAddressUnits.Decimal);
                     this.AddressInt = ac;
                  }
                  catch
                  {
                     this.mValidAddress = false;
                     this.mAddressError = InSightDisplay.InvalidAddress;
                  }
               }
               else
               {
                  // Decimal has no fallback, so any unreadable or overflowing text, such as "1A",
                  // is invalid.
                  this.mValidAddress = false;
                  this.mAddressError = InSightDisplay.InvalidAddress;
               }
            }
         }
         else
         {
            this.mAddress = string.Empty;
         }
      }
   }
}
