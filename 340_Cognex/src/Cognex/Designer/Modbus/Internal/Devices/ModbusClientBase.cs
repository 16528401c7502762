using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Modbus.Internal.Devices.Adapters;

namespace Cognex.Designer.Modbus.Internal.Devices
{
    /// <summary>
    /// A Modbus client device: the blocks read and write the remote server's data through it.
    /// No part held it; written from its callers (the blocks, the IDE), over an IModbusClientAdapter.
    /// </summary>
    public abstract class ModbusClientBase : ApplicationComponent
    {
        private IModbusClientAdapter adapter;

        public string Name => this.GetHandleNameSafe();

        public bool IsConnected => this.adapter != null && this.adapter.IsConnected;

        /// <summary>Makes the adapter for the current connection settings.</summary>
        protected abstract IModbusClientAdapter CreateAdapter();

        public bool Connect()
        {
            this.Disconnect();
            this.adapter = this.CreateAdapter();
            return this.adapter.Connect();
        }

        public void Disconnect()
        {
            this.adapter?.Disconnect();
        }

        public bool[] ReadCoils(int startingAddress, int count) => this.adapter.ReadCoils(startingAddress, count);

        public bool[] ReadDiscreteInputs(int startingAddress, int count) => this.adapter.ReadDiscreteInputs(startingAddress, count);

        public short[] ReadHoldingRegisters(int startingAddress, int count) => this.adapter.ReadHoldingRegisters(startingAddress, count);

        public short[] ReadInputRegisters(int startingAddress, int count) => this.adapter.ReadInputRegisters(startingAddress, count);

        public void WriteSingleCoil(int address, bool valueToWrite) => this.adapter.WriteSingleCoil(address, valueToWrite);

        public void WriteSingleRegister(int address, short valueToWrite) => this.adapter.WriteSingleRegister(address, valueToWrite);

        public void WriteMultipleCoils(int startingAddress, bool[] valuesToWrite) => this.adapter.WriteMultipleCoils(startingAddress, valuesToWrite);

        public void WriteMultipleCoilsAsync(int startingAddress, bool[] valuesToWrite) => this.adapter.WriteMultipleCoilsAsync(startingAddress, valuesToWrite);

        public void WriteMultipleRegisters(int startingAddress, short[] valuesToWrite) => this.adapter.WriteMultipleRegisters(startingAddress, valuesToWrite);

        public void WriteMultipleRegistersAsync(int startingAddress, short[] valuesToWrite) => this.adapter.WriteMultipleRegistersAsync(startingAddress, valuesToWrite);
    }
}
