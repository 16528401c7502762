using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Cognex.Designer.Modbus;
using Cognex.Designer.Modbus.Internal.Devices;
using Xunit;

namespace Tests.Modbus
{
    public class ModbusTests
    {
        static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        // Part 340's client and server talk Modbus TCP on loopback: the client's writes land in the server's
        // tables (and are reported), and the server's tables come back through the client's reads.
        [Fact]
        public void ClientAndServerExchangeOverModbusTcp()
        {
            int port = FreePort();
            var server = new ModbusServer();
            var client = new ModbusClient();
            var written = new List<ModbusFunctionEventArgs>();
            server.WriteRequestCompleted += (s, e) => written.Add(e);
            server.UpdateConnectionProperties("127.0.0.1", port, 1);
            try
            {
                client.UpdateConnectionProperties("127.0.0.1", port, 2000);
                Assert.True(client.IsConnected);

                client.WriteMultipleRegisters(10, new short[] { 1, -2, 0x1234 });
                client.WriteSingleCoil(7, true);
                client.WriteMultipleCoils(20, new[] { true, false, true, true, false, false, false, false, true });
                server.WriteBits(ModbusIOType.DiscreteInputs, 3, new[] { true, false, true }, true);
                server.WriteData(ModbusIOType.InputRegisters, 100, new short[] { -32768, 32767 }, true);

                Assert.Equal(new short[] { 1, -2, 0x1234 }, server.ReadData(ModbusIOType.HoldingRegisters, 10, 3));
                Assert.Equal(new short[] { 1, -2, 0x1234 }, client.ReadHoldingRegisters(10, 3));
                Assert.Equal(new[] { false, true, false }, client.ReadCoils(6, 3));
                Assert.Equal(new[] { true, false, true, true, false, false, false, false, true }, client.ReadCoils(20, 9));
                Assert.Equal(new[] { true, false, true }, client.ReadDiscreteInputs(3, 3));
                Assert.Equal(new short[] { -32768, 32767 }, client.ReadInputRegisters(100, 2));

                // The remote writes were reported, the server's own (from a tag) were not.
                Assert.Equal(3, written.Count);
                Assert.Equal(ModbusIOType.HoldingRegisters, written[0].IOType);
                Assert.Equal(10, written[0].Address);
                Assert.Equal(3, written[0].Count);
                Assert.Equal(ModbusIOType.Coils, written[1].IOType);
                Assert.True(((bool[])written[1].Values)[0]);
                Assert.Equal(9, written[2].Count);
            }
            finally
            {
                client.Disconnect();
                server.Disconnect();
            }
        }

        // A read past the last address gets the server's exception answer (illegal data address), which the
        // client reports as an error instead of values.
        [Fact]
        public void ReadPastTheTablesIsRefused()
        {
            int port = FreePort();
            var server = new ModbusServer();
            var client = new ModbusClient();
            server.UpdateConnectionProperties("127.0.0.1", port, 1);
            try
            {
                client.UpdateConnectionProperties("127.0.0.1", port, 2000);
                var error = Assert.Throws<IOException>(() => client.ReadHoldingRegisters(65535, 2));
                Assert.Contains("exception code 2", error.Message);
                Assert.Equal(new short[] { 0 }, client.ReadHoldingRegisters(65535, 1));
            }
            finally
            {
                client.Disconnect();
                server.Disconnect();
            }
        }

        // A tag association that no server holds reports a failed update instead of throwing.
        [Fact]
        public void UpdateWithoutAServerFails()
        {
            Assert.False(new Cognex.Designer.Modbus.Internal.Helpers.TagAssociation().UpdateTagFromDevice());
        }
    }
}
