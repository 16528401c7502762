/*
 * Runs a UDP discovery and configuration protocol for network devices: it broadcasts identify
 * requests, builds device objects from incoming hello and IP-request packets, and sends addressed
 * commands such as network assignment, restart, factory reset and backup/restore session control.
 * Outgoing commands go through SendCommand or SendCommandGetResponse, which choose a unicast,
 * all-ones broadcast or subnet broadcast destination and make sure a MAC address record names the
 * target device. Requests that expect an answer register a CogNamerResponse in the shared waiting
 * list and block on its event. The receive path (HandlePacket, then HandleResponsePacket) runs
 * from the interface's PacketReceived event, matches replies by command and MAC address under a
 * lock on that list, and wakes the waiting sender.
 */
namespace Cognex.Telvaren.Net.Implementation
{
    using Strings = Cognex.Telvaren.Common.Strings;
    #region Using directives

    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.Net;
    using System.Text;
    using Cognex.Telvaren.Net.Implementation.Attributes;
    using Cognex.Telvaren.Net.Implementation.Security;
    using Cognex.Telvaren.ComponentModel;
    using Cognex.Telvaren.Core;
    using Cognex.Telvaren.Diagnostics;
    using System.IO;
    using System.Net.Sockets;
    using System.Threading;
    using Cognex.Telvaren.Exceptions;

    #endregion

    internal class TelvarenCogNamerProtocolHandler
    {
        #region Inner Types

        /// <summary>
        /// Command codes carried in the packet header as a variable-length integer. Members up to
        /// ResetAdminPassword number 0 to 11 in order, and the backup/restore commands continue
        /// from 72, so RestoreStart is 73, BackupRestoreComplete 74 and BackupRestoreKeepAlive 75.
        /// </summary>
        internal enum NamerCommand
        {
            NOOP,
            Hello,
            Identify,
            IPRequest,
            IPAssign,
            FactoryReset,
            SetAttribute,
            Flash,
            QueryCache,
            RestartSystem,
            GetAttribute,
            ResetAdminPassword,
            BackupStart = 72,
            RestoreStart,
            BackupRestoreComplete,
            BackupRestoreKeepAlive,
        }

        /// <summary>
        /// Header flag bits, written as a single byte. HandlePacket tests Response first, then
        /// skips requests that carry SupportsCommandProbe. SendCommand and SendCommandGetResponse
        /// add Broadcast whenever they pick the all-ones broadcast address.
        /// </summary>
        [Flags]
        internal enum NamerFlags
        {
            None = 0,
            SupportsCommandProbe = 0x20,
            Broadcast = 0x40,
            Response = 0x80
        }

        /// <summary>
        /// One slot per outstanding request. Command and MacAddress are the keys
        /// HandleResponsePacket matches on. On a match it fills ErrorCode and Records, sets
        /// GotResponse and signals ResponseReceivedEvent. The slot is returned to the caller after
        /// disposal, so only its plain fields may be read.
        /// </summary>
        private class CogNamerResponse : IDisposable
        {
            public readonly NamerCommand Command;
            public readonly long MacAddress;

            public bool GotResponse;
            public TelvarenCogNamerErrorCode ErrorCode;
            public TelvarenCogNamerRecordList Records;
            public ManualResetEvent ResponseReceivedEvent = new ManualResetEvent(false);

            public CogNamerResponse(NamerCommand cmd, long macAddress)
            {
                this.Command = cmd;
                this.MacAddress = macAddress;
            }
            /// <summary>
            /// Called only after the slot has been removed from the waiting list under the list
            /// lock, so the receive side, which sets events only while holding that same lock, can
            /// no longer reach the closed event.
            /// </summary>
            public void Dispose()
            {
                this.ResponseReceivedEvent.Close();
            }
        }

        #endregion

        #region Constants and Field

        /// <summary>
        /// Fallback UDP port, used for broadcasts and when a device advertises no positive
        /// "cognamer-udp" service port.
        /// </summary>
        private const int NamerPort = 1069;
        /// <summary>
        /// Only packets whose version byte equals this value are dispatched. Other versions with
        /// the right magic are read past the header and then dropped.
        /// </summary>
        private const int FlexibleNamerProtocolVersion = 4;
        /// <summary>
        /// Compared against the first four bytes of every received packet after they are converted
        /// from network to host byte order.
        /// </summary>
        private const int NamerMagic4 = 0x43474E4D;

        /// <summary>
        /// Controls the verbose per-packet trace in HandlePacket and the warning trace written when
        /// parsing a packet throws.
        /// </summary>
        private static TraceSwitch _switch = new TraceSwitch("TelvarenNetworkMonitor", "Trace Level");

        private TelvarenCogNamerListener _netMonitor;
        private TelvarenNetworkMonitorNetworkInterface _netInterface;
        /// <summary>
        /// Requests that are still awaiting a reply. Sending threads add and remove entries and the
        /// receive handler scans them, always while locked on this list.
        /// </summary>
        private List<CogNamerResponse> _waitingMessages = new List<CogNamerResponse>();
        private AutoResetEvent _responseReceivedEvent = new AutoResetEvent(false);

        #endregion

        public event TelvarenCogNamerPacketEventHandler PacketReceived;

        /// <summary>
        /// Subscribes to the interface's packet event at construction, so responses can be matched
        /// as soon as the first command is sent. The handler holds both references for its whole
        /// lifetime.
        /// </summary>
        public TelvarenCogNamerProtocolHandler(TelvarenCogNamerListener netMonitor, TelvarenNetworkMonitorNetworkInterface netInterface)
        {
            this._netMonitor = netMonitor;
            this._netInterface = netInterface;
            this._netInterface.PacketReceived += new TelvarenPacketReceivedEventHandler(this.HandlePacket);
        }

