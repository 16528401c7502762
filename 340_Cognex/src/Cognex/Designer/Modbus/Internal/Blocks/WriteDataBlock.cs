/*
 * Writes the value on the block's "Value" input pin to a remote Modbus server through the client
 * device, as coils or as registers depending on the chosen IO type and data format. Changing the
 * IO type may coerce the data format, and changing the data format rebuilds the input pin so its
 * type follows the format. At execution ExecuteBlock reads the pin, rejects null or a format that
 * disagrees with the IO type, then dispatches on the format; byte arrays are packed into shorts
 * and written as registers. IsAsync selects the asynchronous multi-write calls, otherwise
 * one-element arrays use the single-write calls.
 */
using System;
using System.Collections.Generic;
using Cognex.Designer.Core;
using Cognex.Designer.Devices;
using Cognex.Designer.Modbus.Internal.Devices;
using Cognex.Designer.Modbus.Internal.Helpers;
using Cognex.Designer.Sequences;
using Cognex.ServiceLocator;
using ModbusDataFormatTypeExtensions;
using ModbusIOTypeExtensions;

namespace Cognex.Designer.Modbus.Internal.Blocks
{
    [Description("This block writes the data of a remote Modbus Server which is connected with the selected Modbus Client Device.")]
    [Category("Communication.Modbus", "Communication")]
    [DisplayName("Write Data")]
    public class WriteDataBlock : ModbusClientBlock
    {
        private ModbusDataFormatType dataFormat;
        private WriteableModbusIOType ioType;
        private bool isAsync;
        private int startingAddress;

        /// <summary>
        /// The pin is created here from the field's initial value, because the DataFormat setter
        /// that normally builds it never runs for the default.
        /// </summary>
        public WriteDataBlock()
        {
            this.AddValuePin();
        }

        [DisplayName("Data Format")]
        [BlockProperty]
        [Category("Common")]
        [Order(2)]
        [Saved]
        public ModbusDataFormatType DataFormat
        {
            get
            {
                return this.dataFormat;
            }

            set
            {
                // Assigning the current value does nothing, so the pin is rebuilt only on a real
                // change, and before the notification so listeners see the new pin type.
                if (this.dataFormat != value)
                {
                    this.dataFormat = value;
                    this.RecreateValuePin();
                    this.OnPropertyChanged(() => this.DataFormat);
                }
            }
        }

        [BlockProperty]
        [Category("Common")]
        [DisplayName("IO Type")]
        [Order(1)]
        [Saved]
        public WriteableModbusIOType IOType
        {
            get
            {
                return this.ioType;
            }

            set
            {
                // The format is coerced before this property's notification, so a coerced format
                // rebuilds the pin and raises its DataFormat notification first.
                if (this.ioType != value)
                {
                    this.ioType = value;
                    this.AdjustDataFormatToIOType();
                    this.OnPropertyChanged(() => this.IOType);
                }
            }
        }

        [DisplayName("Is Async")]
        [BlockProperty]
        [Category("Common")]
        [Order(3)]
        [Saved]
        public bool IsAsync
        {
            get
            {
                return this.isAsync;
            }

            set
            {
                if (this.isAsync != value)
                {
                    this.isAsync = value;
                    this.OnPropertyChanged(() => this.IsAsync);
                }
            }
        }

        [DisplayName("Starting Address")]
        [BlockProperty(ConfigurationOption.Compare1, ConfigurationOption.Compare1)]
        [Category("Common")]
        [Order(4)]
        [Saved]
        public int StartingAddress
        {
            get
            {
                return this.startingAddress;
            }

            set
            {
                // No range check is made; the value is passed unchanged as the first address to
                // every write call.
                if (this.startingAddress != value)
                {
                    this.startingAddress = value;
                    this.OnPropertyChanged(() => this.StartingAddress);
                }
            }
        }

        /// <summary>
        /// Validation runs before WriteData, so a null or mismatched value fails before any cast or
        /// write reaches the device.
        /// </summary>
        protected override void ExecuteBlock(ModbusClientBase device)
        {
            var value = this.Inputs["Value"].Value;
            this.CheckTypeOfValue(value);
            this.WriteData(device, value);
        }

        private void AddValuePin()
        {
            // The pin gets the largest possible index and a type taken from the current format, so
            // each rebuild reflects the latest DataFormat.
            this.Inputs.Add("Value", new Pin { Index = int.MaxValue, IsInput = true, Name = "Value", Parent = this, Type = ModbusDataFormatTypeExtensions2.GetSystemType(this.dataFormat) });
            this.Inputs.NotifyPinOrderChanged();
        }

