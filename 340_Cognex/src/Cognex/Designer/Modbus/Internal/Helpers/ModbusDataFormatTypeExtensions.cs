/*
 * Maps each ModbusDataFormatType to the CLR array type that holds that data (boolean, byte or
 * short arrays), and throws InvalidOperationException for any other value.
 */
using System;

namespace Cognex.Designer.Modbus.Internal.Helpers
{
    static class ModbusDataFormatTypeExtensions
    {
        internal static Type ToType(this ModbusDataFormatType dataFormat)
        {
            switch (dataFormat)
            {
                case ModbusDataFormatType.BooleanArray:
                    return typeof(bool[]);
                case ModbusDataFormatType.ByteArray:
                    return typeof(byte[]);
                case ModbusDataFormatType.ShortArray:
                    return typeof(short[]);
                default:
                    throw new InvalidOperationException();
            }
        }
    }
}
