using System;
using Cognex.Telvaren.Net.Implementation;

namespace Cognex.Telvaren.Intellect {
    /// <summary>
    /// Contains information of a discovered Intellect system.
    /// </summary>
    /// <remarks>
    /// Invariant: This type must be immutable, certain collections will assume
    /// that the objects in them will not change.  For example, Using this type
    /// as the key into a <see cref="System.Collections.Generic.Dictionary{TKey, TValue}"/> is one such case.
    /// </remarks>
    public class TelvarenIntellectSystemInformation : Cognex.Telvaren.ComponentModel.Implementation.TelvarenSystemInformation {
        private readonly string _macAddress;
        private bool _isEmulator = false;

        /// <summary>
        /// The mac address of the system.
        /// </summary>
        public string MacAddress {
            get {
                return _macAddress;
            }
        }

        /// <summary>
        /// True if this system is an emulator.
        /// </summary>
        public bool IsEmulator {
            get {
                return _isEmulator;
            }
        }

        /// <summary>
        /// Creates a new instance of this type.
        /// </summary>
        /// <param name="macAddress">The mac address of this system.</param>
        /// <param name="ipAddress">The ip address of this system at time of detection.</param>
        /// <param name="uri">The TELVAREN URL of this system.</param>
        /// <param name="hardwareName">The hardware name of this system at time of detection.</param>
        /// <param name="serialNumber">The serial number of this system at time of detection.</param>
        /// <param name="applicationName">The application name of this system at time of detection.</param>
        /// <param name="displayName">Display name of the system at the time of detection.</param>
        public TelvarenIntellectSystemInformation(string macAddress,
                                             string ipAddress, string uri,
                                             string hardwareName,
                                             string serialNumber,
                                             string applicationName,
                                             string displayName)
            : base(uri,
                new TelvarenEthernetSettings(displayName,
                    ParseMacAddress(macAddress),
                    System.Net.IPAddress.Parse(ipAddress).ToString(),
                    string.Empty),
                hardwareName, serialNumber, applicationName,
                macAddress, displayName,
                string.Concat(hardwareName, " running ", applicationName, "."),
                string.Concat("IP Address = ", ipAddress, "; MAC Address = ", macAddress),
                macAddress,
                TelvarenIntellectSystemManager.StaticGetSystemType(uri)) {
            // The constructor arguments are all text, so this fixed state is what keeps the type
            // immutable as its remarks require.
            this._macAddress = macAddress;
        }

        /// <summary>
        /// Intended for use only by the discovery object for finding local emulators
        /// </summary>
        /// <param name="displayName">name of system</param>
        /// <param name="uri">uri to access this emulator</param>
        /// <param name="macAddress">FAKE mac address</param>
        public TelvarenIntellectSystemInformation(string displayName, string uri,
                                             int port,
                                             string macAddress)
            : base(uri,
                new TelvarenEthernetSettings(displayName,
                    Convert.ToInt64(macAddress, 16),
                    System.Net.IPAddress.Loopback.ToString(),
                    string.Empty),
                "Emulator", uri,
                string.Empty, uri, displayName, string.Format("Emulator running on port {0}", port), string.Empty,
                uri, TelvarenIntellectSystemManager.StaticGetSystemType(uri)) {
            this._macAddress = macAddress;
            // Only this constructor sets the flag, which discovery uses to tell the emulator tail
            // apart from network entries.
            this._isEmulator = true;
        }

        /// <summary>
        /// Packs six dash-separated hex bytes into a long, first byte highest; for example
        /// "00-00-00-00-01-02" gives 0x0102 = 258.
        /// </summary>
        private static long ParseMacAddress(string macAddress) {
            var pieces = macAddress.Split('-');

            // Any count other than six parts, including colon-separated text, is rejected.
            if (pieces.Length != 6)
                throw new ArgumentException("Invalid MAC Address", "macAddress");

            long value = 0L;
            try {
                for (var i = 0; i < 6; ++i) {
                    // Masking with 0xFF keeps each part to one byte, so a part like "1FF" adds
                    // only FF instead of spilling into the next byte.
                    value = (value << 8) | (long.Parse(pieces[i], System.Globalization.NumberStyles.HexNumber) & 0xFFL);
                }
            } catch (FormatException ex) {
                // A non-hex part becomes an ArgumentException so callers see one exception type
                // for bad input; an overflowing part still throws OverflowException.
                throw new ArgumentException("Invalid MAC Address", ex);
            }

            return value;
        }
    }
}
//end of file
