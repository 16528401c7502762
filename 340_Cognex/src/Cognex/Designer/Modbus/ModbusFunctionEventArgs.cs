using System;

using Cognex.Designer.Modbus.Internal.Helpers;

namespace Cognex.Designer.Modbus
{
    /// <summary>
    /// Provides extra data for the functions
    /// </summary>
    public class ModbusFunctionEventArgs : EventArgs
    {
        /// <summary>
        /// No range checks are made here, so a negative address or zero count reaches handlers
        /// unchanged.
        /// </summary>
        private int address;
        private int count;
        private ModbusIOType ioType;
        /// <summary>
        /// No type is enforced and it stays null until set, so readers must check the runtime type
        /// before casting.
        /// </summary>
        private object values;

        /// <summary>
        /// Gets or sets the address of the function
        /// </summary>
        public int Address
        {
            get => this.address;
            set => this.address = value;
        }

        /// <summary>
        /// Gets or sets the number of elements in the request
        /// </summary>
        public int Count
        {
            get => this.count;
            set => this.count = value;
        }

        /// <summary>
        /// Gets or sets the io type of the function
        /// </summary>
        public ModbusIOType IOType
        {
            get => this.ioType;
            set => this.ioType = value;
        }

        /// <summary>
        /// Gets or sets the values of the function, if any
        /// </summary>
        public object Values
        {
            get => this.values;
            set => this.values = value;
        }
    }
}