        /// <summary>
        /// The pin is replaced rather than retyped in place: the old one is removed by its "Value"
        /// key and a fresh one added.
        /// </summary>
        private void RecreateValuePin()
        {
            this.Inputs.Remove("Value");
            this.AddValuePin();
        }

        /// <summary>
        /// A 1-bit IO type forces BooleanArray; a 16-bit type replaces only BooleanArray with
        /// ShortArray, keeping ByteArray or ShortArray; any other bits-per-element value leaves the
        /// format alone. Going through the DataFormat property also rebuilds the pin.
        /// </summary>
        private void AdjustDataFormatToIOType()
        {
            var bitsPerElement = ModbusIOTypeExtensions2.GetWriteableBitsPerElement(this.IOType);
            if (bitsPerElement == 1)
            {
                if (this.DataFormat != ModbusDataFormatType.BooleanArray)
                {
                    this.DataFormat = ModbusDataFormatType.BooleanArray;
                }
            }
            else if (bitsPerElement == 16)
            {
                if (this.DataFormat == ModbusDataFormatType.BooleanArray)
                {
                    this.DataFormat = ModbusDataFormatType.ShortArray;
                }
            }
        }

        /// <summary>
        /// DataFormat can be set directly after IOType, so a mismatched pair can still reach
        /// execution; this repeats the coercion rule as a hard check. The number in each message is
        /// the bits per element the current format needs.
        /// </summary>
        private void CheckTypeOfValue(object value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("Value", "The value to be written cannot be null.");
            }

            var bitsPerElement = ModbusIOTypeExtensions2.GetWriteableBitsPerElement(this.IOType);
            if (bitsPerElement == 1 && this.DataFormat != ModbusDataFormatType.BooleanArray)
            {
                throw new InvalidOperationException(string.Format("The selected 'Data Format' requires an 'IO Type' with {0} bits per element.", 16));
            }
            else if (bitsPerElement == 16 && this.DataFormat == ModbusDataFormatType.BooleanArray)
            {
                throw new InvalidOperationException(string.Format("The selected 'Data Format' requires an 'IO Type' with {0} bits per element.", 1));
            }
        }

        private void WriteData(ModbusClientBase device, object value)
        {
            // The pin value is an object, so an array of another element type throws
            // InvalidCastException at the cast; a format outside these cases writes nothing.
            switch (this.DataFormat)
            {
                case ModbusDataFormatType.BooleanArray:
                    this.WriteBoolArray(device, (bool[])value);
                    break;
                case ModbusDataFormatType.ByteArray:
                    this.WriteByteArray(device, (byte[])value);
                    break;
                case ModbusDataFormatType.ShortArray:
                    this.WriteShortArray(device, (short[])value);
                    break;
            }
        }

        private void WriteBoolArray(ModbusClientBase device, bool[] value)
        {
            // Example: synchronously, one element goes to WriteSingleCoil and three go to
            // WriteMultipleCoils; asynchronously even one element uses the multiple-coil call.
            if (this.IsAsync)
            {
                device.WriteMultipleCoilsAsync(this.StartingAddress, value);
            }
            else
            {
                if (value.Length == 1)
                {
                    device.WriteSingleCoil(this.StartingAddress, value[0]);
                }
                else
                {
                    device.WriteMultipleCoils(this.StartingAddress, value);
                }
            }
        }

        private void WriteShortArray(ModbusClientBase device, short[] value)
        {
            // Same split as for coils: async always writes multiple registers, sync uses the
            // single-register call only for exactly one element.
            if (this.IsAsync)
            {
                device.WriteMultipleRegistersAsync(this.StartingAddress, value);
            }
            else
            {
                if (value.Length == 1)
                {
                    device.WriteSingleRegister(this.StartingAddress, value[0]);
                }
                else
                {
                    device.WriteMultipleRegisters(this.StartingAddress, value);
                }
            }
        }

        private void WriteByteArray(ModbusClientBase device, byte[] value)
        {
            // Example: five bytes are rejected; four bytes become two shorts.
            if (value.Length % 2 != 0)
            {
                throw new InvalidOperationException("The number of subscripted variables in the Input array must be even. Each pair of adjacent values in the array corresponds to one 16-bit value in the output register.");
            }
            
            var shortArray = new short[value.Length / 2];
            // The count is in bytes and equals the short array's byte size; bytes are copied in
            // memory order, so on a little-endian machine the pair 0x34, 0x12 becomes 0x1234.
            Buffer.BlockCopy(value, 0, shortArray, 0, value.Length);
            this.WriteShortArray(device, shortArray);
        }
    }
}