        /// <summary>
        /// Sends an Identify request that lists the cached hosts, IP address then host name for
        /// each, in a single KnownSystems record. It does not wait for any reply.
        /// </summary>
        public void SendRefresh()
        {
            TelvarenCogNamerRecordList records = new TelvarenCogNamerRecordList(2);
            MemoryStream ms = new MemoryStream(256);
            BinaryWriter bw = new BinaryWriter(ms);
           
            foreach (TelvarenCogNamerDevice d in this._netMonitor.GetHostCache())
            {
                // Stops at the first host whose name would push the buffer past 8150 bytes. The
                // test counts only the UTF-8 name bytes already buffered plus this name, not the
                // IP or any length prefix. For example, at position 8100 a 60-byte name ends the
                // list, while a 40-byte name is still written.
                if (ms.Position + System.Text.Encoding.UTF8.GetByteCount(d.HostName) > 8150)
                {
                    break;
                }

                TelvarenCogNamerPacket.WriteIP(bw, d.IPAddress);
                TelvarenCogNamerPacket.WriteString(bw, d.HostName);
            }
            // With an empty cache nothing was written, so the request goes out with no records at
            // all.
            if (ms.Position != 0)
            {
                records.Add(new TelvarenCogNamerRecord(TelvarenCogNamerAttributeType.KnownSystems, ms.ToArray()));
            }

            if (_netMonitor.DiscoverMisconfiguredDevices)
            {
                SendCommandEx(NamerCommand.Identify, NamerFlags.Broadcast,
                              TelvarenCogNamerErrorCode.Success, records, new IPEndPoint(IPAddress.Broadcast, NamerPort));
            }
            else
            {
                SendCommandEx(NamerCommand.Identify, NamerFlags.None,
                              TelvarenCogNamerErrorCode.Success, records, null);
            }
        }

        /// <summary>
        /// Asks a device at a given IP address to identify itself, sent as a subnet broadcast with
        /// no wait for a reply.
        /// </summary>
        public void SendIdentify(IPAddress ip)
        {
            TelvarenCogNamerRecordList records = new TelvarenCogNamerRecordList(1);
            byte[] ipData = ip.GetAddressBytes();
            // Per the TELVAREN protocol specification, the network byte order IP address 
            // should be stored consistent with the local byte order.
            Array.Reverse(ipData);
            records.Add(new TelvarenCogNamerRecord(TelvarenCogNamerAttributeType.IpAddress, ipData));
            SendCommandEx(NamerCommand.Identify, NamerFlags.None,
                          TelvarenCogNamerErrorCode.Success, records, null);
        }

        /// <summary>
        /// Same subnet-broadcast Identify as above, but the target is selected by a HostName
        /// record.
        /// </summary>
        public void SendIdentify(string name)
        {
            TelvarenCogNamerRecordList records = new TelvarenCogNamerRecordList(1);
            records.Add(new TelvarenCogNamerRecord(TelvarenCogNamerAttributeType.HostName, name));
            SendCommandEx(NamerCommand.Identify, NamerFlags.None,
                          TelvarenCogNamerErrorCode.Success, records, null);
        }

        /// <summary>
        /// Asks whether a device supports a command by sending that command with only the probe
        /// flag, using three tries of 1000 ms each. Commands that GetNamerCommand cannot map are
        /// sent as NOOP. The result is true only when a reply arrived and its error code is
        /// Success.
        /// </summary>
        public bool SendSupportsCommand(TelvarenCogNamerDevice device, TelvarenCogNamerCommand cmd)
        {
            CogNamerResponse resp = SendCommandGetResponse(GetNamerCommand(cmd), NamerFlags.SupportsCommandProbe, null, 
                                                           device, 1000, 3);
            return resp.GotResponse && resp.ErrorCode == TelvarenCogNamerErrorCode.Success;
        }

