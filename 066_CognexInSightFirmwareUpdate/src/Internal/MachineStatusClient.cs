using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Cognex.Telvaren.Net.Implementation.Internal;

namespace Cognex.InSight.FirmwareUpdate.Internal
{
    /// <summary>
    /// Low-level interface to the .NET communications.
    /// </summary>
    public sealed class MachineStatusClient : IDisposable
    {
        /// <summary>
        /// Source of the low level telnet code.
        /// </summary>
        private readonly Cognex.InSight.NativeMode.SolmetorNativeModeClient _nativeModeClient;

        /// <summary>
        /// Stores the IP address of the machine.
        /// </summary>
        private IPAddress _ipAddress;

        /// <summary>
        /// Code page 932 is used to decode the XML payloads in GetStatusBuffer and GetIO.
        /// GetDiagnosticLog lets the XmlSerializer detect the encoding from the bytes instead.
        /// </summary>
        private readonly Encoding _encoding;

        /// <summary>
        /// Constructs a new MachineStatusClient object.
        /// </summary>
        public MachineStatusClient()
        {
            // 932=ShiftJS
            _encoding = System.Text.Encoding.GetEncoding(932);
            // create this 1st to be sure we have a default set of parameters
            _nativeModeClient = new Cognex.InSight.NativeMode.SolmetorNativeModeClient();
        }

