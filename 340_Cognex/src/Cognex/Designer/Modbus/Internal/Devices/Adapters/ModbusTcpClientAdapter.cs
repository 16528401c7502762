using System;
using System.IO;
using System.Net.Sockets;
using Cognex.Designer.Modbus.Internal.Helpers;

namespace Cognex.Designer.Modbus.Internal.Devices.Adapters
{
    /// <summary>
    /// Modbus TCP client over the framework's TcpClient: each call sends one request frame
    /// (MBAP header and PDU) and waits for its answer. No part held the adapter behind
    /// IModbusClientAdapter, so it is written here from the interface.
    /// </summary>
    internal class ModbusTcpClientAdapter : IModbusClientAdapter
    {
        private readonly string serverAddress;
        private readonly int port;
        private readonly byte unitId;
        private TcpClient tcpClient;
        private NetworkStream stream;
        private ushort transactionId;

        internal ModbusTcpClientAdapter(string serverAddress, int port, byte unitId)
        {
            this.serverAddress = serverAddress;
            this.port = port;
            this.unitId = unitId;
        }

        public event EventHandler<ErrorEventArgs> Error;

        public bool IsConnected => this.tcpClient != null && this.tcpClient.Connected;

        public int RequestTimeout { get; set; }

        public object SyncObject { get; } = new object();

        public bool Connect()
        {
            lock (this.SyncObject)
            {
                this.Disconnect();
                var client = new TcpClient();
                try
                {
                    client.Connect(this.serverAddress, this.port, this.RequestTimeout);
                    if (!client.Connected)
                    {
                        throw new IOException($"Could not connect to {this.serverAddress}:{this.port}.");
                    }
                }
                catch (Exception ex)
                {
                    client.Close();
                    this.Error?.Invoke(this, new ErrorEventArgs(ex));
                    return false;
                }

                this.tcpClient = client;
                this.stream = client.GetStream();
                this.stream.ReadTimeout = this.RequestTimeout;
                this.stream.WriteTimeout = this.RequestTimeout;
                return true;
            }
        }

        public void Disconnect()
        {
            lock (this.SyncObject)
            {
                this.stream?.Dispose();
                this.tcpClient?.Close();
                this.stream = null;
                this.tcpClient = null;
            }
        }

        public void WriteSingleCoil(int address, bool valueToWrite)
        {
            this.Execute(5, Words(address, valueToWrite ? 0xFF00 : 0x0000));
        }

        public void WriteSingleRegister(int address, short valueToWrite)
        {
            this.Execute(6, Words(address, (ushort)valueToWrite));
        }

        public void WriteMultipleRegisters(int startingAddress, short[] valuesToWrite)
        {
            byte[] data = new byte[5 + valuesToWrite.Length * 2];
            PutWord(data, 0, startingAddress);
            PutWord(data, 2, valuesToWrite.Length);
            data[4] = (byte)(valuesToWrite.Length * 2);
            for (int i = 0; i < valuesToWrite.Length; i++)
            {
                PutWord(data, 5 + i * 2, (ushort)valuesToWrite[i]);
            }

            this.Execute(16, data);
        }

        public void WriteMultipleRegistersAsync(int startingAddress, short[] valuesToWrite)
        {
            this.RunAsync(() => this.WriteMultipleRegisters(startingAddress, valuesToWrite));
        }

        public void WriteMultipleCoils(int startingAddress, bool[] valuesToWrite)
        {
            byte[] bits = PackBits(valuesToWrite);
            byte[] data = new byte[5 + bits.Length];
            PutWord(data, 0, startingAddress);
            PutWord(data, 2, valuesToWrite.Length);
            data[4] = (byte)bits.Length;
            Array.Copy(bits, 0, data, 5, bits.Length);
            this.Execute(15, data);
        }

        public void WriteMultipleCoilsAsync(int startingAddress, bool[] valuesToWrite)
        {
            this.RunAsync(() => this.WriteMultipleCoils(startingAddress, valuesToWrite));
        }

        public bool[] ReadCoils(int startingAddress, int count)
        {
            return UnpackBits(this.Execute(1, Words(startingAddress, count)), count);
        }

        public bool[] ReadDiscreteInputs(int startingAddress, int count)
        {
            return UnpackBits(this.Execute(2, Words(startingAddress, count)), count);
        }

        public short[] ReadHoldingRegisters(int startingAddress, int count)
        {
            return UnpackWords(this.Execute(3, Words(startingAddress, count)), count);
        }

        public short[] ReadInputRegisters(int startingAddress, int count)
        {
            return UnpackWords(this.Execute(4, Words(startingAddress, count)), count);
        }

        /// <summary>
        /// Sends one request and returns the answer's PDU data (after the function code); a Modbus
        /// exception answer throws.
        /// </summary>
        private byte[] Execute(byte function, byte[] data)
        {
            lock (this.SyncObject)
            {
                if (!this.IsConnected)
                {
                    throw new InvalidOperationException("The Modbus client is not connected.");
                }

                ushort id = ++this.transactionId;
                this.stream.Write(ModbusTcpFrame.Build(id, this.unitId, function, data), 0, data.Length + 8);
                byte[] pdu = ModbusTcpFrame.Read(this.stream, out ushort answerId, out _);
                if (answerId != id)
                {
                    throw new IOException($"Answer to transaction {answerId} received for transaction {id}.");
                }

                if (pdu[0] == (function | 0x80))
                {
                    throw new IOException($"The Modbus server answered function {function} with exception code {pdu[1]}.");
                }

                byte[] result = new byte[pdu.Length - 1];
                Array.Copy(pdu, 1, result, 0, result.Length);
                return result;
            }
        }

        private void RunAsync(Action write)
        {
            System.Threading.Tasks.Task.Run(() =>
            {
                try
                {
                    write();
                }
                catch (Exception ex)
                {
                    this.Error?.Invoke(this, new ErrorEventArgs(ex));
                }
            });
        }

        private static byte[] Words(int first, int second)
        {
            byte[] data = new byte[4];
            PutWord(data, 0, first);
            PutWord(data, 2, second);
            return data;
        }

        private static void PutWord(byte[] data, int offset, int value)
        {
            data[offset] = (byte)(value >> 8);
            data[offset + 1] = (byte)value;
        }

        internal static byte[] PackBits(bool[] values)
        {
            byte[] bits = new byte[(values.Length + 7) / 8];
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i])
                {
                    bits[i / 8] |= (byte)(1 << (i % 8));
                }
            }

            return bits;
        }

        /// <summary>Reads the bits of a read answer (byte count, then the bytes).</summary>
        private static bool[] UnpackBits(byte[] answer, int count)
        {
            bool[] values = new bool[count];
            for (int i = 0; i < count; i++)
            {
                values[i] = (answer[1 + i / 8] & (1 << (i % 8))) != 0;
            }

            return values;
        }

        /// <summary>Reads the registers of a read answer (byte count, then big-endian words).</summary>
        private static short[] UnpackWords(byte[] answer, int count)
        {
            short[] values = new short[count];
            for (int i = 0; i < count; i++)
            {
                values[i] = (short)((answer[1 + i * 2] << 8) | answer[2 + i * 2]);
            }

            return values;
        }
    }
}
