/*
 * Finds one In-Sight sensor on the local network over UDP with the namer protocol, and keeps the
 * host lists that network scans produce. SolmetorCogNamerResolver sends an Identify packet either
 * to a given IP or to the directed broadcast of every local adapter. It then listens until a valid
 * version 4 reply arrives or three seconds pass, resending about once a second. Replies are parsed
 * into a SolmetorHostSensor, and when resolving by name a reply is kept only if it carries an
 * equal host name record. SolmetorHostCollection holds found sensors in insertion order and
 * replaces an entry that matches a newly added one.
 */
using System;
using System.Net;
using System.Data;
using System.Text;
using System.ServiceModel;
using System.Security.Cryptography;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DsResources = Cognex.InSight.Resources.InSight;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.NativeMethods;
using Cognex.Telvaren;
using Cognex.InSight.Internal;
using Cognex.InSight.Net.Internal;
using Cognex.InSight.Net.Attributes;
using TelvarenAttributeCollection = Cognex.InSight.Net.Attributes.SolmetorNetworkDeviceAttributeDictionary;
using System.Collections.Generic;

namespace Cognex.InSight.Net
{
    #region Internal to library API used by: CogNamerRemoteSubnetBrowser, SubnetBrowser
    internal static class SolmetorCogNamerResolver
    {
        private const int RecvPacketSize = 8196;
        private const int RecvBufferSize = 130000;
        private const int NamerMagic4 = 0x43474E4D;
        private const int NamerPort = 1069;
        private const int AltNamerPort = 51069;
        private const int FlexibleNamerProtocolVersion = 4;
        private const int IdentifyCommand = 1;

        private const int ResolveTimeout = 3 * 1000; // three seconds

        // resolve by name
        public static SolmetorHostSensor Resolve(string name)
        {
            // A name lookup is broadcast and filtered by a host name record; the IP overload sends
            // no filter and accepts the first valid reply.
            CogNamerRecord filter = new CogNamerRecord(CogNamerRecordType.HostName, name);
            return Resolve(filter, ResolveTimeout, IPAddress.Broadcast);
        }

        // resolve by IP
        public static SolmetorHostSensor Resolve(IPAddress ip)
        {
            return Resolve(null, ResolveTimeout, ip);
        }

        #region Implementation

        private static SolmetorHostSensor Resolve(CogNamerRecord filter, int timeout, IPAddress dstIp)
        {
            SolmetorHostSensor result = null;
            // The attribute form of the filter is computed once here, before the socket loop, and
            // each reply is compared against it.
            SolmetorNetworkDeviceAttribute filterAttr = (filter == null) ? null : filter.GetAttribute();

            try
            {
                using (System.Net.Sockets.Socket sock = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Dgram, ProtocolType.Udp))
                {
                    sock.ReceiveBufferSize = RecvBufferSize;
                    sock.EnableBroadcast = true;
                    DisableUdpConnReset(sock);
                    // Binding to port 0 lets the system pick a free local port; replies come back
                    // to that port.
                    sock.Bind(new IPEndPoint(IPAddress.Any, 0));

                    // Initialize packet record list
                    CogNamerRecordList records = new CogNamerRecordList(1);
                    if (filter != null)
                    {
                        records.Add(filter);
                    }

                    // Initialize packet
                    CogNamerPacket packet = new CogNamerPacket(2, (byte)0, 0, records);

                    // Send, listen
                    byte[] recvBuffer = new byte[RecvPacketSize];
                    // Loop conditions compare the difference of tick counts with zero, so they
                    // stay correct when Environment.TickCount wraps around.
                    int maxTime = Environment.TickCount + timeout;
                    int resendCount = 0;

                    // We broadcast onto a "closed" port so that Windows does not send an ICMP back to the sensor
                    IPAddress sendIp = dstIp;
                    if (IPAddress.IsLoopback(sendIp))
                        sendIp = new IPAddress(0xFFFFFF7F);

                    // With the 3000 ms timeout, each round waits 1000 ms, giving up to three
                    // sends; only the first send goes to the standard port alone, and each resend
                    // also goes to the alternate port.
                    while ((result == null) && (Environment.TickCount - maxTime) < 0)
                    {
                        SendPacket(sock, packet, sendIp, resendCount > 0);
                        ++resendCount;

                        // If we don't receive a response in time, then retry.
                        // But keep listening and return ok as we receive the responses.
                        int resendTimeout = Environment.TickCount + timeout / 3;
                        int remainingTimeout = resendTimeout - Environment.TickCount;
                        while ((result == null) && (remainingTimeout > 0))
                        {
                            // Poll takes microseconds, so the remaining milliseconds are
                            // multiplied by 1000.
                            if (sock.Poll(remainingTimeout * 1000, System.Net.Sockets.SelectMode.SelectRead))
                            {
                                int len = sock.Receive(recvBuffer);
                                // The original destination, not the loopback substitute, decides
                                // whether the host gets a fixed address; a null result, whether
                                // from a malformed packet or from a filter mismatch, keeps the
                                // inner loop listening.
                                result = CreateHostSensorFromPacket(recvBuffer, len, dstIp);
                                if ((result != null) && (filterAttr != null) && (!ContainsAttribute(result, filterAttr)))
                                {
                                    result = null;
                                }
                            }
                            remainingTimeout = resendTimeout - Environment.TickCount;
                        }
                    }
                }
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                throw new SolmetorNetworkException(ex);
            }