        /// <summary>
        /// Builds one IPAssign request carrying the MAC address, optional credentials, the host
        /// name and either a static or a DHCP network configuration. It waits up to three tries of
        /// one second each. It throws a communication exception when no reply arrives and a
        /// protocol exception carrying the device's error code when the reply is not Success.
        /// </summary>
        public void SendSetNetwork(TelvarenCogNamerDevice device,
                                   string username, string password,
                                   string hostname, bool useDhcp, IPAddress ip,
                                   IPAddress subnet, IPAddress gateway, IPAddress dns,
                                   string domainName, bool reset)
        {
            TelvarenCogNamerRecordList records = new TelvarenCogNamerRecordList();
            byte[] macAddress = new byte[6];
            // BitConverter gives eight bytes in machine order and the first six are kept. On a
            // little-endian machine 0x0A0B0C0D0E0F becomes 0F 0E 0D 0C 0B 0A, which the reversal
            // turns into 0A 0B 0C 0D 0E 0F, most significant byte first.
            Array.Copy(BitConverter.GetBytes(device.MacAddressLong), macAddress, 6);
            // Per the TELVAREN protocol specification, the native byte order MAC address 
            // should be stored consistent with the network byte order.
            Array.Reverse(macAddress);
            records.Add(TelvarenCogNamerAttributeType.MacAddress, macAddress);

            // Credentials are sent only when a user name is given. When they are, the user name
            // and the password each pass through Encrypt.av_encrypt and are written as two
            // strings.
            if (username != null && username != string.Empty)
            {
                MemoryStream ms = new MemoryStream();
                BinaryWriter bw = new BinaryWriter(ms);
                TelvarenCogNamerPacket.WriteString(bw, Encrypt.av_encrypt(username));
                TelvarenCogNamerPacket.WriteString(bw, Encrypt.av_encrypt(password));
                records.Add(TelvarenCogNamerAttributeType.Credentials, ms.ToArray());
            }

            records.Add(TelvarenCogNamerAttributeType.HostName, hostname);

            if (ip == null) ip = IPAddress.Any;
            if (subnet == null) subnet = IPAddress.Any;
            if (dns == null) dns = IPAddress.Any;
            if (gateway == null) gateway = IPAddress.Any;
            if (domainName == null) domainName = string.Empty;

            // A static NetworkSettings payload is a 0 byte, then the subnet, gateway and DNS
            // addresses, then the domain name. DHCP mode sends only the single byte 1. The IP
            // address travels in its own record ahead of the settings.
            if (!useDhcp)
            {
                records.Add(new TelvarenIPAddressAttribute(ip).ToRecord());

                MemoryStream ms = new MemoryStream();
                BinaryWriter bw = new BinaryWriter(ms);
                ms.WriteByte(0);
                TelvarenCogNamerPacket.WriteIP(bw, subnet);
                TelvarenCogNamerPacket.WriteIP(bw, gateway);
                TelvarenCogNamerPacket.WriteIP(bw, dns);
                TelvarenCogNamerPacket.WriteString(bw, domainName);
                records.Add(TelvarenCogNamerAttributeType.NetworkSettings, ms.ToArray());
            }
            else
            {
                records.Add(TelvarenCogNamerAttributeType.NetworkSettings, new byte[] { 1 });
            }

            // When a reset is requested, the records built above are discarded and no IPAssign is
            // sent. Only the factory reset goes out, carrying the MAC address and the same
            // credentials.
            if (reset)
            {
                SendFactoryReset(device, username, password);
                return;
            }
        
            CogNamerResponse resp = SendCommandGetResponse(NamerCommand.IPAssign, NamerFlags.None,
                                           records, device, 1000, 3);
            if (resp == null || !resp.GotResponse)
            {
                throw new TelvarenCommunicationException(Strings.ResponseNotReceived);
            }
        
            if (resp.ErrorCode != TelvarenCogNamerErrorCode.Success)
            {
                throw new TelvarenCogNamerException(resp.ErrorCode);
            }
        }

        /// <summary>
        /// Sends FactoryReset addressed by MAC address, with credentials only when a user name is
        /// given. It uses three one-second tries and reports failures the same way as
        /// SendSetNetwork.
        /// </summary>
        public void SendFactoryReset(TelvarenCogNamerDevice device, string username, string password)
        {
            TelvarenCogNamerRecordList records = new TelvarenCogNamerRecordList();
            byte[] macAddress = new byte[6];
            Array.Copy(BitConverter.GetBytes(device.MacAddressLong), macAddress, 6);
            // Per the TELVAREN protocol specification, the native byte order MAC address 
            // should be stored consistent with the network byte order.
            Array.Reverse(macAddress);
            records.Add(TelvarenCogNamerAttributeType.MacAddress, macAddress);

            if (username != null && username != string.Empty)
            {
                MemoryStream ms = new MemoryStream();
                BinaryWriter bw = new BinaryWriter(ms);
                TelvarenCogNamerPacket.WriteString(bw, Encrypt.av_encrypt(username));
                TelvarenCogNamerPacket.WriteString(bw, Encrypt.av_encrypt(password));
                records.Add(TelvarenCogNamerAttributeType.Credentials, ms.ToArray());
            }

            CogNamerResponse resp = SendCommandGetResponse(NamerCommand.FactoryReset, NamerFlags.None,
                                            records, device, 1000, 3);
            if (resp == null || !resp.GotResponse)
            {
                throw new TelvarenCommunicationException(Strings.ResponseNotReceived);
            }
        
            if (resp.ErrorCode != TelvarenCogNamerErrorCode.Success)
            {
                throw new TelvarenCogNamerException(resp.ErrorCode);
            }
        }

        /// <summary>
        /// Unlike the other addressed commands, the MAC record here comes from the device's stored
        /// MAC attribute, converted with ToRecord, rather than being packed from MacAddressLong.
        /// </summary>
        public void SendRestart(TelvarenCogNamerDevice device, string username, string password)
        {
            TelvarenCogNamerRecordList records = new TelvarenCogNamerRecordList();

            records.Add(((TelvarenMacAddressAttribute)device.Attributes[TelvarenCogNamerAttributeType.MacAddress]).ToRecord());

            if (username != null && username != string.Empty)
            {
                // Same two encrypted strings that SendSetNetwork and SendFactoryReset build
                // inline.
                records.Add(CreateCredentialsRecord(username, password)); 
            }

            CogNamerResponse resp = SendCommandGetResponse(NamerCommand.RestartSystem, NamerFlags.None,
                                            records, device, 1000, 3);
            if (resp == null || !resp.GotResponse)
            {
                throw new TelvarenCommunicationException(Strings.ResponseNotReceived);
            }
        
            if (resp.ErrorCode != TelvarenCogNamerErrorCode.Success)
            {
                throw new TelvarenCogNamerException(resp.ErrorCode);
            }
        }

