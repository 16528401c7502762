using System;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Diagnostics;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Globalization;
using System.Windows.Forms;

using Cognex.InSight.Internal;

namespace Cognex.InSight.Opc.Server
{
    public class InSightConnection : IInSightConnection
		, IInSightConnectionConfig, IDisposable
    {
        public const bool DefaultKeepAliveEnabled = true;
        public const int DefaultKeepAliveTime = 4000;
        public const int DefaultKeepAliveInterval = 1000;
        public const int DefaultPacketReceiveTimeout = 10000;
        KeepAlive _KeepAliveValues;

        #region Member Variables
#if TRACE
        private static string _TraceCategory = "InSightConnection";
        private static readonly TraceSwitch _ConnectionSwitch = new TraceSwitch("ISConnection", "Trace Level");
        internal static TraceSwitch _ConnectionIO = new TraceSwitch("ISConnectionIO", "Trace Level");
#endif
        readonly string _DnsName;
        IPAddress _IPAddress;
        readonly string _Username;
        readonly string _Password;
        int _Port;
        int _InitialReceiveTimeout = DefaultKeepAliveTime; //4 seconds allow extra time on connection to allow InSight to load.
        int _PacketReceiveTimeout = DefaultPacketReceiveTimeout; //10 seconds.
        bool _Disposed;
        bool _Closed = true;
        readonly bool _UseDNS;
        Socket _Socket;
        IPEndPoint _IPEndPoint;
        NetworkStream _Stream;

        const int BufferedStreamSize = 1024;
        IOpcClient _Owner = null;
        readonly Encoding _Encoding = IspEncoding.GetEncoding();
        readonly byte[] _ByteBuffer = new byte[BufferedStreamSize];
        readonly char[] _CharBuffer = new char[BufferedStreamSize];
        Decoder _StreamDecoder = null;
        int _CharBufferCount = 0;
        int _CharBufferIndex = 0;

        readonly object _CommLock = new object();

        //Regex to extract tag from start of packet
        static readonly Regex _StartTagRegex = new Regex (@"<\s*(\w+)[^>]*>", RegexOptions.Singleline | RegexOptions.Compiled);
        #endregion

	    public InSightConnection (IInSightConnectionConfig config)
	    {
		    _DnsName	= config.DnsName;
		    _UseDNS		= config.UseDNS;
		    _IPAddress	= config.IPAddress;
		    _Username	= config.Username;
		    _Password	= config.Password;
		    _Port		= config.Port;
		    _KeepAliveValues = config.KeepAliveValues;
	    }

		public InSightConnection (string dnsName, IPAddress ip, string username, string password, int port, bool useDNS)
        {
            _DnsName	= dnsName;
            _UseDNS		= useDNS;
            _IPAddress	= ip;
            _Username	= username;
            _Password	= password;
            _Port		= port;
            _KeepAliveValues = new KeepAlive(DefaultKeepAliveEnabled, DefaultKeepAliveTime, DefaultKeepAliveInterval);
        }

        public KeepAlive KeepAliveValues
        {
            get {return _KeepAliveValues;}
            set {_KeepAliveValues = value;}
        }
        public int InitialReceiveTimeout
        {
            get { return _InitialReceiveTimeout; }
            set { _InitialReceiveTimeout = value; }
        }

		public bool ResolveNameToIP()
		{
            _IPAddress = ResolveNameToIP(_DnsName);
            return _IPAddress != null;
        }

        public static IPAddress ResolveNameToIP(string dnsName)
        {
            bool isAddressNameUsed;
			bool resolved = false;
			IPAddress ipAddress = null;

            if(dnsName == null)
                return ipAddress;

			// Try to resolve it as an IP address (i.e. 192.168.0.1)
            try
            {
                Convert.ToInt32(dnsName, CultureInfo.InvariantCulture);
                isAddressNameUsed = false;
            }
            catch(FormatException)
            {
                isAddressNameUsed = true;
            }

            if(isAddressNameUsed
                && dnsName.Length > 0 && dnsName[0] >= '0' && dnsName[0] <= '9'
                && dnsName.IndexOf('.') >= 0)
            {
                try
                {
                    ipAddress = IPAddress.Parse(dnsName);
                    resolved = true;
                }
                catch(FormatException)
                {
                    resolved = false;
                }
            }

			// If it is not resolved, try it as a host name (i.e. hosts file or DNS).
			if(!resolved && isAddressNameUsed)
			{
				try 
				{
					IPHostEntry ipHostEntry = Dns.GetHostEntry(dnsName);
					foreach (IPAddress ipTmp in ipHostEntry.AddressList )
					{
                        if (ipTmp.AddressFamily == AddressFamily.InterNetwork)
						{
							ipAddress = ipTmp;
							resolved = true;
						}
					}
				}
				catch(SocketException)
				{
					resolved = false;
				}
				catch(System.Security.SecurityException) 
				{
#if TRACE
					if (_ConnectionSwitch.TraceError)
						Trace.WriteLine("[" + DateTime.Now.ToLongTimeString() + "] User does not have permissions to execute a DnsResolve", _TraceCategory);
#endif
				}
			}
			return ipAddress;
		}

        public void Close()
        {
            if (_Disposed)
            {
#if TRACE
                if (_ConnectionSwitch.TraceError)
                    Trace.WriteLine("[" + DateTime.Now.ToLongTimeString() + "] Close - Disposed", _TraceCategory);
#endif
                throw new ObjectDisposedException("InSightConnection");
            }

#if TRACE
            if(_ConnectionSwitch.TraceInfo)
                Trace.WriteLine(string.Format("Close(Start)={0} {1}", Closed, this), _TraceCategory);
#endif
            if (Closed)
			 return;

            lock (_CommLock)
            {
                if (_Socket != null)
                {
                    if (_Socket.Connected)
                    {
#if TRACE
                        if (_ConnectionSwitch.TraceInfo)
                            Trace.WriteLine(string.Format("CloseOpcChannel(socket) {0}", IPAddress), _TraceCategory);
#endif
                        _Socket.Shutdown(SocketShutdown.Both);
                    }
                    _Socket.Close();
                    _Closed = true;
                }

                if (_Stream != null)
                {
#if TRACE
                    if (_ConnectionSwitch.TraceInfo)
                        Trace.WriteLine(string.Format("CloseOpcChannel(stream) {0}", IPAddress), _TraceCategory);
#endif
                    _Stream.Close();
                }
                _Closed = true;
            }

#if TRACE
            if (_ConnectionSwitch.TraceInfo)
                Trace.WriteLine(string.Format("Close(done) {0}", this), _TraceCategory);
#endif
        }

        public override string ToString()
        {
            string name = IPAddress != null ? IPAddress.ToString() : "IP is null";
            if (!_UseDNS)
                return name + " port=" + Port + " Connected=" + Connected;
            else
                return name + " port=" + Port + " Connected=" + Connected + " DnsName="+DnsName;
        }

        public bool Connected
        {
            get
            {
#if TRACE
                if (_ConnectionSwitch.TraceInfo)
                    Trace.WriteLine(string.Format("Get Connected {0}", (!Closed).ToString()), _TraceCategory);
#endif
                return !Closed && _Socket.Connected;
            }
        }

        public bool Closed
        {
            get
            {
                return _Closed;
            }
        }

        public void Open()
        {
#if TRACE
            if (_ConnectionSwitch.TraceInfo)
                Trace.WriteLine(string.Format("Open {0}", this), _TraceCategory);
#endif

            if (_Disposed)
                throw new ObjectDisposedException("InSightConnection");

#if TRACE
            if (_ConnectionSwitch.TraceInfo)
                Trace.WriteLine(String.Format("Open(start) {0}", IPAddress), _TraceCategory);
#endif

            lock (_CommLock)
            {
                if (_IPEndPoint == null || !_IPEndPoint.Address.Equals(_IPAddress) || _IPEndPoint.Port != _Port)
                {
                    _IPEndPoint = new IPEndPoint(_IPAddress, _Port);
                }

                if (Closed)
                {
                    _Socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    _Closed = false;
                }
            }

            _Socket.Connect(_IPEndPoint);

            KeepAliveValues.SetValues(_Socket);

            _Stream = new NetworkStream(_Socket, true);

            _StreamDecoder = IspEncoding.GetEncoding().GetDecoder();

#if TRACE
            if (_ConnectionSwitch.TraceInfo)
                Trace.WriteLine(String.Format("Open(done) {0}", IPAddress), _TraceCategory);
#endif
        }

        //Example packet
        //<?xml version="1.0" encoding="utf-8"?><Cognex><Response Cmd="get_status" Type="Val"><General><Status>250</Status><ExecutionTime>1</ExecutionTime><JobInfo>AA</JobInfo></General><Data><Val>LIVE</Val></Data></Response></Cognex>
        /// <summary>
        /// This function must return a complete packet - with the correct starttag and endtag.
        /// </summary>
        /// <returns>A complete XMLDom of the packet - with the correct start and end tag.</returns>
        public XmlTextReader GetNextPacket()
        {
            XmlTextReader reader = null;
#if TRACE
            if (_ConnectionSwitch.TraceVerbose)
                Trace.WriteLine(string.Format("TextReader {0}", IPAddress), _TraceCategory);
#endif
            if (_Stream == null)
                return null;

            StringBuilder response = new StringBuilder();

            string tagname = ReadOpeningTag(response);
            if (tagname != null)
            {
                //Test whether we accidentally read a closed tag (but not an empty closing node).
                bool isClosing = false;
                for (int i = response.Length-1; --i >= 0;)
                {
                    if (!Char.IsWhiteSpace(response[i]))
                    {
                        isClosing = response[i] == '/';
                        break;
                    }
                }

                if (isClosing)
                {//it's a closing tag, just use it as the packet
                    reader = new XmlTextReader(new StringReader(response.ToString()));
					reader.WhitespaceHandling = WhitespaceHandling.None;
					reader.XmlResolver = null;
                }
                else
                {
                    if (ReadClosingTag(tagname, response))
                    {
                        reader = new XmlTextReader(new StringReader(response.ToString()));
						reader.WhitespaceHandling = WhitespaceHandling.None;
						reader.XmlResolver = null;
                    }
                }
            }
            return reader;
        }

        /// <summary>
        /// Reads the start of a packet one char at a time until the opening tag is complete.
        /// </summary>
        /// <param name="response">The response as we read them</param>
        /// <returns>The startTag, or null if the stream ended before an opening tag was read</returns>
        private string ReadOpeningTag(StringBuilder response)
        {
            string startTag = null;

            //read one char at a time - this will be buffered - since we've quite possibly read the whole packet
            //in the first block we've read - but this is the cleanest way to work out which tag we can listen for.
            int ch;
            while (startTag == null && (ch = ReadChar()) != -1)
            {
                if (ch == '<')
                {
                    response.Remove(0, response.Length);
                }
                response.Append((char)ch);
                Match m = (_StartTagRegex.Match(response.ToString()));
                if (m.Success)
                {
                    startTag = m.Groups[1].Value;
                }
            }
            return startTag;
        }

        private bool ReadClosingTag(string tagname, StringBuilder response)
        {
            int closingTagStart = -1;//matches indicates whether we're working on a closing tag

            int expectedBy = Environment.TickCount + _PacketReceiveTimeout;

            //Construct a regular expression for us to match
            Regex closingTagRegex = new Regex(String.Format(@"<\s*/\s*{0}\s*>", tagname), RegexOptions.IgnoreCase);

            int ch;
            //Since we read async we have to read the rest of the packet in a blocking way
            while ((ch = ReadChar()) != -1 &&
                    //it should eventually come - but we cant wait forever
                    (expectedBy - Environment.TickCount) > 0)
            {
                response.Append((char)ch);
                if (ch == '<')//Potential closing tag
                {
                    closingTagStart = response.Length - 1;
                }
                if (closingTagStart != -1)//currently receiving closing tag
                {
                    if (closingTagRegex.Match(response.ToString(closingTagStart, response.Length - closingTagStart)).Success)
                    {
                        return true;
                    } //else tag not complete but continue to build
                }

                if (ch == '>')
                {//either end of the opening tag or of a closing tag, so start looking again for this closingTag
                    closingTagStart = -1;
                }
            }
            return false;//either we didnt receive the closing tag or we couldnt match it
        }

        private int ReadChar()
        {
            if (_CharBufferIndex == _CharBufferCount)
            {
                _CharBufferIndex = 0;
                _CharBufferCount = 0;
                while (_CharBufferCount == 0)
                {
					int numread = _Stream.Read(_ByteBuffer, 0, BufferedStreamSize);
                    if (numread == 0)
                        return -1;

                    _CharBufferCount = _StreamDecoder.GetChars(_ByteBuffer, 0, numread, _CharBuffer, 0);
                }
            }
            return _CharBuffer[_CharBufferIndex++];
        }

        public void Send(string data)
        {
            byte[] buffer = _Encoding.GetBytes(data);

            try
            {
                if (Closed)
                    throw new OpcConnectException("SendCommand: Closed Connection");

                if (_Socket.Connected)
                {
                    _Socket.Send(buffer, buffer.Length, SocketFlags.None);
                }
                else
                    throw new OpcConnectException("SendCommand: Connection was closed");
            }
            catch (SocketException e)
            {
                throw new OpcConnectException("SendCommand: Connection was closed " + e.Message, e);
            }
        }

		#region Properties

		/// <summary>
		/// Returns DNS name for this given InSight
		/// </summary>
		public string DnsName
		{
			get{return _DnsName;}
		}

		public bool UseDNS
		{
			get{return _UseDNS;}
		}

		/// <summary>
		/// Username for login.
		/// </summary>
		public string Username
		{
			get{return _Username;}
		}

		/// <summary>
		/// Password for login.
		/// </summary>
		public string Password
		{
			get{return _Password;}
		}

		/// <summary>
		/// Communications protocol for this connection.  May be set to null to represent
		/// state where connection is still being established.
		/// </summary>
		public IOpcClient Owner
		{
			get{return _Owner;}
			set{_Owner = value;}
		}

        public int Port
		{
			get
			{
				return _Port;
			}
            set
            {
                _Port = value;
            }
		}

		/// <summary>
		/// Returns the ip address
		/// </summary>
		public IPAddress IPAddress
		{
			get{return _IPAddress;}
		}
		#endregion

		#region IDisposable Members

		/// <summary>
		/// Free and release any resources associated with this object.
		/// </summary>
		public void Dispose()
		{
			if (_Disposed)
				return;
			Close();
			_Disposed = true;
            GC.SuppressFinalize(this);
		}

		#endregion
    }

