using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Cognex.Designer.Modbus.Internal.Devices.Adapters;

namespace Cognex.Designer.Modbus.Internal.Devices
{
    /// <summary>
    /// The Modbus TCP server device (registered as the "Modbus Server" driver): listens on
    /// ServerAddress:Port and answers the requests addressed to UnitId from its tables. No part
    /// held it; written from its callers.
    /// </summary>
    public class ModbusServer : ModbusServerBase
    {
        private TcpListener listener;

        public string ServerAddress { get; private set; } = "127.0.0.1"; // value not in the sources

        public int Port { get; private set; } = 502; // Modbus TCP's registered port

        public int UnitId { get; private set; } = 1; // value not in the sources

        public override bool IsConnected => this.listener != null;

        /// <summary>Takes the reconnect window's settings and listens again with them.</summary>
        public void UpdateConnectionProperties(string serverAddress, int port, int unitId)
        {
            this.ServerAddress = serverAddress;
            this.Port = port;
            this.UnitId = unitId;
            this.Connect();
        }

        public void Connect()
        {
            this.Disconnect();
            var newListener = new TcpListener(IPAddress.Parse(this.ServerAddress), this.Port);
            newListener.Start();
            this.listener = newListener;
            new Thread(() => this.Accept(newListener)) { IsBackground = true }.Start();
        }

        public void Disconnect()
        {
            this.listener?.Stop();
            this.listener = null;
        }

        private void Accept(TcpListener acceptingListener)
        {
            try
            {
                while (true)
                {
                    TcpClient client = acceptingListener.AcceptTcpClient();
                    new Thread(() => this.Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
                // The listener was stopped.
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    while (true)
                    {
                        byte[] pdu = ModbusTcpFrame.Read(stream, out ushort transactionId, out byte unitId);
                        if (pdu == null)
                        {
                            return;
                        }

                        if (unitId != this.UnitId)
                        {
                            continue;
                        }

                        byte[] answer = this.ProcessRequest(pdu);
                        byte[] data = new byte[answer.Length - 1];
                        Array.Copy(answer, 1, data, 0, data.Length);
                        byte[] frame = ModbusTcpFrame.Build(transactionId, unitId, answer[0], data);
                        stream.Write(frame, 0, frame.Length);
                    }
                }
                catch (IOException)
                {
                    // The client went away or sent something that is not a Modbus TCP frame.
                }
            }
        }
    }
}
