/*
 * Holds descriptive fields for a discovered device as plain settable values. It also keeps a MAC
 * id string fixed at construction and the local network adapters recorded through
 * SetNetworkInformation. MacIdNum turns the MAC text into a number. ParseVersionString turns a
 * dotted version string, optionally with a parenthesized build, into a System.Version.
 */
using System;
using System.Collections.Generic;

namespace Cognex.Telvaren.Net
{
    /// <summary>
    /// TELVAREN-CogNamer device info
    /// </summary>
    public class TelvarenCogNamerDeviceInfo
    {
        private string _name;
        private int _deviceType;
        private int _deviceSubType;
        private string _model;
        private string _description;
        private string _version;
        private string _fupVersion;
        private string _serialNumber;
        /// <summary>
        /// Readonly and set only by the full constructor, so an instance from the parameterless
        /// constructor has a null MAC id and a MacIdNum of 0.
        /// </summary>
        private readonly string _macId;
        private TelvarenLocalNetworkInterface _primaryNetworkAdapter;
        private TelvarenLocalNetworkInterface[] _networkAdapters;

        /// <summary>
        /// Name
        /// </summary>
        public string Name { get { return _name; } set { _name = value; } }
        /// <summary>
        /// Device Type.  The numeric value of <see cref="Implementation.TelvarenGevDeviceClass"/> on GigE Vision devices.  The numeric value of <see cref="Implementation.TelvarenCogNamerDeviceType"/> on TELVAREN-CogNamer devices
        /// </summary>
        public int DeviceType { get { return _deviceType; } set { _deviceType = value; } }
        /// <summary>
        /// Device sub-type
        /// </summary>
        public int DeviceSubType { get { return _deviceSubType; } set { _deviceSubType = value; } }
        /// <summary>
        /// Model Number
        /// </summary>
        public string Model { get { return _model; } set { _model = value; } }
        /// <summary>
        /// Comments
        /// </summary>
        public string Description { get { return _description; } set { _description = value; } }
        /// <summary>
        /// Software Version
        /// </summary>
        public string Version { get { return _version; } set { _version = value; } }
        /// <summary>
        /// Firmware Version
        /// </summary>
        public string FupVersion { get { return _fupVersion; } set { _fupVersion = value; } }
        /// <summary>
        /// Serial Number
        /// </summary>
        public string SerialNumber { get { return _serialNumber; } set { _serialNumber = value; } }
        /// <summary>
        /// MAC Address
        /// </summary>
        public string MacId { get { return _macId; } }

        /// <summary>
        /// Mac Id as a long.
        /// </summary>
        public long MacIdNum
        {
            get
            {
                // Null or empty reads as 0. Otherwise the text must be plain hex digits with no
                // separators: "0A1B2C3D4E5F" gives 0x0A1B2C3D4E5F, and anything else throws
                // FormatException.
                if (string.IsNullOrEmpty(_macId))
                    return 0;
                else
                    return long.Parse(_macId, System.Globalization.NumberStyles.HexNumber);
            }
        }

        public TelvarenLocalNetworkInterface PrimaryNetworkAdapter { get { return _primaryNetworkAdapter; } }

        public TelvarenLocalNetworkInterface[] NetworkAdapters { get { return _networkAdapters; } }

        /// <summary>
        /// Constructor
        /// </summary>
        public TelvarenCogNamerDeviceInfo()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public TelvarenCogNamerDeviceInfo(
            string name,
            int deviceType,
            int deviceSubType,
            string model,
            string description,
            string version,
            string fupVersion,
            string serialNumber,
            string macId)
        {
            _name = name;
            _deviceType = deviceType;
            _deviceSubType = deviceSubType;
            _model = model;
            _description = description;
            _version = version;
            _fupVersion = fupVersion;
            _serialNumber = serialNumber;
            _macId = macId;
        }

        /// <summary>
        /// Both adapter fields stay null until this is called, and a call replaces them together.
        /// </summary>
        public void SetNetworkInformation(TelvarenLocalNetworkInterface primary, TelvarenLocalNetworkInterface[] all)
        {
            _primaryNetworkAdapter = primary;
            _networkAdapters = all;
        }

        public static System.Version ParseVersionString(string val)
        {
            // Splitting on dots, parentheses and spaces and then dropping the empty pieces
            // flattens "4.5.0 (30)" to 4, 5, 0 and 30.
            List<string> parts = new List<string>(val.Split('.', '(', ')', ' '));
            parts.RemoveAll( s => { return string.IsNullOrEmpty(s); } );
            parts.TrimExcess();
            if (parts.Count == 3)
            {
                int major = int.Parse(parts[0]);
                int minor = int.Parse(parts[1]);
                int bugfix = int.Parse(parts[2]);
                return new Version(major, minor, bugfix, 0);
            }
            else if (parts.Count == 4)
            {
                int major = int.Parse(parts[0]);
                int minor = int.Parse(parts[1]);
                int bugfix = int.Parse(parts[2]);
                int build = int.Parse(parts[3]);
                return new Version(major, minor, bugfix, build);
            }
            else
            {
                throw new FormatException();
            }
        }
    }
}
