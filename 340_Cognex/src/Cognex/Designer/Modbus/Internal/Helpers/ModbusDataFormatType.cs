/*
 * The three array shapes the blocks exchange; BooleanArray is value 0, a new block's default.
 */
using Cognex.Designer.Core;

namespace Cognex.Designer.Modbus.Internal.Helpers
{
    public enum ModbusDataFormatType
    {
        [DisplayName("bool[]")]
        BooleanArray,

        [DisplayName("short[]")]
        ShortArray,

        [DisplayName("byte[]")]
        ByteArray,
	}
}
