/*
 * Implements a channel client on top of OpcBaseClient's thread loop. Initialize builds the logon
 * text, and Logon opens the connection and sends it. Process then reads XML packets: a Prompt
 * packet carries the logon result and, on success, is answered with an OPC command. A Cycle packet
 * with a positive OpcVersion marks the connection established and passes the connection and item
 * set to the parser. Reset closes the connection and applies the base retry policy, while
 * SendUpdate and SendUpdateJobStatus write single command lines on the same connection.
 */
using System;
using System.Text;
using System.Threading;

using System.Diagnostics;
using System.Xml;
using Cognex.Telvaren.Diagnostics;
using Cognex.InSight.Opc.Server.Resources;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;



namespace Cognex.InSight.Opc.Server
{
    internal class OpcChannelClient : OpcBaseClient, IOpcChannelClient
    {
        /// <summary>
        /// Last OpcVersion read from a Cycle packet; 0 until one arrives.
        /// </summary>
        private int _OpcVersion;
        /// <summary>
        /// Sent right after opening: the username and the password, each followed by CRLF.
        /// </summary>
        private string _Logon;
        private StringBuilder _RawString = new StringBuilder(128);
        private readonly IOpcParser _Parser;
        /// <summary>
        /// Process returns false only once _TimesTried exceeds this, that is, on the third rejected
        /// logon.
        /// </summary>
        private const int MaxRetries = 2;
        /// <summary>
        /// Counts rejected logon responses; it is private and never reset, so it grows over the
        /// client's whole lifetime.
        /// </summary>
        private int _TimesTried;
        private readonly string mTraceCategory;

        public OpcChannelClient(string name, IInSightConnection connection, IOpcItemSet items, IOpcParser parser) : 
            base(name, connection, items)
        {
            _Parser = parser;
            _Identifier = string.Format("{0}:{1}", name, Resources.OpcServer.Read);
            // Per-instance trace category, for example "OpcChannel_cam1" for name cam1; it also
            // names the channel thread.
            mTraceCategory = string.Format("OpcChannel_{0}", name);
        }

        protected override string TraceCategory
        {
            get { return mTraceCategory; }
        }

        protected override void ShutdownClient()
        {
            if (OpcTracing.LifespanSwitch.TraceInfo)
            {
                Trace.WriteLine("ShutdownClient", TraceCategory);
            }

            // Cleared before the liveness check, so the loop stops even when the thread is between
            // steps.
            _ClientRunning = false;

            if (_ChannelThread == null || !_ChannelThread.IsAlive)
            {
                return;
            }

            // Close the underlying socket.  This should cause Process to fail with a SocketException
            Connection.Close();
        }

        protected override void Initialize()
        {
            Trace.WriteLineIf(OpcTracing.LifespanSwitch.TraceInfo, "Initialize", TraceCategory);

            // Built on every thread start, so credential changes on Connection take effect at the
            // next Connect.
            _Logon = string.Format("{0}\r\n{1}\r\n", Connection.Username, Connection.Password);
            // ClientThread checks for Initialized to report NoResponseReceived after a socket
            // error.
            ChannelState = OpcClientState.Initialized;
        }

