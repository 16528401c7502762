/*
 * Holds everything needed to reach a reader: an address, serial line settings (speed, data bits,
 * stop bits, handshake, parity) and login credentials. Every constructor applies the same line and
 * login defaults: 115200 baud, 8 data bits, one stop bit, no handshake, no parity, and a fixed
 * default user name and password. The internal constructor also records device identity (name,
 * type, serial number, MAC, subnet, gateway, DHCP flag), which callers can only read. Line and
 * login settings stay writable, so callers adjust them after construction.
 */
using System.IO.Ports;

namespace Cognex.DataMan.SDK
{
    public class DataManConnectionParams
    {
        /// <summary>
        /// Identity fields are set only by the internal constructor and have no setters, so they
        /// stay null after either public constructor.
        /// </summary>
        private string _name;
        private string _type;
        private string _serialNumber;
        private string _macAddress;
        private string _subnetMask;
        private string _defaultGateway;
        private bool _isDHCPEnabled;

        /// <summary>
        /// Connection and login fields get identical defaults in all three constructors, so
        /// changing one default means editing each constructor.
        /// </summary>
        private string _address;
        private int _speed;
        private int _dataBits;
        private StopBits _stopBits;
        private Handshake _handshake;
        private Parity _parity;
        private string _userName;
        private string _passWord;

        /// <summary>
        /// Constructor for this class.
        /// </summary>
        public DataManConnectionParams()
        {
            _address = "";
            _speed = 115200;
            _dataBits = 8;
            _stopBits = StopBits.One;
            _handshake = Handshake.None;
            _parity = Parity.None;
            _userName = "admin";
            _passWord = "";
        }

        /// <summary>
        /// Constructor for this class.
        /// </summary>
        public DataManConnectionParams(string address)
        {
            // The address is stored as given, with no check for null or format.
            _address = address;
            _speed = 115200;
            _dataBits = 8;
            _stopBits = StopBits.One;
            _handshake = Handshake.None;
            _parity = Parity.None;
            _userName = "admin";
            _passWord = "";
        }

        /// <summary>
        /// Constructor for this class.
        /// </summary>
        internal DataManConnectionParams(string address, string name, string serialNumber, string type, string macAddress, string subnetMask, string defaultGateway, bool isDHCPEnabled)
        {
            _address = address;
            _speed = 115200;
            _dataBits = 8;
            _stopBits = StopBits.One;
            _handshake = Handshake.None;
            _parity = Parity.None;
            _userName = "admin";
            _passWord = "";
            _name = name;
            _serialNumber = serialNumber;
            _type = type;
            _macAddress = macAddress;
            _subnetMask = subnetMask;
            _defaultGateway = defaultGateway;
            _isDHCPEnabled = isDHCPEnabled;
        }

        /// <summary>
        /// Returns null when the instance came from a public constructor, as do the other identity
        /// getters.
        /// </summary>
        public string DeviceName
        {
            get { return _name; }
        }

        public string DeviceType
        {
            get { return _type; }
        }

        public string SerialNumber
        {
            get { return _serialNumber; }
        }

        public string MacAddress
        {
            get { return _macAddress; }
        }

        public string SubnetMask
        {
            get { return _subnetMask; }
        }

        public string DefaultGateway
        {
            get { return _defaultGateway; }
        }

        public bool IsDHCPEnabled
        {
            get { return _isDHCPEnabled; }
        }

        public string Address
        {
            get { return _address; }
            set { _address = value; }
        }

        /// <summary>
        /// Any int is accepted here; nothing checks it against supported baud rates.
        /// </summary>
        public int Speed
        {
            get { return _speed; }
            set { _speed = value; }
        }

        public int DataBits
        {
            get { return _dataBits; }
            set { _dataBits = value; }
        }

        public StopBits StopBits
        {
            get { return _stopBits; }
            set { _stopBits = value; }
        }

        public Handshake Handshake
        {
            get { return _handshake; }
            set { _handshake = value; }
        }

        public Parity Parity
        {
            get { return _parity; }
            set { _parity = value; }
        }

        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        /// <summary>
        /// The password is kept and returned as plain text.
        /// </summary>
        public string PassWord
        {
            get { return _passWord; }
            set { _passWord = value; }
        }
    }
}