        /// <summary>
        /// Disconnects from the machine and releases all resources.
        /// </summary>
        void IDisposable.Dispose()
        {
            // Dispose only disconnects, so calling Connect again afterwards reuses the same native
            // client.
            _nativeModeClient.Disconnect();
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Connect to a machine by address.
        /// </summary>
        /// <param name="address">is the host IP address.</param>
        public void Connect(IPAddress address)
        {
            _ipAddress = address;
            // Every command in this class goes through this one connection on port 1070.
            _nativeModeClient.Connect(
                address, 1070);
        }

        /// <summary>
        /// Disconnects from the machine.
        /// </summary>
        public void Disconnect()
        {
            ((IDisposable)this).Dispose();
        }

        /// <summary>
        /// Gets if connected to the remote machine
        /// </summary>
        public bool Connected { get { return _nativeModeClient.Connected; } }

        /// <summary>
        /// Gets the remote IP address for the current connected session. 
        /// </summary>
        public IPAddress RemoteIPAddress { get { return _ipAddress; } }

        /// <summary>
        /// Gets the remote IP address for the current connected session as a string. 
        /// </summary>
        public string RemoteIPAddressString { get { return _ipAddress.ToString(); } }

        /// <summary>
        /// Sends a command to a sensor and receives the status response.
        /// </summary>
        /// <param name="command">is the command to send.</param>
        /// <returns>
        /// The one line immediate response from the sensor in ASCII format.
        /// </returns>
        public string SendCommand(string command)
        {
            _nativeModeClient.SendCommandNoWait(command);
            return _nativeModeClient.GetRawResponseLine();

        }

        /// <summary>
        /// Gets an additional response line not included in a SendCommand.
        /// </summary>
        /// <returns>The one line response from the sensor in ASCII format.</returns>
        public string GetResponseLine()
        {
            return _nativeModeClient.GetRawResponseLine();
        }

        /// <summary>
        /// Gets an additional number of bytes (0x0D\0A terminated).
        /// </summary>
        /// <param name="numBytes">is the number of bytes to get, excluding the terminator.</param>
        /// <returns>The bytes received.</returns>
        public byte[] GetResponseBytes(int numBytes)
        {
            return _nativeModeClient.GetResponseBytes(numBytes);
        }

        /// <summary>
        /// Gets a machine status buffer and converts it to a TelvarenMachineStatus object.
        /// </summary>
        /// <param name="bufferIndex">is the machine status buffer number to get.  Pass 0 to get the
        ///   sensor's default buffer.</param>
        /// <returns>
        /// null if not connected, on error, otherwise the machine status buffer for the given
        /// sensor.
        /// </returns>
        public TelvarenMachineStatus GetStatusBuffer(int bufferIndex)
        {
            if (!_nativeModeClient.Connected)
            {
                return null;
            }

            TelvarenMachineStatus ret = null;

            try
            {
                // Get binary data using getmsbuffer command.
                string reply;
                string command;

                command = "getmsbuffer(" + bufferIndex + ")";

                reply = this.SendCommand(command);

                // An empty first line is treated as a lost connection, so the session is dropped.
                if (reply.Length == 0)
                {
                    _nativeModeClient.Disconnect();
                    return null;
                }

                // A reply of 1 means a binary payload follows. Any other number returns null and
                // keeps the connection open, and a non-numeric reply throws and disconnects.
                int replyValue = int.Parse(reply, CultureInfo.InvariantCulture);

                if (replyValue != 1)
                {
                    // expected a binary response
                    return null;
                }

                reply = this.GetResponseLine();

                // The second line holds the payload length in bytes. The payload itself comes back
                // without its CR LF terminator.
                int numBytes = int.Parse(reply, CultureInfo.InvariantCulture);
                int startPosition = 0;

                byte[] msBuffer = GetResponseBytes(numBytes);

                // If numBytes is 0, indexing the empty buffer throws, and that ends in disconnect
                // and null.
                if (msBuffer[0] == 0x00)
                {
                    //throw away leading LV zero byte
                    startPosition++;
                }

                // Only one leading zero byte is skipped. For a 5-byte buffer {0, '<', 'a', '/',
                // '>'}, decoding starts at index 1 with a length of 4.
                string xmlBuffer = _encoding.GetString(msBuffer, startPosition, msBuffer.Length - startPosition);

                using (StringReader stream = new StringReader(xmlBuffer))
                {
                    XmlSerializer s = new XmlSerializer(
                        typeof(Cognex.Telvaren.Net.Implementation.Internal.TelvarenMachineStatusEntry));
                    Cognex.Telvaren.Net.Implementation.Internal.TelvarenMachineStatusEntry msResult =
                        (Cognex.Telvaren.Net.Implementation.Internal.TelvarenMachineStatusEntry)(s.Deserialize(stream));

                    ret = new TelvarenMachineStatus(msResult);
                }
            }
            catch (Exception)
            {
                //failed to get status buffer so disconnect from the sensor so the user knows
                //they did not get an up to date version of the machine status buffer.
                _nativeModeClient.Disconnect();
                // Any failure to parse or deserialise also drops the session, so the caller can
                // tell that no fresh status was read.
                ret = null;
            }

            return ret;
        }

        /// <summary>
        /// Gets the current I/O values, as a bitmap
        /// </summary>
        /// <param name="inputValue">returns the current reading of inputs</param>
        /// <param name="outputValue">returns the current reading of outputs</param>
        /// <returns>true if successful, false if not</returns>
        public bool GetIO(out int inputValue, out int outputValue)
        {
            // The values stay -1 on every failure path, including when not connected.
            inputValue = -1;
            outputValue = -1;

            if (!_nativeModeClient.Connected)
            {
                return false;
            }

            try
            {
                //get binary data using GetIO command.
                string reply;
                string command;

                command = "GetIO()";

                reply = this.SendCommand(command);

                if (reply.Length == 0)
                {
                    _nativeModeClient.Disconnect();
                    return false;
                }

                int replyValue = int.Parse(reply, CultureInfo.InvariantCulture);

                if (replyValue != 1)
                {
                    // expected a binary response
                    return false;
                }

                reply = this.GetResponseLine();

                int numBytes = int.Parse(reply, CultureInfo.InvariantCulture);
                int startPosition = 0;

                byte[] msBuffer = GetResponseBytes(numBytes);

                if (msBuffer[0] == 0x00)
                {
                    //throw away leading LV zero byte
                    startPosition++;
                }

                string xml = this._encoding.GetString(msBuffer, startPosition, msBuffer.Length - startPosition);

                XmlDocument doc = new XmlDocument();
                // A null XmlResolver stops the payload from loading external DTDs or entities.
                doc.XmlResolver = null;
                doc.LoadXml(xml);
                XmlNodeList ioitem = doc.GetElementsByTagName("IO");
                // This uses the first IO element only. If there is none, indexing throws and the
                // connection is dropped.
                string iotext = ioitem[0].InnerText;
                string[] iovalues = iotext.Split(new char[] { ',' });
                // The text must be exactly "inputs,outputs", for example " 5 , 2" gives input 5
                // and output 2. Any other number of fields returns false and keeps the connection
                // open.
                if (iovalues.Length == 2)
                {
                    inputValue = Convert.ToInt32(iovalues[0].Trim()); // Inputs
                    outputValue = Convert.ToInt32(iovalues[1].Trim()); // Outputs
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                _nativeModeClient.Disconnect();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets the diagnostic log of the InSight and converts it to an object for viewing.
        /// </summary>
        /// <returns>null if not connected, on error, otherwise the diagnostic log of the connected
        /// InSight.
        /// </returns>
        public TelvarenDiagnosticLog GetDiagnosticLog()
        {
            if (!_nativeModeClient.Connected)
            {
                return null;
            }

            TelvarenDiagnosticLog ret = null;

            try
            {
                //get binary data using getdiagnosticlog command.
                string reply;
                string command;

                command = "getdiagnosticlog()";

                reply = this.SendCommand(command);

                if (reply == "")
                {
                    //failed to get the diagnostic log so disconnect from the sensor so the user knows
                    //they did not get an up to date version of the diagnostic log.
                    _nativeModeClient.Disconnect();
                    return null;
                }

                int replyValue = int.Parse(reply, CultureInfo.InvariantCulture);

                if (replyValue != 1)
                {
                    //expected a binary response
                    return null;
                }

                reply = this.GetResponseLine();

                int numBytes = int.Parse(reply, CultureInfo.InvariantCulture);
                int startPosition = 0;

                byte[] msBuffer = GetResponseBytes(numBytes);
                int length = msBuffer.Length;

                if (msBuffer[0] == 0x00)
                {
                    //throw away leading LV zero byte
                    startPosition++;
                    // The length is reduced along with the start, so the MemoryStream covers only
                    // the bytes after the skipped zero.
                    length--;
                }

                // Raw bytes are passed to the serializer, so the XML declaration or a byte-order
                // mark decides the encoding, not _encoding.
                using (MemoryStream stream = new MemoryStream(msBuffer, startPosition, length))
                {
                    XmlSerializer s = new XmlSerializer(
                        typeof(Cognex.Telvaren.Net.Implementation.Internal.TelvarenDiagnosticLogEntry));
                    Cognex.Telvaren.Net.Implementation.Internal.TelvarenDiagnosticLogEntry result =
                        (Cognex.Telvaren.Net.Implementation.Internal.TelvarenDiagnosticLogEntry)(s.Deserialize(stream));

                    ret = new TelvarenDiagnosticLog(result);
                }
            }
            catch (Exception)
            {
                /** failed to get the diagnostic log so disconnect from the sensor so the user knows
                * they did not get an up to date version of the diagnostic log.
                */
                _nativeModeClient.Disconnect();
                ret = null;
            }

            return ret;
        }
    }
}
