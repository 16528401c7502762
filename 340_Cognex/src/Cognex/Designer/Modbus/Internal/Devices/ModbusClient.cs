using Cognex.Designer.Modbus.Internal.Devices.Adapters;

namespace Cognex.Designer.Modbus.Internal.Devices
{
    /// <summary>
    /// The Modbus TCP client device (registered as the "Modbus Client" driver). No part held it;
    /// written from its callers.
    /// </summary>
    public class ModbusClient : ModbusClientBase
    {
        public string ServerAddress { get; private set; } = "127.0.0.1"; // value not in the sources

        public int Port { get; private set; } = 502; // Modbus TCP's registered port

        public int RequestTimeout { get; private set; } = 1000; // value not in the sources

        /// <summary>Takes the reconnect window's settings and connects again with them.</summary>
        public void UpdateConnectionProperties(string serverAddress, int port, int requestTimeout)
        {
            this.ServerAddress = serverAddress;
            this.Port = port;
            this.RequestTimeout = requestTimeout;
            this.Connect();
        }

        protected override IModbusClientAdapter CreateAdapter()
        {
            return new ModbusTcpClientAdapter(this.ServerAddress, this.Port, 1) { RequestTimeout = this.RequestTimeout }; // unit id 1: value not in the sources
        }
    }
}
