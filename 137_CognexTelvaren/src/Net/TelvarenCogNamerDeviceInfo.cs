/*
 * Holds identity data reported for one networked device: name, type codes, model, version strings,
 * serial number and MAC id, plus the local network adapters set later through
 * SetNetworkInformation. Most values have public setters; the MAC id is read-only and only the
 * full constructor sets it. ParseVersionString turns a dotted version text into a System.Version.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net.NetworkInformation;
using Cognex.Telvaren.Net.Implementation.Attributes;

namespace Cognex.Telvaren.Net
{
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
        /// Readonly and left null by the parameterless constructor, so MacIdNum then yields 0.
        /// </summary>
        private readonly string _macId;

        private TelvarenLocalNetworkInterface _primaryNetworkAdapter;
        private TelvarenLocalNetworkInterface[] _networkAdapters;

        #region Public Members
        public string Name { get { return _name; } set { _name = value; } }

        public int DeviceType { get { return _deviceType; } set { _deviceType = value; } }

        public int DeviceSubType { get { return _deviceSubType; } set { _deviceSubType = value; } }

        public string Model { get { return _model; } set { _model = value; } }

        public string Description { get { return _description; } set { _description = value; } }

        public string Version { get { return _version; } set { _version = value; } }

        public string FupVersion { get { return _fupVersion; } set { _fupVersion = value; } }

        public string SerialNumber { get { return _serialNumber; } set { _serialNumber = value; } }

        public string MacId
        {
            get
            {
                return _macId;
            }
        }

        /// <summary>
        /// Reads the MAC id as hex, so "00D024A1B2C3" gives 0x00D024A1B2C3. Null or empty gives 0,
        /// and a non-hex string makes long.Parse throw FormatException.
        /// </summary>
        public long MacIdNum
        {
            get
            {
                return string.IsNullOrEmpty(_macId)
                           ? 0
                           : long.Parse(_macId, NumberStyles.HexNumber);
            }
        }

        public TelvarenLocalNetworkInterface PrimaryNetworkAdapter
        {
            get { return _primaryNetworkAdapter; }
        }

        public TelvarenLocalNetworkInterface[] NetworkAdapters
        {
            get { return _networkAdapters; }
        }

        #endregion


        public TelvarenCogNamerDeviceInfo()
        {
        }

        public TelvarenCogNamerDeviceInfo(string name, int deviceType, int deviceSubType, string model, string description, string version, string fupVersion, string serialNumber, string macId)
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

        #region Public Methods

        /// <summary>
        /// Stores the given references as they are, so later changes to the array are seen through
        /// NetworkAdapters.
        /// </summary>
        public void SetNetworkInformation(TelvarenLocalNetworkInterface primary, TelvarenLocalNetworkInterface[] all)
        {
            _primaryNetworkAdapter = primary;
            _networkAdapters = all;
        }

        /// <summary>
        /// Splits on dots, parentheses and spaces and drops empty pieces. "5.7.2 (105)" gives 5, 7,
        /// 2, 105 and so Version(5,7,2,105), while "5.7.2" gives Version(5,7,2,0). Any other piece
        /// count throws FormatException, as does a non-numeric piece through int.Parse; a null
        /// string throws on Split.
        /// </summary>
        public static Version ParseVersionString(string val)
        {
            var segs = new List<string>(val.Split(new[] {'.', '(', ')', ' '}));
            segs.RemoveAll(s => string.IsNullOrEmpty(s));
            segs.TrimExcess();

            if (segs.Count == 3)
            {
                var ma = int.Parse(segs[0]);
                var mi = int.Parse(segs[1]);
                var pr = int.Parse(segs[2]);

                return new Version(ma, mi, pr, 0);
            }
            if (segs.Count == 4)
            {
                var ma = int.Parse(segs[0]);
                var mi = int.Parse(segs[1]);
                var pr = int.Parse(segs[2]);
                var re = int.Parse(segs[3]);

                return new Version(ma, mi, pr, re);
            }
            throw new FormatException();
        }

        #endregion
    }
}