        /// <summary>
        /// Fire-and-forget: SendCommand picks the destination and nothing waits for a reply.
        /// </summary>
        public void SendFlash(TelvarenCogNamerDevice device)
        {
            SendCommand(NamerCommand.Flash, NamerFlags.None, null, device);
        }

        /// <summary>
        /// Sends ResetAdminPassword with no payload other than the MAC record that
        /// SendCommandGetResponse adds.
        /// </summary>
        public void SendResetAdminPassword(TelvarenCogNamerDevice device)
        {
            CogNamerResponse resp = SendCommandGetResponse(NamerCommand.ResetAdminPassword, NamerFlags.None,
                                            null, device, 1000, 3);
            if (resp == null || !resp.GotResponse)
            {
                throw new TelvarenCommunicationException(Strings.ResponseNotReceived);
            }
        
            if (resp.ErrorCode != TelvarenCogNamerErrorCode.Success)
            {
                throw new TelvarenCogNamerException(resp.ErrorCode);
            }
        }

        /// <summary>
        /// Opens a backup session with two tries of three seconds each. Credentials are always
        /// attached here, even when the user name is empty. The reply must carry a
        /// BackupSessionResponse record, otherwise a protocol exception without an error code is
        /// thrown.
        /// </summary>
        public int SendBackupSessionStart(TelvarenCogNamerDevice sensor, string username, string password, out int port, out string files)
        {
            var records = new TelvarenCogNamerRecordList();
            records.Add(CreateCredentialsRecord(username, password));

            CogNamerResponse response = SendCommandGetResponse(NamerCommand.BackupStart,
                NamerFlags.None, records, sensor, 3000, 2);
            if (response == null || !response.GotResponse)
            {
                throw new TelvarenCommunicationException(Strings.ResponseNotReceived);
            }
            if (response.ErrorCode != TelvarenCogNamerErrorCode.Success)
            {
                throw new TelvarenCogNamerException(response.ErrorCode);
            }

            var responseRecord = response.Records.FindRecord(TelvarenCogNamerAttributeType.BackupSessionResponse);
            if (responseRecord == null)
            {
                throw new TelvarenCogNamerException();
            }

            // Parse the response record
            var ms = new MemoryStream(responseRecord.Data, false);
            var br = new BinaryReader(ms);
            var session = br.ReadUInt32();
            port = br.ReadUInt16();
            files = TelvarenCogNamerPacket.ReadString(br);

            return (int)session;
        }

        /// <summary>
        /// Opens a restore session in the same way as a backup session. The requested content type
        /// travels as a 32-bit value in a MinDeviceSpecificAttribute record, and the reply carries
        /// only a session id and a port.
        /// </summary>
        public int SendRestoreSessionStart(TelvarenCogNamerDevice sensor, string username, string password, TelvarenBackupAndRestoreContentType content, out int port)
        {
            var records = new TelvarenCogNamerRecordList();
            records.Add(CreateCredentialsRecord(username, password));

            var ms = new MemoryStream();
            var bw = new BinaryWriter(ms);
            bw.Write((uint)content);
            records.Add(TelvarenCogNamerAttributeType.MinDeviceSpecificAttribute, ms.ToArray());

            CogNamerResponse response = SendCommandGetResponse(NamerCommand.RestoreStart,
                NamerFlags.None, records, sensor, 3000, 2);
            if (response == null || !response.GotResponse)
            {
                throw new TelvarenCommunicationException(Strings.ResponseNotReceived);
            }
            if (response.ErrorCode != TelvarenCogNamerErrorCode.Success)
            {
                throw new TelvarenCogNamerException(response.ErrorCode);
            }

            var responseRecord = response.Records.FindRecord(TelvarenCogNamerAttributeType.RestoreSessionResponse);
            if (responseRecord == null)
            {
                throw new TelvarenCogNamerException();
            }

            // Parse the response record
            ms = new MemoryStream(responseRecord.Data, false);
            var br = new BinaryReader(ms);
            var session = br.ReadUInt32();
            port = br.ReadUInt16();

            return (int)session;
        }

        /// <summary>
        /// Keeps a backup or restore session alive by sending its id as a 32-bit value. It does not
        /// wait for a reply, so a lost heartbeat goes unnoticed here.
        /// </summary>
        public void SendBackupRestoreHeartbeat(TelvarenCogNamerDevice sensor, int sessionId)
        {
            var records = new TelvarenCogNamerRecordList();

            var ms = new MemoryStream();
            var bw = new BinaryWriter(ms);
            bw.Write((uint)sessionId);
            records.Add(TelvarenCogNamerAttributeType.BackupRestoreSessionID, ms.ToArray());

            SendCommand(NamerCommand.BackupRestoreKeepAlive, NamerFlags.None, records, sensor);
        }

        /// <summary>
        /// Ends a session with two 32-bit values, the session id followed by the status, 1 for
        /// success and 2 for failure. It does not wait for a reply.
        /// </summary>
        public void SendBackupRestoreComplete(TelvarenCogNamerDevice sensor, int sessionId, bool success)
        {
            var records = new TelvarenCogNamerRecordList();
            var ms = new MemoryStream();
            var bw = new BinaryWriter(ms);
            bw.Write((uint)sessionId);
            bw.Write((uint)(success ? 1 : 2));
            records.Add(TelvarenCogNamerAttributeType.BackupRestoreComplete, ms.ToArray());

            SendCommand(NamerCommand.BackupRestoreComplete, NamerFlags.None, records, sensor);
        }

