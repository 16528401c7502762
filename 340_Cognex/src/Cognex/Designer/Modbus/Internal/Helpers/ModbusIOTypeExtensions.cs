/*
 * Classifies Modbus I/O areas in two ways: whether an area can only be read, and whether its units
 * are single bits or 16-bit registers. Any enum value not listed throws InvalidOperationException,
 * which TagAssociation catches inside its update and write paths.
 */
using System;

namespace Cognex.Designer.Modbus.Internal.Helpers
{
    static class ModbusIOTypeExtensions
    {
        internal static bool IsReadOnly(this ModbusIOType ioType)
        {
            switch (ioType)
            {
                case ModbusIOType.DiscreteInputs:
                case ModbusIOType.InputRegisters:
                    return true;
                case ModbusIOType.Coils:
                case ModbusIOType.HoldingRegisters:
                    return false;
                default:
                    throw new InvalidOperationException();
            }
        }

        internal static int SizeInBits(this ModbusIOType ioType)
        {
            switch (ioType)
            {
                case ModbusIOType.Coils:
                case ModbusIOType.DiscreteInputs:
                    return 1;
                case ModbusIOType.InputRegisters:
                case ModbusIOType.HoldingRegisters:
                    return 16;
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Handles only coils (1 bit) and holding registers (16 bits) of the writeable subset; any
        /// other value throws.
        /// </summary>
        internal static int SizeInBits(this WriteableModbusIOType ioType)
        {
            switch (ioType)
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
