namespace Cognex.Telvaren.Net.Implementation
{
    using System;
    using System.Text;
    using System.Diagnostics;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading;
    using System.IO;
	using Cognex.Telvaren.Diagnostics;

    /// <summary>
    /// Provides a simple wrapper for a low-level ping. No support for DNS resolution. Use of this class
    /// requires the caller to have a fair degree of system access/permission.
    /// </summary>
    public abstract class TelvarenPing
    {
        /// <summary>
        /// The basic ICMP ping packet
        /// </summary>
        private static byte[] sPingPacket;

        private static readonly object sPingPacketLock = new object();

        /// <summary>
        /// Pings a given IP address
        /// </summary>
        /// <param name="address">the IP address to ping</param>
        /// <param name="timeToWait">timeout, in ms, to wait for a response</param>
        /// <returns>a bool where TRUE means the ping response was received before the specified timeout</returns>
        public static bool PingSystem(IPAddress address, int timeToWait)
        {
            // The measured time is thrown away; only the responded flag is returned.
            TimeSpan timeSpan = TimeSpan.Zero;
            return PingSystem(address, timeToWait, out timeSpan);
        }

        /// <summary>
        /// Pings a given IP address
        /// </summary>
        /// <param name="address">the IP address to ping</param>
        /// <param name="timeToWait">timeout, in ms, to wait for a response</param>
        /// <param name="pingTime">the roundtrip time from send to respond --> <code>TimeSpan.MaxValue</code> if the system did not respond</param>
        /// <returns>a bool where TRUE means the ping response was received before the specified timeout</returns>
        public static bool PingSystem(IPAddress address, int timeToWait, out TimeSpan pingTime)
        {
            bool systemResponded = false;
            // Stays MaxValue unless a reply from the target arrives, including when the socket
            // cannot be created.
            pingTime = TimeSpan.MaxValue;

            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();

            try
            {
                // Raw ICMP sockets usually need administrator rights; a refusal throws
                // SocketException, which the outer catch turns into false.
                Socket pingSocket = new Socket(AddressFamily.InterNetwork, SocketType.Raw, ProtocolType.Icmp);
                pingSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, timeToWait);

                try
                {
                    IPEndPoint remoteEp = new IPEndPoint(address, 0);
                    // The packet is built once and then reused by every call; if building fails,
                    // the next call tries again because the field is still set.
                    lock (sPingPacketLock)
                    if (sPingPacket == null && !ConstructPingPacket()) 
                    {
                        // trace statement is in ConstructPingPacket()
                        // since it is printed only once per class load
                        return false;
                    }

                    pingSocket.SendTo(sPingPacket, sPingPacket.Length, SocketFlags.None, remoteEp);
                    long startTime = Environment.TickCount;
                    byte[] receivedData = new byte[256];
                    int receivedDataLength = 0;

                    EndPoint castingEp = new IPEndPoint(IPAddress.Any, 0);

                    while (true)
                    {
                        // The socket is polled rather than blocked on, so the timeout below is
                        // checked at least every 100 ms.
                        if (pingSocket.Available > 0)
                        {
                            // Any ICMP traffic reaching this host can be read here; only a packet
                            // whose source is the target counts as a reply.
                            receivedDataLength = pingSocket.ReceiveFrom(
                                receivedData,
                                Math.Min(pingSocket.Available, 256),
                                SocketFlags.Partial,
                                ref castingEp);
                        }

                        // if a packet from the remote host is ready
                        // then break, otherwise wait up to timeout milliseconds
                        IPEndPoint fromEp = castingEp as IPEndPoint;
                        if (receivedDataLength > 0 && fromEp != null && fromEp.Address.Equals(address))
                        {
                            systemResponded = true;
                            break;
                        }

                        // TickCount is in milliseconds, so the wait can run up to one sleep
                        // interval past timeToWait.
                        if ((Environment.TickCount - startTime) > timeToWait)
                            break;
                        
                        Thread.Sleep(100);
                    }
                }
                finally
                {
                    // Runs even on the early return, so the socket is always closed once it has
                    // been created.
                    pingSocket.Shutdown(SocketShutdown.Both);
                    pingSocket.Close();
                }
            }
            catch (SocketException)
            {
                systemResponded = false;
            }

            stopWatch.Stop();

            if (systemResponded)
                pingTime = stopWatch.Elapsed;

            return systemResponded;
        }