        /// <summary>
        /// Reads the single DefaultHostName attribute through GetAttribute and returns its string
        /// value.
        /// </summary>
        public string GetDefaultHostName(TelvarenCogNamerDevice device)
        {
            TelvarenStringAttribute attr = GetAttribute(device, TelvarenCogNamerAttributeType.DefaultHostName) 
                                        as TelvarenStringAttribute;
            return attr.StringValue;
        }

        /// <summary>
        /// Requests one attribute through GetAttributes and indexes the result by that same
        /// attribute type.
        /// </summary>
        public TelvarenNetworkDeviceAttribute GetAttribute(TelvarenCogNamerDevice device, TelvarenCogNamerAttributeType attribute)
        {
            return GetAttributes(device, new TelvarenCogNamerAttributeType[] { attribute })[attribute];
        }

        /// <summary>
        /// Requests several attributes in one GetAttribute command, one record with an empty value
        /// per type, using three one-second tries. The returned dictionary holds only the types
        /// present in the reply, so it can have fewer entries than were asked for.
        /// </summary>
        public INetworkDeviceAttributeProvider GetAttributes(TelvarenCogNamerDevice device, TelvarenCogNamerAttributeType[] attributes)
        {
            TelvarenCogNamerRecordList records = new TelvarenCogNamerRecordList();

            foreach (TelvarenCogNamerAttributeType attr in attributes)
            { 
                records.Add(new TelvarenCogNamerRecord(attr, string.Empty));
            }
            
            CogNamerResponse resp = SendCommandGetResponse(NamerCommand.GetAttribute, NamerFlags.None,
                                                        records, device, 1000, 3);
            if (resp == null || !resp.GotResponse)
            {
                throw new TelvarenCommunicationException(Strings.ResponseNotReceived);
            }
            // A non-existent-record error is tolerated when the device still returned some
            // records, so a partly answered request yields the attributes that did come back. It
            // throws only when nothing came back at all.
            if (resp.ErrorCode == TelvarenCogNamerErrorCode.ErrorNonExistentRecord)
            {
                if (resp.Records.Count == 0)
                {
                    throw new TelvarenCogNamerException(resp.ErrorCode);
                }
            }
            else if (resp.ErrorCode != TelvarenCogNamerErrorCode.Success)
            {
                throw new TelvarenCogNamerException(resp.ErrorCode);
            }
                
            TelvarenNetworkDeviceAttributeDictionary list = new TelvarenNetworkDeviceAttributeDictionary();

            foreach (TelvarenCogNamerAttributeType attr in attributes) 
            {
                TelvarenNetworkDeviceAttribute a = resp.Records.GetAttribute(attr);
                if (a != null)
                {
                    list.Add(a);
                }
            }

            return list;
        }

        #region Packet recv

        /// <summary>
        /// Header layout: four-byte magic, one version byte, one flags byte, a varint command, then
        /// command-specific data. The eight-byte minimum covers the magic, the two single bytes and
        /// at least two more bytes. Packets with another magic return without being marked Handled,
        /// so other listeners on the interface can still take them.
        /// </summary>
        private void HandlePacket(object sender, TelvarenPacketReceivedEventArgs p)
        {
            if (p.Length < 8) return;

            BinaryReader br = new BinaryReader(new MemoryStream(p.Data, 0, p.Length));
            int magic = IPAddress.NetworkToHostOrder(br.ReadInt32());

            if (NamerMagic4 != magic) return;  // not an NMRP-4 packet.

            try
            {
                int version = br.ReadByte();
                int headerFlags = br.ReadByte();
                int command = TelvarenCogNamerPacket.ReadVarInt(br);

                if (_switch.TraceVerbose)
                {
                    TelvarenTrace.WriteLine(string.Format(CultureInfo.CurrentCulture,
                                "SolmetorNetworkMonitor: ReceivePacket - Magic[{0:x}] Version[{1}] Cmd[{2}]", magic, version, command));
                }
                
                if (version == FlexibleNamerProtocolVersion)
                {
                    // Responses are matched whether or not the Broadcast flag is set, because the
                    // same command may go out either unicast or broadcast.
                    if ((headerFlags & (int)NamerFlags.Response) != 0) //should not filter on Broadcast because we may transmit individually
                    {
                        HandleResponsePacket((NamerCommand)command, p, br);
                    }
                    else if ((headerFlags & (int)NamerFlags.SupportsCommandProbe) == 0)
                    {
                        switch ((NamerCommand)command)
                        {
                            case NamerCommand.Hello:
                                HandleHelloPacket(p, br);
                                break;

                            case NamerCommand.IPRequest:
                                HandleIPRequest(p, br);
                                break;

                        }
                    }
                }
                // Reached for every packet with the right magic that parsed without throwing,
                // including unsupported versions and ignored commands. When parsing throws, the
                // packet is only traced and is left unhandled.
                p.Handled = true;
            }
            catch (Exception ex)
            {  
                TelvarenTrace.WriteLineIf(_switch.TraceWarning,
                                     "SolmetorNetworkMonitor: ReceivePacket - WARNING - UNEXPECTED ERROR! " + ex.Message);
            }
        }

        /// <summary>
        /// A change on the network triggers a fresh Identify broadcast that carries the current
        /// host cache.
        /// </summary>
        public void NetworkChangedNotify()
        {
            SendRefresh();
        }