            return result;
        }

        private static void SendPacket(System.Net.Sockets.Socket sock, CogNamerPacket packet, IPAddress dstIp, bool altPort)
        {
            byte[] buffer = packet.GetBuffer();

            // A limited broadcast is replaced by one subnet-directed broadcast per adapter
            // address.
            if (dstIp.Equals(IPAddress.Broadcast))
            {
                // In contrast to Broadcast.Send() this can send to multiple adapters
                Network.IpAddressRow[] tab = Network.GetIpAddressTable();
                for (int i = 0; i < tab.Length; ++i)
                {
                    if ((tab[i].dwAddr != 0) && (tab[i].dwAddr != 0x0100007F))
                    {
                        UInt32 bcastAddr = (tab[i].dwAddr & tab[i].dwMask) | (~tab[i].dwMask);
                        sock.SendTo(buffer, buffer.Length, SocketFlags.None, new IPEndPoint(new IPAddress(BitConverter.GetBytes(bcastAddr)), NamerPort));
                        if (altPort)
                        {
                            sock.SendTo(buffer, buffer.Length, SocketFlags.None, new IPEndPoint(new IPAddress(BitConverter.GetBytes(bcastAddr)), AltNamerPort));
                        }
                    }
                }
            }
            else
            {
                sock.SendTo(buffer, buffer.Length, SocketFlags.None, new IPEndPoint(dstIp, NamerPort));
                if (altPort)
                {
                    sock.SendTo(buffer, buffer.Length, SocketFlags.None, new IPEndPoint(dstIp, AltNamerPort));
                }
            }
        }

