/*
 * Turns each supported Modbus request message into event arguments holding a start address, a
 * point count, an IO type and, for writes only, the written values.
 */
#pragma warning disable 1591
#pragma warning restore 1591
using Cognex.Designer.Modbus;
using Cognex.Designer.Modbus.Internal.Helpers;
using System.Linq;

namespace ModbusEvents
{
    internal class ModbusRequestEventArgs : ModbusFunctionEventArgs
    {
        /// <summary>
        /// When o is true the read is reported as coils, otherwise as discrete inputs; Values stays
        /// null because a read request carries no data.
        /// </summary>
        internal ModbusRequestEventArgs(Modbus.Message.ReadCoilsInputsRequest e, bool o)
        {
            Address = e.StartAddress;
            Count = e.NumberOfPoints;
            IOType = o ? ModbusIOType.Coils : ModbusIOType.DiscreteInputs;
            Values = null;
        }

        /// <summary>
        /// True selects holding registers, false input registers.
        /// </summary>
        internal ModbusRequestEventArgs(Modbus.Message.ReadHoldingInputRegistersRequest e, bool o)
        {
            Address = e.StartAddress;
            Count = e.NumberOfPoints;
            IOType = o ? ModbusIOType.HoldingRegisters : ModbusIOType.InputRegisters;
            Values = null;
        }

        internal ModbusRequestEventArgs(Modbus.Message.WriteMultipleRegistersRequest e)
        {
            Address = e.StartAddress;
            Count = e.NumberOfPoints;
            IOType = ModbusIOType.HoldingRegisters;
            // The register data is copied to an array and converted to Int16 values.
            Values = Conversion.ToInt16Array(e.Data.ToArray());
        }

        internal ModbusRequestEventArgs(Modbus.Message.WriteMultipleCoilsRequest e)
        {
            Address = e.StartAddress;
            Count = e.NumberOfPoints;
            IOType = ModbusIOType.Coils;
            Values = e.Data;
        }

        internal ModbusRequestEventArgs(Modbus.Message.WriteSingleCoilRequestResponse e)
        {
            Address = e.StartAddress;
            Count = 1;
            IOType = ModbusIOType.Coils;
            // Any set bit in the high byte reads as on: 0xFF00 gives true, 0x0000 gives false.
            Values = (e.Data[0] & 0xff00) != 0;
        }

        internal ModbusRequestEventArgs(Modbus.Message.WriteSingleRegisterRequestResponse e)
        {
            Address = e.StartAddress;
            Count = 1;
            IOType = ModbusIOType.HoldingRegisters;
            // Only the first data element is kept, matching the fixed Count of 1.
            Values = e.Data[0];
        }
    }
}
