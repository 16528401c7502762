/*
 * Carries the I/O area, starting address, unit count and values of a Modbus operation to event
 * handlers.
 */
using System;

namespace Cognex.Designer.Modbus
{
    public class ModbusFunctionEventArgs : EventArgs
    {
        public int Address { get; set; }

        public int Count { get; set; }

        public ModbusIOType IOType { get; set; }

        public object Values { get; set; }
    }
}
