namespace Cognex.DataMan.SDK
{
    using System;
    using System.IO.Ports;

    /// <summary>
    /// Holds information about a particular physical network or serial device.
    /// </summary>
    public class DataManConnectionParams
    {
        /// <summary>
        /// The device fields (name, type, serial number, MAC, subnet, gateway, DHCP) are set only
        /// by the internal constructor used by network discovery; instances built through the
        /// public constructors leave them null and false.
        /// </summary>
        private string _name;
        private string _type;
        private string _serialNumber;
        private string _macAddress;
        private string _subnetMask;
        private string _defaultGateway;
        private bool _isDHCPEnabled;
        private string _address;
        private int _speed;
        private int _dataBits;
        private StopBits _stopBits;
        private Handshake _handshake;
        private Parity _parity;
        private string _userName;
        private string _passWord;
        /// <summary>
        /// Constructs a new instance of the DataManConnectionParams class. Initializes default COM port default settings.
        /// </summary>
        public DataManConnectionParams()
        {
            // Both public constructors apply the same serial defaults, 115200 baud, 8 data bits,
            // one stop bit, no handshake and no parity, so a value changed here must also be
            // changed in the other two constructors.
            _address = "";
            _speed = 115200;
            _dataBits = 8;
            _stopBits = StopBits.One;
            _handshake = Handshake.None;
            _parity = Parity.None;
            // The login defaults to the user name "admin" with an empty password until the caller
            // sets other values.
            _userName = "admin";
            _passWord = "";
        }
        /// <summary>
        /// Constructs a new instance of the DataManConnectionParams class. Initializes default COM port default settings.
        /// </summary>
        /// <param name="address">Network IP address or COM port name of the device.</param>
        public DataManConnectionParams(string address)
        {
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
		/// Network discovery calls this constructor with the fields reported by the device, and the
		/// serial defaults are still applied so that every instance carries a full set of port
		/// settings.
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
		/// Name of physical device.
		/// </summary>
		public string DeviceName
		{
		  get
		  {
            return _name;
		  }
		}

		/// <summary>
		/// Type of physical device.
		/// </summary>
		public string DeviceType 
		{
		  get
		  {
			return _type;
		  }
		}

		/// <summary>
		/// Serial number of physical device.
		/// </summary>
		public string SerialNumber
		{
		  get
		  {
			return _serialNumber;
		  }
		}

		/// <summary>
		/// MAC address of physical device.
		/// </summary>
		public string MacAddress
		{
		  get
		  {
			return _macAddress;
		  }
		}

		/// <summary>
		/// Network mask of physical device.
		/// </summary>
		public string SubnetMask  
		{
		  get
		  {
			return _subnetMask;
		  }
		}

		/// <summary>
		/// Default gateway of physical device.
		/// </summary>
		public string DefaultGateway  
		{
		  get
		  {
			return _defaultGateway;
		  }
		}

		/// <summary>
		///  Returns if DHCP is enabled on device.
		/// </summary>
		public bool IsDHCPEnabled
		{
		  get
		  {
			return _isDHCPEnabled;
		  }
		}
        /// <summary>
        /// Network IP address or COM port name of the device.
        /// </summary>
        public string Address
        {
            // This holds either an IP address in text form or a COM port name, and nothing here
            // checks which of the two it is.
            get { return _address; }
            set { _address = value; }
        }
        /// <summary>
        /// Serial port baud rate of the device.
        /// </summary>
        public int Speed
        {
            // Serial discovery sets this to the baud rate at which the reader answered the probe.
            get { return _speed; }
            set { _speed = value; }
        }
        /// <summary>
        /// Physical device data bits.
        /// </summary>
        public int DataBits
        {
            get { return _dataBits; }
            set { _dataBits = value; }
        }
        /// <summary>
        /// Physical device stop bits.
        /// </summary>
        public StopBits StopBits
        {
            get { return _stopBits; }
            set { _stopBits = value; }
        }
        /// <summary>
        /// Transmission handshake mode.
        /// </summary>
        public Handshake Handshake
        {
            get { return _handshake; }
            set { _handshake = value; }
        }
        /// <summary>
        /// Physical device parity.
        /// </summary>
        public Parity Parity
        {
            get { return _parity; }
            set { _parity = value; }
        }
        /// <summary>
        /// User login name of physical device.
        /// </summary>
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }
        /// <summary>
        /// User login password of physical device.
        /// </summary>
        public string PassWord
        {
            get { return _passWord; }
            set { _passWord = value; }
        }
    }
}