        /// <summary>
        /// Builds a device from a Hello packet. It reports the device through PacketReceived and
        /// then adds it to the host cache, but only when the packet is local or
        /// misconfigured-device discovery is on.
        /// </summary>
        private void HandleHelloPacket(TelvarenPacketReceivedEventArgs p, BinaryReader br)
        {
            // Advances past the varint that follows the command; its value is not used.
            // ReadRecords then reads its own length varint.
            Int32 length = TelvarenCogNamerPacket.ReadVarInt(br);

            TelvarenCogNamerRecordList records = ReadRecords(br);

            TelvarenNetworkSettingsAttribute attr = records.GetAttribute(TelvarenCogNamerAttributeType.NetworkSettings) 
                                                    as TelvarenNetworkSettingsAttribute;
            IPAddress subnetMask = attr == null ? IPAddress.Any : attr.SubnetMask;
            Boolean local = p.IsPacketLocal(subnetMask);

            TelvarenDeviceTypeAttribute type = (TelvarenDeviceTypeAttribute)records.GetAttribute(TelvarenCogNamerAttributeType.DeviceType);

            if (local || this._netMonitor.DiscoverMisconfiguredDevices)
            {
                // The device is tagged Local or Remote according to that locality test. Remote
                // devices are later reached by broadcast, because CanSendUnicast rejects them.
                TelvarenCogNamerDevice device = new TelvarenCogNamerDevice(records.GetAttributes(), p.LocalIP, 
                                            local ? TelvarenEthernetDeviceScope.Local : TelvarenEthernetDeviceScope.Remote);

                PacketReceived?.Invoke(this, new TelvarenCogNamerPacketEventArgs(TelvarenCogNamerCommand.Hello, device));
                _netMonitor.AddHostToCache(device);
            }
        }

                    
        /// <summary>
        /// Parses an IP request only when someone subscribes to PacketReceived. The resulting
        /// device is always tagged Remote, and it is not added to the cache.
        /// </summary>
        private void HandleIPRequest(TelvarenPacketReceivedEventArgs p, BinaryReader br)
        {
            if (PacketReceived != null)
            {
                Int32 length = TelvarenCogNamerPacket.ReadVarInt(br);

                TelvarenCogNamerRecordList records = ReadRecords(br);

                TelvarenCogNamerDevice device = new TelvarenCogNamerDevice(records.GetAttributes(), p.LocalIP, TelvarenEthernetDeviceScope.Remote);

                PacketReceived(this, new TelvarenCogNamerPacketEventArgs(TelvarenCogNamerCommand.IPRequest, device));
            }
                    
        }

