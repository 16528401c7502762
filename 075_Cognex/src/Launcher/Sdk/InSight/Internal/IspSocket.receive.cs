using System;
using System.Net.Sockets;

namespace Cognex.Launcher.Sdk.InSight.Internal
{
    internal partial class IspSocket
    {
        /// <summary>
        /// Receive loop: each packet is a 4-byte length followed by that many bytes of ISP messages,
        /// handed on through <see cref="ProcessSocketData"/>; a length of -1 is the device's heart
        /// beat. A socket error ends the loop as a lost connection unless a shutdown was asked for.
        /// </summary>
        private void ReceiveThread()
        {
            byte[] packet = new byte[MaxIspPacketLength];
            byte[] envelope = new byte[4];
            try
            {
                while (!mTimeToStop)
                {
                    SafeReceive(envelope, 4);
                    int length = BitConverter.ToInt32(envelope, 0);
                    if (length == -1)
                    {
                        lock (this)
                        {
                            mRecvDataTime = Environment.TickCount;
                        }
                        continue;
                    }
                    if (length > packet.Length)
                        packet = new byte[length];
                    SafeReceive(packet, length);
                    using (var reader = new IspReader(new System.IO.MemoryStream(packet, 0, length, false), mLanguage))
                    {
                        ProcessSocketData(reader, length);
                    }
                }
            }
            catch (Exception ex) when (ex is SocketException || ex is ObjectDisposedException || ex is System.IO.IOException)
            {
                if (!mTimeToStop)
                    HandleSocketShutdown(true);
            }
            finally
            {
                if (ReceiveThreadExit != null)
                    ReceiveThreadExit(this, EventArgs.Empty);
            }
        }
    }
}