        /// <summary>
        /// Reads packets until the connection yields none or an empty one, then returns true so the
        /// base loop logs on again. Data-stage failures are handled here and also return true; only
        /// repeated rejected logons return false.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", MessageId = "System.Exception.#ctor(System.String)", Justification = "The exception gets released at the lower layer..")]
        protected override bool Process()
        {
            if (OpcTracing.LifespanSwitch.TraceInfo)
            {
                Trace.WriteLine("Process", TraceCategory);
            }
            using (TelvarenTrace.Comm.Opc.Server.TraceBlock("OPC"))
            {
                try
                {

                    while (true)
                    {
                        XmlTextReader stream = Connection.GetNextPacket();
                        if (stream == null)
                        {                            
                            break;
                        }

                        // Established here to work around problems handling the Prompt during initial connection.
                        if (stream.Read() == false)
                        {                            
                            break;
                        }

                        switch (stream.Name)
                        {
                            // Walks every node of the packet, but acts only on OpcVersion.
                            case "Cycle":
                                {
                                    while (stream.Read())
                                    {
                                        switch (stream.Name)
                                        {
                                            case "OpcVersion":
                                                {
                                                    string xmlStr = stream.ReadElementString(stream.Name);
                                                    // Parsed with the invariant culture. A non-numeric
                                                    // value throws FormatException, which neither catch
                                                    // here handles, so it ends the channel thread
                                                    // through the base outer catch.
                                                    _OpcVersion = Convert.ToInt32(xmlStr, CultureInfo.InvariantCulture);
                                                    if (_OpcVersion > 0)
                                                    {
                                                        ChannelState = OpcClientState.ConnectionEstablished;
                                                        // Returning true here lets ClientThread loop back to
                                                        // DNS resolution and Logon.
                                                        if(false == _Parser.ParseStream(_Connection, _Items))
                                                        {
                                                            return true; // socket has been closed.
                                                        }
                                                    }
                                                }
                                                break;

                                            default:
                                                if (stream.NodeType == XmlNodeType.Element      
                                                    && OpcBaseClient._ClientSwitch.TraceInfo)
                                                {
                                                    Trace.WriteLine("Ignoring element " + stream.Name, TraceCategory);
                                                }
                                                break;
                                        }
                                    }
                                }
                                break;

                            case "Prompt":
                                if (false == ParsePrompt(stream))
                                {
                                    // Evaluates as ((failed init or unexpected response) and
                                    // _TimesTried > MaxRetries) ? false : true. An "Invalid
                                    // Password" result (IncorrectLogin) therefore returns true and
                                    // the base loop retries the logon. Example: a third
                                    // "Connection Closed" reply makes _TimesTried 3, and 3 > 2
                                    // gives false, which ends the thread.
                                    return (ChannelState == OpcClientState.OpcChannelFailedToInitialize
                                        || ChannelState == OpcClientState.UnexpectedLoginResponse)
                                        && (_TimesTried > MaxRetries) ? false : true;
                                }
                                else
                                {
                                    // An accepted logon is answered with the OPC command line, and
                                    // the loop keeps reading packets.
                                    Connection.Send("OPC\r\n");
                                }
                                break;

                            default:
                                if (stream.NodeType == XmlNodeType.Element && OpcBaseClient._ClientSwitch.TraceInfo)
                                {
                                    Trace.WriteLine("Ignoring element " + stream.Name, TraceCategory);
                                }
                                else if (stream.NodeType != XmlNodeType.Element && OpcBaseClient._ClientSwitch.TraceInfo)
                                {
                                    Trace.WriteLine("Unexpected end " + stream.Name, TraceCategory);
                                }
                                break;
                        }
                    }
                }
                catch (OpcConnectException e)
                {
                    // A failed send during the data stage is recorded, and Process still returns
                    // true, so the base loop logs on again with no retry delay.
                    if (OpcBaseClient._ClientSwitch.TraceInfo)
                    {
                        Trace.WriteLine("Process: OpcConnectException " + e.Message, TraceCategory);
                    }
                    _Stats._NumberExceptions++;
                    _Stats.LastException = e;
                    _Items.Quality = OpcQuality.BadCommFailure;
                    ChannelState = OpcClientState.FailedToSendData;
                }
                catch (XmlException e)
                {
                    _Stats._NumberExceptions++;
                    _Items.Quality = OpcQuality.BadNotConnected;

                    if (OpcBaseClient._ClientSwitch.TraceError)
                    {
                        Trace.WriteLine("Process: XmlException - " + e.Message, TraceCategory);
                    }
                    _Stats.LastException = e;

                    // Before the connection is established, this waits RetryTimeout and Reset's
                    // CheckRetry waits again, for 4000 + 4000 ms with defaults. Once established,
                    // the pause is 500 ms plus Reset's wait.
                    if (ChannelState != OpcClientState.ConnectionEstablished)
                    {
                        ChannelState = OpcClientState.OpcXmlError;
                        if (_ClientRunning)
                        {
                            Thread.Sleep(RetryTimeout);
                        }
                    }
                    else
                    {
                        Thread.Sleep(500);
                    }
                    Reset();
                }

                return true;
            }
        }

