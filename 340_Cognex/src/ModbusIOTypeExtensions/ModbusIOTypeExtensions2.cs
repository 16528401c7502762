/*
 * Classifies Modbus IO tables: it tells whether a table is a read-only input and how many bits one
 * element holds. Each method handles only its listed members and throws InvalidOperationException
 * for any other value.
 */
using System;

using Cognex.Designer.Modbus;
using Cognex.Designer.Modbus.Internal.Helpers;

namespace ModbusIOTypeExtensions
{
    /// <summary>
    /// Provides mappings between ModbusIOType and values suitable for NModbus functions
    /// </summary>
    internal static class ModbusIOTypeExtensions2
    {
        /// <summary>
        /// Coils and holding registers can be written by a client, so they count as outputs, while
        /// discrete inputs and input registers are read-only.
        /// </summary>
        internal static bool IsInputType(this ModbusIOType modbusIOType)
        {
            switch (modbusIOType)
            {
                case ModbusIOType.Coils:
                case ModbusIOType.HoldingRegisters:
                    return false;
                case ModbusIOType.DiscreteInputs:
                case ModbusIOType.InputRegisters:
                    return true;
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Bit tables hold 1 bit per element and register tables hold 16, so 10 holding registers
        /// span 160 bits.
        /// </summary>
        internal static int GetBitsPerElement(this ModbusIOType modbusIOType)
        {
            switch (modbusIOType)
            {
                case ModbusIOType.Coils:
                case ModbusIOType.DiscreteInputs:
                    return 1;
                case ModbusIOType.HoldingRegisters:
                case ModbusIOType.InputRegisters:
                    return 16;
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Uses the same widths as GetBitsPerElement, limited to the two writeable tables.
        /// </summary>
        internal static int GetWriteableBitsPerElement(this WriteableModbusIOType writeableIOType)
        {
            switch (writeableIOType)
            {
                case WriteableModbusIOType.Coils:
                    return 1;
                case WriteableModbusIOType.HoldingRegisters:
                    return 16;
                default:
                    throw new InvalidOperationException();
            }
        }
    }
}