        /// <summary>
        /// Calculates the checksum for the given ping packet
        /// </summary>
        /// <param name="buffer">the packet to checksum</param>
        /// <param name="size">size of the packet</param>
        /// <returns>the checksum</returns>
        private static ushort checksum(ushort[] buffer, int size)
        {
            int nCheckSum = 0;
            int i = 0;

            while (size > 0)
            {
                // Sums 16-bit words into an int; this 40-byte packet has 20 words, so overflow
                // cannot occur.
                nCheckSum += Convert.ToInt32(buffer[i]);
                ++i;
                --size;
            }

            // Folds carries above bit 16 back into the low word twice, as the ones'-complement
            // Internet checksum requires.
            nCheckSum = (nCheckSum >> 16) + (nCheckSum & 0xFFFF);
            nCheckSum += (nCheckSum >> 16);
            return (ushort)(~nCheckSum);
        }

        /// <summary>
        /// Creates and calculates the checksum for an ICPM ping packet
        /// </summary>
        /// <returns>a Boolean</returns>
        /// <remarks>
        /// <para>bool: true if the packet could be created; false on error</para>
        /// <para>The message component of the packet is 32 bytes of meaningless data</para>        
        /// </remarks>
        private static bool ConstructPingPacket()
        {
            // Message Types:
            //  0 = Echo Reply
            //  3 = Destination Unreachable
            //  4 = Source Quench
            //  5 = Redirect Message
            //  8 = Echo Request
            //  11 = Time Exceeded
            //  12 = Parameter Problem
            //  13 = Timestamp Request
            //  14 = Timestamp Reply
            //  15 = Information Request
            //  16 = Information Reply

            byte byMessageType = 8;
            // Echo Request (type 8) with code 0, so the target should answer with an Echo Reply.
            byte byCode = 0;
            ushort sIdentifier = 45;
            ushort sSequenceNumber = 0;

            byte[] message = new byte[32];
            for (int i = 0; i < 32; ++i)
                message[i] = 35;

            // The header is 8 bytes (type, code, checksum, identifier, sequence) followed by a
            // 32-byte payload, giving 40 bytes.
            int iPacketSize = sizeof(byte) + sizeof(byte) + sizeof(ushort) + sizeof(ushort)
                            + sizeof(byte) * 32;

            sPingPacket = new byte[iPacketSize];

            int iPosition = 0;
            using (MemoryStream s = new MemoryStream(sPingPacket, true))
            {

                s.WriteByte(byMessageType);
                s.WriteByte(byCode);
                // The checksum field is written as zero because the checksum is computed over the
                // packet with this field empty.
                s.Write(new byte[2], 0, 2);

                // BitConverter uses host byte order, so these fields are not in network order; the
                // target echoes them back unchanged.
                byte[] temp = BitConverter.GetBytes(sIdentifier);
                s.Write(temp, 0, temp.Length);

                temp = BitConverter.GetBytes(sSequenceNumber);
                s.Write(temp, 0, temp.Length);

                iPosition = (int)s.Position;
            }

            Array.Copy(message, 0, sPingPacket, iPosition, 32);

            // The size is even, so the ceiling never adds a word; an odd size would make ToUInt16
            // read past the end of the array.
            int ciNumberOfShorts = Convert.ToInt32(Math.Ceiling((Convert.ToDouble(iPacketSize) / sizeof(short))));

            ushort[] packetShorts = new ushort[ciNumberOfShorts];

            int shortsIndex = 0;
            for (int i = 0; i < ciNumberOfShorts; ++i)
            {
                // Words are read in the same host order used to store the checksum, so the
                // checksum stays valid on the wire.
                packetShorts[i] = BitConverter.ToUInt16(sPingPacket, shortsIndex);
                shortsIndex += sizeof(short);
            }

            ushort checksumValue = checksum(packetShorts, ciNumberOfShorts);
            byte[] checksumBytes = new byte[sizeof(ushort)];
            checksumBytes = BitConverter.GetBytes(checksumValue);
            sPingPacket[2] = checksumBytes[0];
            sPingPacket[3] = checksumBytes[1];

            iPosition += 32;
            // Guards against the header writes and the payload size no longer adding up to
            // iPacketSize.
            if (iPosition != iPacketSize)
            {
                TelvarenTrace.TraceError("Error creating packet");
                return false;
            }

            return true;
        }

    }
}