        /// <summary>
        /// Reads nodes after the Prompt start until the reader is back on a node named Prompt,
        /// normally its end tag, and returns true only if an Accept element said ok. "Invalid
        /// Password" gives IncorrectLogin with ConfigurationError quality. "Connection Closed" or
        /// any other text counts as a rejected logon in _TimesTried and sets Uncertain quality.
        /// </summary>
        private bool ParsePrompt(XmlTextReader promptPacket)
        {
            bool gotGoodLogon = false;
            string xmlStr = string.Empty;

            if (OpcTracing.LifespanSwitch.TraceInfo)
            {
                Trace.WriteLine(string.Format("[{0}] ParsePrompt", DateTime.Now.ToLongTimeString()), TraceCategory);
            }

            promptPacket.Read();

            while (promptPacket.Name != "Prompt")
            {
                switch (promptPacket.Name)
                {
                    case "Accept":
                        xmlStr = promptPacket.ReadElementString();
                        if (xmlStr == "ok")
                        {
                            _Stats._NumberGoodLogons++;
                            gotGoodLogon = true;
                            ChannelState = OpcClientState.LoginSuccessful;
                        }
                        else if (xmlStr == "Invalid Password")
                        {
                            _Stats._NumberInvalidLogons++;
                            _Items.UpdateOnlineTypes(OpcQuality.ConfigurationError);
                            ChannelState = OpcClientState.IncorrectLogin;
                        }
                        else if (xmlStr == "Connection Closed")
                        {
                            ++_TimesTried;
                            _Stats._NumberRejectedLogons++;
                            _Items.UpdateOnlineTypes(OpcQuality.Uncertain);
                            ChannelState = OpcClientState.OpcChannelFailedToInitialize;
                        }
                        else
                        {
                            ++_TimesTried;
                            _Stats._NumberRejectedLogons++;
                            _Items.UpdateOnlineTypes(OpcQuality.Uncertain);
                            ChannelState = OpcClientState.UnexpectedLoginResponse;
                            if (OpcBaseClient._ClientSwitch.TraceWarning)
                            {
                                Trace.WriteLine(string.Format("Response to OPC: {0}", xmlStr), TraceCategory);
                            }
                        }
                        break;
                    default:
                        if (OpcBaseClient._ClientSwitch.TraceInfo)
                        {
                            Trace.WriteLine(string.Format("Ignoring element {0}", promptPacket.Name), TraceCategory);
                        }

                        // Other nodes are skipped: end tags by Read, and elements with their
                        // content by ReadElementString, so the loop moves past them.
                        if (promptPacket.NodeType == XmlNodeType.EndElement)
                        {
                            promptPacket.Read();
                        }
                        else
                        {
                            promptPacket.ReadElementString();
                        }
                        break;
                }
            }
            return gotGoodLogon;
        }

        public override string Identifier
        {
            get { return _Identifier; }
        }

        /// <summary>
        /// Counts an attempt, opens the connection and sends the credentials; the result arrives
        /// later as a Prompt packet that Process reads.
        /// </summary>
        protected override void Logon()
        {
            if (OpcTracing.LifespanSwitch.TraceInfo)
            {
                Trace.WriteLine("Logon", TraceCategory);
            }

            try
            {
                _Stats._NumberLogonAttempts++;
                _Connection.Open();
                _Connection.Send(_Logon);
            }
            catch (System.Net.Sockets.SocketException)
            {
                if (_Connection.Connected)
                {
                    // SocketExceptions can occur for reasons other then a closed connection
                    Reset();
                }
                // Rethrown so ClientThread records it, and that handler calls Reset again for this
                // class.
                throw;
            }
            catch (InvalidOperationException)
            {
                if (_Connection.Connected)
                {
                    Reset();
                }
                throw;
            }
        }

        /// <summary>
        /// Closes the connection, sets ConnectionClosed and runs CheckRetry, so a caller may block
        /// for RetryTimeout or find _ClientRunning cleared.
        /// </summary>
        protected override void Reset()
        {
            if (OpcTracing.LifespanSwitch.TraceInfo)
            {
                Trace.WriteLine("Reset", TraceCategory);
            }

            Connection.Close();
            ChannelState = OpcClientState.ConnectionClosed;
            CheckRetry();
        }

        public void SendUpdate()
        {
            if (_ClientSwitch.TraceInfo)
            {
                Trace.WriteLine("SendUpdate", TraceCategory);
            }

            // Written directly on the connection, CRLF-terminated, without checking ChannelState.
            Connection.Send("Update\r\n");
        }

        public void SendUpdateJobStatus()
        {
            if (_ClientSwitch.TraceInfo)
            {
                Trace.WriteLine(string.Format("[{0}] SendUpdateJobStatus", DateTime.Now.ToLongTimeString()), TraceCategory);
            }

            // Same as SendUpdate but with the UpdateJobStatus command.
            Connection.Send("UpdateJobStatus\r\n");
        }

        public int OpcVersion
        {
            get { return _OpcVersion; }
        }

        //
        // IOpcChannelClient
        //

        public IOpcParser Parser
        {
            get { return _Parser; }
        }
    }
}
