/*
 * The four Modbus data tables a read block can target; Coils, value 0, is its default.
 */
using Cognex.Designer.Core;

namespace Cognex.Designer.Modbus
{
    public enum ModbusIOType
    {
        [DisplayName("Coils")]
        Coils,
        
        [DisplayName("Discrete Inputs")]
        DiscreteInputs,

        [DisplayName("Input Registers")]
        InputRegisters,

        [DisplayName("Holding Registers")]
        HoldingRegisters,
    }
}
