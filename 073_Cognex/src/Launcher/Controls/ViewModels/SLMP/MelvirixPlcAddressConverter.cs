using System;
using System.Collections.Generic;

namespace Cognex.Launcher.Controls.ViewModels.SLMP
{
    /// <summary>
    /// Converts between address text such as a device code plus an offset and a (configuration,
    /// offset) pair. The offset is written and read in the configuration's radix.
    /// </summary>
    public static class MelvirixPlcAddressConverter
    {
        public static string ConvertToAddress(DeviceTypeConfiguration configuration, int offsetInDecimal)
        {
            // The offset is written in the configuration's radix with no padding, and lowercase
            // for hex. Convert.ToString accepts only radix 2, 8, 10 or 16 and throws on any other
            // value.
            return configuration.Code + Convert.ToString(offsetInDecimal, configuration.Radix);
        }

        /// <summary>
        /// Parses plc address
        /// </summary>
        /// <param name="plcAddress">The PLC address to parse</param>
        /// <param name="availableDeviceTypes">list of possible device type configurations</param>
        /// <param name="parsedOffset">Parsed offset</param>
        /// <param name="configuration">Detected device configuration type</param>
        public static void Parse(string plcAddress, IEnumerable<DeviceTypeConfiguration> availableDeviceTypes, out int parsedOffset, out DeviceTypeConfiguration configuration)
        {
            // Empty text yields offset 0 and a null configuration, which is distinct from an
            // unknown code. A null string throws here.
            if (plcAddress.Length == 0)
            {
                parsedOffset = 0;
                configuration = null;

                return;
            }

            var parsedCode = GetDeviceCode(plcAddress);

            // try to parse device type
            configuration = FindDeviceType(availableDeviceTypes, parsedCode);
            // FindDeviceType never returns null, so this branch is not reached. An unmatched code
            // yields NoneDeviceTypeConfiguration.Instance and parsing carries on.
            if (configuration == null)
            {
                parsedOffset = 0;
                return;
            }

            // get numeric offset in correct radix
            if (plcAddress.Length >= parsedCode.Length)
            {
                plcAddress = plcAddress.Substring(parsedCode.Length);
            }

            // Unparsable text and out-of-range text both become offset 0, so callers cannot tell
            // them apart from a real 0.
            parsedOffset = ParseOffset(plcAddress, configuration.Radix) ?? 0;
        }

        /// <summary>
        /// First match wins, compared without regard to case. So the order of availableDeviceTypes
        /// decides between duplicate codes.
        /// </summary>
        private static DeviceTypeConfiguration FindDeviceType(IEnumerable<DeviceTypeConfiguration> availableDeviceTypes, string deviceCode)
        {
            foreach (var deviceTypeConfiguration in availableDeviceTypes)
            {
                if (String.Equals(deviceTypeConfiguration.Code, deviceCode, StringComparison.InvariantCultureIgnoreCase))
                {
                    return deviceTypeConfiguration;
                }
            }

            return NoneDeviceTypeConfiguration.Instance;
        }

        /// <summary>
        /// Try parse offset in selected radix
        /// </summary>
        /// <param name="offset">offset</param>
        /// <param name="parseRadix">radix</param>
        /// <returns>Parsed offset or Null</returns>
        private static int? ParseOffset(string offset, int parseRadix)
        {
            try
            {
                return Convert.ToInt32(offset, parseRadix);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Device codes are one or two letters. A leading digit means there is no code at all.
        /// </summary>
        private static string GetDeviceCode(string address)
        {
            string deviceCode;

            // uppercase
            address = address.ToUpper();

            var firstChar = address[0];
            if (char.IsDigit(firstChar)) // first char is a digit
            {
                deviceCode = string.Empty;

                return deviceCode;
            }

            deviceCode = firstChar.ToString();
            if (address.Length <= 1)
            {
                return deviceCode;
            }

            var secondChar = address[1];
            if (char.IsDigit(secondChar))
            {
                return deviceCode;
            }

            // letters from A-F belong to a hexadecimal offset
            if ('A' <= secondChar && secondChar <= 'F') // secondChar can be hexa
            {
                return deviceCode;
            }

            // Only the first two characters are looked at. With three letters or more, the rest
            // stays in the offset text and makes ParseOffset fail, which gives 0.
            deviceCode += secondChar;

            return deviceCode;
        }
    }
}
