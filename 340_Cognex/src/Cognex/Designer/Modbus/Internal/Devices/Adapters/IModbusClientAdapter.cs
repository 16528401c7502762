/*
 * Declares what a Modbus client adapter provides: connecting and disconnecting with a request
 * timeout, single and multiple writes to coils and holding registers (the multiple writes with
 * asynchronous variants), reads of all four data tables by starting address and count, and an
 * Error event.
 */
using System;

namespace Cognex.Designer.Modbus.Internal.Devices.Adapters
{
    public interface IModbusClientAdapter
    {
        /// <summary>
        /// System.IO.ErrorEventArgs carries the exception, retrieved through GetException.
        /// </summary>
        event EventHandler<System.IO.ErrorEventArgs> Error;

        bool IsConnected { get; }
        int RequestTimeout { get; set; }

        object SyncObject { get; }

        bool Connect();
        void Disconnect();

        void WriteSingleCoil(int address, bool valueToWrite);
        void WriteSingleRegister(int address, short valueToWrite);

        void WriteMultipleRegisters(int startingAddress, short[] valuesToWrite);
        void WriteMultipleRegistersAsync(int startingAddress, short[] valuesToWrite);

        void WriteMultipleCoils(int startingAddress, bool[] valuesToWrite);
        void WriteMultipleCoilsAsync(int startingAddress, bool[] valuesToWrite);

        bool[] ReadCoils(int startingAddress, int count);
        bool[] ReadDiscreteInputs(int startingAddress, int count);
        short[] ReadHoldingRegisters(int startingAddress, int count);
        short[] ReadInputRegisters(int startingAddress, int count);
    }
}
