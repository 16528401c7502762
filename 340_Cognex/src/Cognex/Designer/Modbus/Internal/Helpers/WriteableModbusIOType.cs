/*
 * The two tables the write block can target, the only writable ones.
 */
using Cognex.Designer.Core;

namespace Cognex.Designer.Modbus.Internal.Helpers
{
    public enum WriteableModbusIOType
    {
        [DisplayName("Coils")]
        Coils,

        [DisplayName("Holding Registers")]
        HoldingRegisters,
    }
}