    /// <summary>
    /// Keep-alive functionality
    /// ensures that connection remains open even if there is no traffic for a given time
    /// </summary>
    [Serializable]
    public class KeepAlive
    {
        uint _KeepAliveEnabled;
        uint _KeepAliveTime;
        uint _KeepAliveInterval;
        const int SocketIOKeepAliveValues = -1744830460;//SIO_KEEPALIVE_VALS
        //The input buffer holds:
        //enabled(4bytes bool)
        //time(4 bytes mili-seconds for no response before first packet
        //interval (4 bytes) milli-seconds between further packets.
        public const int MinimumInterval = 500;
        public const int MinimumRetryInterval = 100;//<20 seems to flood the server with retries.

        public KeepAlive()
        {
        }
        public KeepAlive(bool enabled, int time, int retryTime)
        {
            Enabled = enabled;
            Time = (time > MinimumInterval) ? time : MinimumInterval;
            RetryTime = (retryTime > MinimumRetryInterval) ? retryTime : MinimumRetryInterval;
        }
        [System.Xml.Serialization.XmlElementAttribute("Enabled")]
        public bool Enabled
        {
            get { return _KeepAliveEnabled != 0; }
            set
            {
                _KeepAliveEnabled = (uint)(value ? 1 : 0);
                if (value)
                {
                    if (_KeepAliveTime < MinimumInterval)
                        _KeepAliveTime = MinimumInterval;
                    if (_KeepAliveInterval < MinimumRetryInterval)
                        _KeepAliveInterval = MinimumRetryInterval;
                }
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("TimeBetweenPackets")]
        public int Time
        {
            get { return (int)_KeepAliveTime; }
            set { _KeepAliveTime = (uint)value; }
        }
        [System.Xml.Serialization.XmlElementAttribute("TimeBetweenRetries")]
        public int RetryTime
        {
            get { return (int)_KeepAliveInterval; }
            set { _KeepAliveInterval = (uint)value; }
        }
        public void SetValues(Socket socket)
        {
            //3 unsigned 32 bit numbers.
            byte[] result = new byte[4 * 3];
            byte[] enabled = BitConverter.GetBytes(_KeepAliveEnabled);
            byte[] time = BitConverter.GetBytes(_KeepAliveTime);
            byte[] interval = BitConverter.GetBytes(_KeepAliveInterval);
            enabled.CopyTo(result, 0);
            time.CopyTo(result, 4);
            interval.CopyTo(result, 8);

            byte[] rv = new byte[4];
            socket.IOControl(SocketIOKeepAliveValues, result, rv);
        }
    }
}