        private static SolmetorHostSensor CreateHostSensorFromPacket(byte[] buffer, int len, IPAddress address)
        {
            // Eight bytes are required before parsing starts: four for the magic value, two for
            // the version and flags bytes, and at least one each for the command and error
            // varints.
            if (len < 8)
            {
                return null;
            }

            using (System.IO.MemoryStream memstr = new System.IO.MemoryStream(buffer, 0, len))
            {
                using (System.IO.BinaryReader br = new System.IO.BinaryReader(memstr))
                {
                    // The magic value is read in network byte order, and any other value rejects
                    // the datagram without an exception.
                    int magic = IPAddress.NetworkToHostOrder(br.ReadInt32());

                    if (NamerMagic4 != magic)
                    {
                        return null;
                    }

                    // Any exception while parsing, including the length check in ReadRecords, is
                    // swallowed so that the method returns null and the datagram is ignored.
                    try
                    {
                        // Verify version is 4 and is not a request frame.
                        int version = br.ReadByte();
                        int flags = br.ReadByte();
                        int command = CogNamerPacket.ReadVarInt(br);

                        // A reply is accepted only when the version is 4, the command is Identify,
                        // and both flag bits 0x80 and 0x20 are clear.
                        if ((version == FlexibleNamerProtocolVersion) && ((flags & 0x80) == 0) && ((flags & 0x20) == 0) && (IdentifyCommand == command))
                        {
                            int err = CogNamerPacket.ReadVarInt(br);
                            CogNamerRecordList records = ReadRecords(br, len);

                            // A broadcast lookup builds the host without a fixed remote address; a
                            // direct lookup records the address that was queried.
                            SolmetorHostSensor host
                                = address.Equals(IPAddress.Broadcast)
                                    ? new SolmetorHostSensor(records.GetAttributes(),
                                        IPAddress.Any, SolmetorNetworkMonitorScope.Version4 | SolmetorNetworkMonitorScope.InSubnet)
                                    : new SolmetorHostSensor(records.GetAttributes(),
                                        IPAddress.Any, address, SolmetorNetworkMonitorScope.Version4 | SolmetorNetworkMonitorScope.InSubnet);

                            return host;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            return null;
        }

        private static CogNamerRecordList ReadRecords(System.IO.BinaryReader br, int len)
        {
            int recLen = CogNamerPacket.ReadVarInt(br);

            // The declared record length is used only for this bounds check; the loop below reads
            // up to the datagram length.
            if (br.BaseStream.Position + recLen > len)
            {
                throw new SolmetorNetworkException("Inconsistent Length");
            }

            CogNamerRecordList result = new CogNamerRecordList();

            try
            {
                // Each record needs a type byte, a varint length and a payload, so reading
                // continues only while at least three bytes remain; a truncated record ends the
                // list quietly with the records read so far.
                while (br.BaseStream.Position + 2 < len)
                {
                    int recType = br.ReadByte();
                    int lenType = CogNamerPacket.ReadVarInt(br);

                    result.Add(new CogNamerRecord((CogNamerRecordType)recType, br.ReadBytes(lenType)));
                }
            }
            catch (System.IO.EndOfStreamException)
            {
            }

            return result;
        }

        private static bool ContainsAttribute(SolmetorHostSensor host, SolmetorNetworkDeviceAttribute filterAttr)
        {
            bool result = false;
            // A host lacking the attribute name fails the check; otherwise the attribute under
            // that name must be equal to the filter.
            if ((host != null) && host.Attributes.Contains(filterAttr.AttributeName))
            {
                SolmetorNetworkDeviceAttribute attr = host.Attributes[filterAttr.AttributeName];
                if (attr.Equals(filterAttr))
                {
                    result = true;
                }
            }
            return result;
        }

        //fix for .Net receiving port unreachable resulting in SocketExceptions
        private static void DisableUdpConnReset(Socket socket)
        {
            // The input is one zero byte from Convert.ToByte(false), and an empty output array is
            // passed.
            byte[] inValue = new byte[] { Convert.ToByte(false) };
            byte[] outValue = new byte[0]; //net 3.5 mono seems buggy, can't pass null ptr for outval

            try
            {
                socket.IOControl(unchecked((int)0x9800000C), inValue, outValue);
            }
            catch (SocketException)
            {
                // This will fail on Mono, but is not needed for Mono as it appears to not produce SocketException
            }
        }
        #endregion
    }
    #endregion

    #region SolmetorHostCollection - A collection of SolmetorHost objects.
    /// <summary>
    /// The SolmetorHostCollection contains a list of the devices, 
    /// which were found during the last network scan.
    /// The SolmetorHostCollection can only be accessed once 
    /// a network scan has completed.
    /// </summary>
    [Serializable]
    [Guid("C09BDAAF-DAC2-44d6-B6E3-86D6D265DE7B")]
    public sealed class SolmetorHostCollection : IEnumerable
    {
        private readonly ArrayList mHosts;

        internal SolmetorHostCollection()
        {
            mHosts = new ArrayList();
        }

        internal SolmetorHostCollection(SolmetorHostCollection original)
        {
            // ArrayList.Clone is shallow, so the copy shares the sensor objects but has its own
            // list.
            mHosts = (ArrayList)original.mHosts.Clone();
        }

        /// <summary>The number of hosts in the collection.</summary>
        public int Count
        {
            get
            {
                return mHosts.Count;
            }
        }

        /// <summary>Returns the Host of the collection at a given index.</summary>
        public SolmetorHostSensor this[int index]
        {
            get
            {
                return (SolmetorHostSensor)mHosts[index];
            }
        }

        /// <summary>
        /// Returns the specified vision sensor from the collection.
        /// </summary>
        public SolmetorHostSensor this[string name]
        {
            get
            {
                // A linear search returning the first host whose name equals the argument exactly,
                // case-sensitive; null if none matches.
                for (int i = 0; i < mHosts.Count; ++i)
                {
                    SolmetorHostSensor host = (SolmetorHostSensor)mHosts[i];
                    if (host != null && host.Name.Equals(name))
                        return host;
                }
                return null;
            }
        }

        /// <summary>
        /// Requests a collection of sensors that were found during a scan.
        /// </summary>
        /// <seealso cref="SolmetorHostSensor"/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public SolmetorHostSensor[] Items
        {
            get
            {
                // Copies into a new array, so changing the returned array does not change the
                // collection.
                SolmetorHostSensor[] hosts = new SolmetorHostSensor[Count];
                ((ICollection)mHosts).CopyTo(hosts, 0);
                return hosts;
            }
        }


        /// <summary>Method required by the class's interface IEnumerable.</summary>
        /// <return>The enumerator for the array list.</return>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public IEnumerator GetEnumerator()
        {
            return ((IEnumerable)mHosts).GetEnumerator();
        }

        internal void Add(SolmetorHostSensor host)
        {
            // Hosts without a name are dropped silently, which keeps the name indexer from meeting
            // a null name.
            if (null == host || null == host.Name || 0 == host.Name.Length)
                return;

            for (int i = 0; i < mHosts.Count; ++i)
            {
                SolmetorHostSensor h = (SolmetorHostSensor)mHosts[i];
                // A matching older entry is removed and the new host is appended, so a
                // rediscovered sensor moves to the end of the list.
                if (h.Matches(host))
                {
                    mHosts.RemoveAt(i);
                    break;
                }
            }

            mHosts.Add(host);
        }

        internal void Remove(SolmetorHostSensor host)
        {
            // ArrayList.Remove removes only the first equal element and does nothing if the host
            // is absent.
            mHosts.Remove(host);
        }

        internal void Clear()
        {
            mHosts.Clear();
        }

        internal SolmetorHostSensor GetHost(long mac)
        {
            for (int i = 0; i < mHosts.Count; ++i)
            {
                SolmetorHostSensor h = (SolmetorHostSensor)mHosts[i];
                // Returns the first host with this MAC value, or null if none has it.
                if ((h.MacAddressLong).Equals(mac))
                    return h;
            }

            return null;
        }
    }

    #endregion
}