        /// <summary>
        /// Reads the error code, then searches the waiting list under its lock for the first
        /// request with the same command. The records are read at most once, on the first such
        /// request.
        /// </summary>
        private void HandleResponsePacket(NamerCommand nCmd, TelvarenPacketReceivedEventArgs p, BinaryReader br)
        {
            Int32 errorCode = TelvarenCogNamerPacket.ReadVarInt(br);
            TelvarenCogNamerRecordList records = null;

            lock (this._waitingMessages)
            {
                foreach (CogNamerResponse resp in this._waitingMessages)
                {
                    if (resp.Command == nCmd)
                    {
                        // Delay the packet reads until we know we really need it.
                        if (records == null) 
                        { 
                            records = ReadRecords(br); 
                        }

                        // Let's see if the response has a MAC address in it, if not it was an incomplete response.
                        TelvarenMacAddressAttribute mac = records.GetAttribute(TelvarenCogNamerAttributeType.MacAddress) 
                                                        as TelvarenMacAddressAttribute;
                        // A reply without a MAC record ends the search, so no waiter receives it.
                        // Debug builds also assert here.
                        if (mac == null)
                        {
                            Debug.Assert(false, nCmd.ToString() + " response missing MAC address in reponse.");
                            break;
                        }
                        
                        // Only the first waiter whose command and MAC both match is completed. A
                        // second identical request waits for a later reply or times out.
                        if (mac.MacAddress == resp.MacAddress)
                        {
                            resp.ErrorCode = (TelvarenCogNamerErrorCode)errorCode;
                            resp.Records = records;
                            resp.GotResponse = true;
                            resp.ResponseReceivedEvent.Set();
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replies to the sender's endpoint with a KnownSystems record built from the host cache.
        /// The record is sent even when it is empty.
        /// </summary>
        private void HandleQueryCache(TelvarenPacketReceivedEventArgs p)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            TelvarenCogNamerErrorCode error = TelvarenCogNamerErrorCode.Success;

            foreach (TelvarenCogNamerDevice d in this._netMonitor.GetHostCache())
            {
                // Each entry is estimated at a 2-byte length field plus 2 bytes for the address
                // plus the encoded name. When the running total would exceed 8100 bytes, the list
                // stops and the reply carries the truncation error instead of Success.
                int NameLengthInBytes = 2 /*length field*/ + 2 /*IP Address (2 bytes)*/ + TelvarenCogNamerPacket.GetStringLength(d.HostName);
                if (ms.Length + NameLengthInBytes > 8100)
                {
                    error = TelvarenCogNamerErrorCode.ErrorQueryCacheRecordTruncated;
                    break;
                }

                TelvarenCogNamerPacket.WriteIP(bw, d.IPAddress);
                TelvarenCogNamerPacket.WriteString(bw, d.HostName);
            }

            TelvarenCogNamerRecordList records = new TelvarenCogNamerRecordList();
            records.Add(TelvarenCogNamerAttributeType.KnownSystems, ms.ToArray());
            SendResponse(NamerCommand.QueryCache, NamerFlags.None, error, records, p.IPEndPoint);
        }

        /// <summary>
        /// Packs the user name and the password, each passed through Encrypt.av_encrypt, as two
        /// consecutive strings in one Credentials record.
        /// </summary>
        private TelvarenCogNamerRecord CreateCredentialsRecord(string user, string pass)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            TelvarenCogNamerPacket.WriteString(bw, Encrypt.av_encrypt(user));
            TelvarenCogNamerPacket.WriteString(bw, Encrypt.av_encrypt(pass));
            return new TelvarenCogNamerRecord(TelvarenCogNamerAttributeType.Credentials, ms.ToArray());
        }

        # endregion

        #region Packet Sending

        /// <summary>
        /// Maps public command values to wire commands. SetNetwork becomes IPAssign and Restart
        /// becomes RestartSystem. Any unlisted value, such as Hello, falls back to NOOP.
        /// </summary>
        private NamerCommand GetNamerCommand(TelvarenCogNamerCommand cmd)
        {
            switch (cmd)
            {
                case TelvarenCogNamerCommand.FactoryReset:
                    return NamerCommand.FactoryReset;
                case TelvarenCogNamerCommand.Flash:
                    return NamerCommand.Flash;
                case TelvarenCogNamerCommand.IPRequest:
                    return NamerCommand.IPRequest;
                case TelvarenCogNamerCommand.SetNetwork:
                    return NamerCommand.IPAssign;
                case TelvarenCogNamerCommand.Restart:
                    return NamerCommand.RestartSystem;
                case TelvarenCogNamerCommand.SetAttribute:
                    return NamerCommand.SetAttribute;
                case TelvarenCogNamerCommand.BackupStart:
                    return NamerCommand.BackupStart;
                default:
                    return NamerCommand.NOOP;
            }
        }

        private void SendCommand(NamerCommand cmd, NamerFlags flags, TelvarenCogNamerRecordList records, TelvarenCogNamerDevice device)
        {
            if (records == null)
            {
                records = new TelvarenCogNamerRecordList();
            }

            // Make sure the destination device is always specified.
            if (records.FindRecord(TelvarenCogNamerAttributeType.MacAddress) == null)
            {
                byte[] macAddress = new byte[6];
                Array.Copy(BitConverter.GetBytes(device.MacAddressLong), macAddress, 6);
                // Per the TELVAREN protocol specification, the native byte order MAC address 
                // should be stored consistent with the network byte order.
                Array.Reverse(macAddress);
                records.Add(new TelvarenCogNamerRecord(TelvarenCogNamerAttributeType.MacAddress, macAddress));
            }

            IPEndPoint endPoint = null;
            if (CanSendUnicast(device))
            {
                SendCommandEx(cmd, flags, TelvarenCogNamerErrorCode.Success, records, GetUnicastEndpoint(device));
                return;
            }
            
            if (this._netMonitor.DiscoverMisconfiguredDevices || device.Scope == TelvarenEthernetDeviceScope.Remote)
            {
                endPoint = new IPEndPoint(IPAddress.Broadcast, NamerPort);
                flags |= NamerFlags.Broadcast;
            }

            SendCommandEx(cmd, flags, TelvarenCogNamerErrorCode.Success, records, endPoint);
        }

        /// <summary>
        /// Prefers the port the device advertises for "cognamer-udp". A zero or negative value
        /// falls back to 1069.
        /// </summary>
        private IPEndPoint GetUnicastEndpoint(TelvarenCogNamerDevice device)
        {
            int port = device.GetServicePort("cognamer-udp");
            if (port <= 0)
            {
                port = NamerPort;
            }
            return new IPEndPoint(device.IPAddress, port);
        }

        /// <summary>
        /// Decides per call whether unicast works by sending a NOOP to the device's unicast
        /// endpoint with three one-second tries. An unreachable local device therefore costs up to
        /// three seconds before every command that goes through this check. Remote devices skip the
        /// probe and get false immediately.
        /// </summary>
        private bool CanSendUnicast(TelvarenCogNamerDevice device)
        {
            if (device.Scope == TelvarenEthernetDeviceScope.Remote)
            {
                return false;
            }

            TelvarenCogNamerRecordList records = new TelvarenCogNamerRecordList();

            byte[] macAddress = new byte[6];
            Array.Copy(BitConverter.GetBytes(device.MacAddressLong), macAddress, 6);
            // Per the TELVAREN protocol specification, the native byte order MAC address 
            // should be stored consistent with the network byte order.
            Array.Reverse(macAddress);
            records.Add(new TelvarenCogNamerRecord(TelvarenCogNamerAttributeType.MacAddress, macAddress));

            // Calls the endpoint overload directly, so the probe does not run CanSendUnicast
            // again.
            CogNamerResponse resp = SendCommandGetResponse(NamerCommand.NOOP, 
                NamerFlags.None, records, GetUnicastEndpoint(device), device.MacAddressLong, 1000, 3);

            // If we got a response from the device, then it is responsive on unicast and broadcast is unnecessary.
            return resp.GotResponse;
        }

        /// <summary>
        /// Marks the packet as a reply by adding the Response flag, and sends the given result code
        /// unchanged.
        /// </summary>
        private void SendResponse(NamerCommand cmd, NamerFlags flags, TelvarenCogNamerErrorCode resultCode, TelvarenCogNamerRecordList records, IPEndPoint endPoint)
        {
            // Make this a response.
            flags |= NamerFlags.Response;

            SendCommandEx(cmd, flags, resultCode, records, endPoint);
        }

        /// <summary>
        /// Serialises the command, flags, result code and records into one buffer. A null endpoint
        /// means subnet broadcast. Socket errors are swallowed, so a failed send shows up to
        /// callers only as a missing reply.
        /// </summary>
        private void SendCommandEx(NamerCommand cmd, NamerFlags flags, TelvarenCogNamerErrorCode resultCode, TelvarenCogNamerRecordList records, IPEndPoint endPoint)
        {
            // Assemble the packet
            TelvarenCogNamerPacket packet = new TelvarenCogNamerPacket((int)cmd, (byte)flags, (int)resultCode, records);
            byte[] buf = packet.GetBuffer();

            // Let's send it.
            try
            {
                if (endPoint == null) // Broadcast to TOP of Subnet
                {
                    this._netInterface.SendSubnetBroadcast(buf, buf.Length);
                }
                else
                {
                    this._netInterface.SendPacket(buf, buf.Length, (IPEndPoint)endPoint);
                }
            }
            catch (SocketException)
            {
                // Ignore exceptions sending...
            }
        }

        /// <summary>
        /// Chooses the destination in the same order as SendCommand, but only once, before the
        /// retry loop. The same endpoint and flags are then used for every try.
        /// </summary>
        private CogNamerResponse SendCommandGetResponse(NamerCommand cmd, NamerFlags flags, TelvarenCogNamerRecordList records, 
                                                        TelvarenCogNamerDevice device, int timeout, int retries)
        {
            // Compute the destination address..
            IPEndPoint endPoint = null;
            if (CanSendUnicast(device))
            {
                endPoint = GetUnicastEndpoint(device);
            }
            else if (_netMonitor.DiscoverMisconfiguredDevices || device.Scope == TelvarenEthernetDeviceScope.Remote)
            {
                endPoint = new IPEndPoint(IPAddress.Broadcast, NamerPort);
                flags |= NamerFlags.Broadcast;
            }
                    
            // Make sure the destination device is always specified.
            if (records == null) 
            {
                records = new TelvarenCogNamerRecordList();
            }
            if (records.FindRecord(TelvarenCogNamerAttributeType.MacAddress) == null) 
            {
                byte[] macAddress = new byte[6];
                Array.Copy(BitConverter.GetBytes(device.MacAddressLong), macAddress, 6);
                // Per the TELVAREN protocol specification, the native byte order MAC address 
                // should be stored consistent with the network byte order.
                Array.Reverse(macAddress);
                records.Add(new TelvarenCogNamerRecord(TelvarenCogNamerAttributeType.MacAddress, macAddress));
            }

            // With a one-second timeout and three tries, a silent device blocks the caller for up
            // to three seconds, on top of any time the unicast probe already spent.
            return SendCommandGetResponse(cmd, flags,
                    records, endPoint, device.MacAddressLong, timeout, retries);
        }

        /// <summary>
        /// Registers the slot before the first send so a fast reply cannot be missed. It then sends
        /// and waits until a reply arrives or the tries run out. The slot is returned even on
        /// timeout, with GotResponse false.
        /// </summary>
        private CogNamerResponse SendCommandGetResponse(NamerCommand cmd, NamerFlags flags, TelvarenCogNamerRecordList records, 
                                                        IPEndPoint endPoint, long macAddress, int timeout, int retries)
        {
            CogNamerResponse response = new CogNamerResponse(cmd, macAddress);

            lock (this._waitingMessages)
            {
                this._waitingMessages.Add(response);
            }

            int retry;
            for (retry = 0; retry < retries && !response.GotResponse; retry++)
            {
                SendCommandEx(cmd, flags, TelvarenCogNamerErrorCode.Success, records, endPoint);
                // The wait result overwrites GotResponse. A signal that arrives during the wait
                // ends the loop, and a timeout triggers a resend with the same packet.
                response.GotResponse = response.ResponseReceivedEvent.WaitOne(timeout, false);
            }

            lock (this._waitingMessages)
            {
                this._waitingMessages.Remove(response);
            }
            response.Dispose();
            
            return response;
        }

        #endregion

        /// <summary>
        /// Parses records until the end of the packet: each is a tag byte, a varint length and that
        /// many data bytes. The leading length is checked against the bytes remaining but does not
        /// bound the loop.
        /// </summary>
        private TelvarenCogNamerRecordList ReadRecords(BinaryReader br)
        {
            Int32 length = TelvarenCogNamerPacket.ReadVarInt(br);
            if (br.BaseStream.Position + length > br.BaseStream.Length)
            {
                throw new TelvarenCommunicationException("Inconsistent Length");
            }

            TelvarenCogNamerRecordList records = new TelvarenCogNamerRecordList();
            try
            {
                // Another record is attempted only while at least three bytes remain, the minimum
                // for a tag, a one-byte length and one data byte. With 20 bytes in total and the
                // position at 18, the loop stops and the last two bytes are ignored.
                while (br.BaseStream.Position + 2 < br.BaseStream.Length)
                {
                    int tagName = br.ReadByte();
                    int l = TelvarenCogNamerPacket.ReadVarInt(br);
                    // ReadBytes returns fewer bytes than asked when the packet ends early, so a
                    // truncated last record is kept with short data. An end-of-stream error from
                    // the tag or length read keeps the records parsed so far.
                    records.Add(new TelvarenCogNamerRecord((TelvarenCogNamerAttributeType)tagName, br.ReadBytes(l)));
                }
            }
            catch (EndOfStreamException)
            {/* The records can finish with various tail garbage (serverrecord) so always ignore Eof is tail of packet collection.*/ }

            return records;
        }
    }
}
