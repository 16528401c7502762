/*
 * Turns NModbus request messages into event arguments holding the start address, the point count,
 * the Modbus table addressed and, for writes, the values. Each constructor handles one request
 * type. Read requests leave Values null, and their readOnly flag picks between the read-only and
 * the writable table of the same kind.
 */
namespace Cognex.Designer.Modbus.Internal.Devices.Adapters
{
    using System.Linq;
    using Cognex.Designer.Modbus.Internal.Helpers;
    using global::Modbus.Message;

    internal class NModbusFunctionEventArgs : ModbusFunctionEventArgs
    {
        internal NModbusFunctionEventArgs(ReadCoilsInputsRequest message, bool readOnly)
        {
            this.Address = message.StartAddress;
            this.Count = message.NumberOfPoints;
            // With readOnly true the request targets discrete inputs, otherwise coils.
            this.IOType = readOnly ? ModbusIOType.DiscreteInputs : ModbusIOType.Coils;
            this.Values = null;
        }

        internal NModbusFunctionEventArgs(ReadHoldingInputRegistersRequest message, bool readOnly)
        {
            this.Address = message.StartAddress;
            this.Count = message.NumberOfPoints;
            this.IOType = readOnly ? ModbusIOType.InputRegisters : ModbusIOType.HoldingRegisters;
            this.Values = null;
        }

        internal NModbusFunctionEventArgs(WriteMultipleRegistersRequest message)
        {
            this.Address = message.StartAddress;
            this.Count = message.NumberOfPoints;
            this.IOType = ModbusIOType.HoldingRegisters;
            // Register data goes through Conversion.ConvertArray before it is stored, while
            // multiple-coil data is stored as the message supplies it.
            this.Values = Conversion.ConvertArray(message.Data.ToArray());
        }

        internal NModbusFunctionEventArgs(WriteMultipleCoilsRequest message)
        {
            this.Address = message.StartAddress;
            this.Count = message.NumberOfPoints;
            this.IOType = ModbusIOType.Coils;
            this.Values = message.Data;
        }

        internal NModbusFunctionEventArgs(WriteSingleCoilRequestResponse message)
        {
            this.Address = message.StartAddress;
            // Single-write messages always describe exactly one point.
            this.Count = 1;
            this.IOType = ModbusIOType.Coils;
            // The Modbus single-coil write encodes ON as 0xFF00 and OFF as 0x0000, so 0xFF00
            // becomes true and 0x0000 becomes false, and Values holds a bool.
            this.Values = (message.Data[0] & 0xFF00) != 0x00;
        }

        internal NModbusFunctionEventArgs(WriteSingleRegisterRequestResponse message)
        {
            this.Address = message.StartAddress;
            this.Count = 1;
            this.IOType = ModbusIOType.HoldingRegisters;
            // The single register value is stored on its own, not as an array.
            this.Values = message.Data[0];
        }
    }
}
