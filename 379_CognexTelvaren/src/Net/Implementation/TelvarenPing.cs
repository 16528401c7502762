using System;
using System.Net;
using System.Net.Sockets;
using Cognex.Telvaren.Diagnostics;
using System.IO;

namespace Cognex.Telvaren.Net.Implementation
{
    /// <summary>
    /// Sends one ICMP echo request and waits for any reply from the target address.
    /// </summary>
    internal abstract class TelvarenPing
    {
        /// <summary>
        /// Built once on first use and shared by every later call; calls on several threads
        /// build it under sPingPacketLock.
        /// </summary>
        private static byte[] sPingPacket;

        private static readonly object sPingPacketLock = new object();

        /// <summary>
        /// timeToWait is in milliseconds and bounds both the send timeout and the receive loop.
        /// Returns false on timeout, on a failed packet build, or on a SocketException.
        /// </summary>
        public static bool PingSystem(IPAddress address, int timeToWait)
        {
            bool bResult = false;

            try
            {
                // Opening a raw ICMP socket usually needs administrator rights; when it fails the
                // SocketException is caught and false is returned.
                Socket pingSocket = new Socket(
                    AddressFamily.InterNetwork,
                    SocketType.Raw,
                    ProtocolType.Icmp);

                // sets a timeout to avoid locking up due to not receiving a response
                pingSocket.SetSocketOption(SocketOptionLevel.Socket,
                    SocketOptionName.SendTimeout, timeToWait) ;

                try
                {
                    IPEndPoint ipEP = new IPEndPoint(address, 0);

                    lock (sPingPacketLock)
                    if (sPingPacket == null)
                    {
                        if (!ConstructPingPacket())
                        {
                            return false;
                        }
                    }

                    // Port 0 in the endpoint is fine here because ICMP has no ports.
                    pingSocket.SendTo(sPingPacket, sPingPacket.Length,
                        SocketFlags.None, ipEP);

                    // Create a buffer for receiving a ping reply
                    byte[] packetBuffer = new byte[256];
                    int packetSize = 0;

                    int start = System.Environment.TickCount;

                    EndPoint remoteEP = new IPEndPoint(IPAddress.Any, 0);
                    IPEndPoint tempIPEP;

                    // A raw ICMP socket also receives packets from other hosts, so
                    // keep reading until a packet arrives from the pinged address
                    // or the time to wait has elapsed.
                    while (true)
                    {
                        // Polling Available with a 100 ms sleep means the wait can run past
                        // timeToWait by up to one sleep.
                        if (pingSocket.Available > 0)
                            packetSize = pingSocket.ReceiveFrom(packetBuffer,
                                Math.Min(pingSocket.Available, packetBuffer.Length),
                                SocketFlags.Partial, ref remoteEP);

                        tempIPEP = remoteEP as IPEndPoint;

                        if ((packetSize > 0) &&
                            (tempIPEP != null) &&
                            (tempIPEP.Address.Equals(address)))
                        {
                            bResult = true;
                            break;
                        }

                        // The subtraction keeps working across a TickCount wraparound because the
                        // int arithmetic wraps as well.
                        if ((Environment.TickCount - start) > timeToWait)
                        {
                            break;
                        }

                        System.Threading.Thread.Sleep(100);
                    }
                }
                finally
                {
                    // Runs on every exit path, including the early return when the packet can't be
                    // built.
                    pingSocket.Shutdown(SocketShutdown.Both);
                    pingSocket.Close();
                }
            }
            catch (SocketException)
            {
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// The Checksum algorithm in the ICMP protocol is based upon a 16-bit 1's complement value of the 
        /// total packet (ICMP part) with the following algorithm:
        ///     1. The 16-bit checksum field is initially 0.
        ///     2. Given each step in the algorithm:
        ///         a. Add the value of the first 16 bit set of data in the packet to the checksum, and add 
        ///             back in any carry bits.
        ///         b. Once done, add the next 16 bit set, then repeat a.
        ///     3. Invert all 16 bits of the value (1's complement).
        /// </summary>
        private static ushort checksum(ushort[] buffer, int size)
        {
            // An int accumulator holds 20 words of at most 0xFFFF each (about 1.3 million) with no
            // overflow.
            int cksum = 0;
            int curPos = 0;

            while (size > 0)
            {
                cksum += Convert.ToInt32(buffer[curPos]);
                curPos++;
                size--;
            }

            // getting rid of the wrap around carry
            cksum = (cksum >> 16) + (cksum & 0xFFFF);
            // A second fold is needed because the first can carry again; for example 0x1FFFF folds
            // to 0x10000, then to 0x0001.
            cksum += (cksum >> 16);

            // inverting output
            return ((ushort)~cksum);
        }


        private static bool ConstructPingPacket()
        {
            // Type 8 with code 0 is an ICMP echo request.
            byte Type = 8;
            byte Code = 0;
            ushort Checksum = 0;
            // BitConverter writes Id and sequence in host byte order, little-endian on x86, not
            // network order; the reply match here depends only on the source address.
            ushort Id = 45;
            ushort SequenceNo = 0;

            byte[] Data = new byte[32];

            for (int k = 0; k < 32; k++)
            {
                Data[k] = (byte)'#';
            }

            // 8 header bytes plus 32 data bytes make 40.
            sPingPacket = new byte[40];

            int dataOffset = 0;

            // Start building the packet in the MemoryBuffer
            using (MemoryStream memoryBuffer = new MemoryStream(sPingPacket, true))
            {
                memoryBuffer.WriteByte(Type);
                memoryBuffer.WriteByte(Code);

                // Leaves the checksum field zero while the sum is computed, as the algorithm
                // requires.
                memoryBuffer.Write(new byte[2], 0, 2);

                byte[] bytes = BitConverter.GetBytes(Id);
                memoryBuffer.Write(bytes, 0, bytes.Length);

                bytes = BitConverter.GetBytes(SequenceNo);
                memoryBuffer.Write(bytes, 0, bytes.Length);

                dataOffset = (int)memoryBuffer.Position;
            }

            // Data starts after the header
            Array.Copy(Data, 0, sPingPacket, dataOffset, Data.Length);

            // Get the entire packet length
            double length = Convert.ToDouble(40);
            // Get an integer representation
            int x = Convert.ToInt32(Math.Ceiling(length / 2));
            // Get an array
            ushort[] buffer = new ushort[x];
            // change the Sendbuf into an array
            int i = 0;                          // counter
            int j;                              // counter

            // Reads the 40 bytes as 20 words in host order; the ones-complement sum doesn't depend
            // on byte order, so writing it back in the same order gives a valid checksum.
            for (j = 0; j < x; j++)
            {
                buffer[j] = BitConverter.ToUInt16(sPingPacket, i);
                i += 2;
            }

            // Get the Checksum
            Checksum = checksum(buffer, x);
            byte[] tmp = new byte[2];

            // put the checksum into the packet
            tmp = BitConverter.GetBytes(Checksum);
            sPingPacket[2] = tmp[0];
            sPingPacket[3] = tmp[1];

            dataOffset += Data.Length;
            // Confirms the header wrote exactly 8 bytes, so 8 + 32 fills the 40-byte packet.
            if (dataOffset != 40)
            {
                TelvarenTrace.TraceError("Error creating packet");
                return false;
            }

            return true;
        }
    }
}
