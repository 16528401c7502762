/*
 * Writes the value on the "Values to write" input pin to coils or holding registers of a Modbus
 * client device. The IOType and DataFormat setters keep the two consistent and rebuild the input
 * pin when the format changes, as the read block does. At execution the input is checked for null
 * and for a matching format, then WriteData casts it to the array type for DataFormat. Byte arrays
 * are packed into registers first. IsAsync chooses the asynchronous multiple-write calls over the
 * synchronous single or multiple ones.
 */
using System;
using System.Collections.Generic;
using Cognex.Designer.Core;
using Cognex.Designer.Modbus.Internal.Devices;
using Cognex.Designer.Modbus.Internal.Helpers;
using Cognex.Designer.Sequences;

namespace Cognex.Designer.Modbus.Internal.Blocks
{
    [DisplayName("Write Data")]
	[Category("Communication.Modbus")]
	[Description("This block writes the data of a remote Modbus Server which is connected with the selected Modbus Client Device.")]
	public class WriteDataBlock : ModbusClientBlock
    {
        /// <summary>
        /// With default fields the pin starts as BooleanArray against Coils, a pair that passes
        /// verification.
        /// </summary>
        public WriteDataBlock()
        {
            GenerateValuesToWritePin();
        }

        #region Properties

        /// <summary>
        /// The input pin is replaced before the change is raised, so its type already matches the
        /// new format.
        /// </summary>
        [Saved]
        [DisplayName("Data Format")]
        [Category("Common")]
        // mended: the built ConfigurationOption (part 395) has no Readonly; None (no option) stands for it
        [BlockProperty(ConfigurationOption.None, ConfigurationOption.None)]
        [Order(2)]
        public ModbusDataFormatType DataFormat
        {
            get { return _dataFormat; }
            set
            {
                if (_dataFormat == value)
                {
                    return;
                }

                _dataFormat = value;
                OnDataFormatChanged();
                OnPropertyChanged(() => DataFormat);
            }
        }

        /// <summary>
        /// Only the two writable tables are offered, so DataFormat can be forced only between
        /// BooleanArray and ShortArray.
        /// </summary>
        [Saved]
        [DisplayName("IO Type")]
        [Category("Common")]
        [BlockProperty(ConfigurationOption.None, ConfigurationOption.None)]
        [Order(1)]
        public WriteableModbusIOType IOType
        {
            get { return _ioType; }
            set
            {
                if (_ioType == value)
                {
                    return;
                }

                _ioType = value;
                OnIOTypeChanged();
                OnPropertyChanged(() => IOType);
            }
        }

        /// <summary>
        /// When true, every write uses the asynchronous multiple-write call, even for one element.
        /// </summary>
        [Saved]
        [DisplayName("Is Async")]
        [Category("Common")]
        [BlockProperty(ConfigurationOption.None, ConfigurationOption.None)]
        [Order(3)]
        public Boolean IsAsync
        {
            get { return _isAsync; }
            set
            {
                if (_isAsync == value)
                {
                    return;
                }

                _isAsync = value;
                OnPropertyChanged(() => IsAsync);
            }
        }

        /// <summary>
        /// The first coil or register address written; the array length sets how many follow it.
        /// </summary>
        [Saved]
        [DisplayName("Starting Address")]
        [Category("Common")]
        [BlockProperty(ConfigurationOption.Editable, ConfigurationOption.Editable)]
        [Order(4)]
        public Int32 StartingAddress
        {
            get { return _startingAddress; }
            set
            {
                if (_startingAddress == value)
                {
                    return;
                }

                _startingAddress = value;
                OnPropertyChanged(() => StartingAddress);
            }
        }

        #endregion

        #region Overrides of ModbusClientBlock

        /// <param name="device">A <see cref="ModbusClientBase"/> object.</param>
        protected override void ExecuteBlock(ModbusClientBase device)
        {
            // The pin value is an untyped object and is cast only inside WriteData.
            var valuesToWrite = Inputs["Values to write"].Value;

            // Verification comes first, so a null input or mismatched pair throws before any
            // request reaches the device.
            VerifyInputsAndProperties(valuesToWrite);
            WriteData(device, valuesToWrite);
        }

        #endregion
        #region Private Methods

        private void GenerateValuesToWritePin()
        {
            Inputs.Add("Values to write", new Pin
                                            {
                                                Index = int.MaxValue,
                                                IsInput = true,
                                                Name = "Values to write",
                                                Parent = this,
                                                Type = _dataFormat.ToType()
                                            });
            Inputs.NotifyPinOrderChanged();
        }

		private void OnDataFormatChanged()
        {
            // The pin type is fixed at creation, so a format change removes the old pin and adds a
            // new one.
            Inputs.Remove("Values to write");
            GenerateValuesToWritePin();
        }

        private void OnIOTypeChanged()
        {
            // Example: HoldingRegisters to Coils with ShortArray forces BooleanArray; Coils to
            // HoldingRegisters forces ShortArray, never ByteArray.
            if (IOType.SizeInBits() == 1 && DataFormat != ModbusDataFormatType.BooleanArray)
            {
                DataFormat = ModbusDataFormatType.BooleanArray;
            }
            else if (IOType.SizeInBits() == 16 && DataFormat == ModbusDataFormatType.BooleanArray)
            {
                DataFormat = ModbusDataFormatType.ShortArray;
            }
        }

        private void VerifyInputsAndProperties(Object valuesToWrite)
        {
            if (valuesToWrite == null)
            {
                // The first argument is the parameter name, here the pin's name.
                throw new ArgumentNullException("Values to write", "Values to write cannot be null.");
            }

            if (IOType.SizeInBits() == 1 && DataFormat != ModbusDataFormatType.BooleanArray)
            {
                throw new InvalidOperationException(String.Format("This operation can only performed on {0}-bit IO units.", 16));
            }

            if (IOType.SizeInBits() == 16 && DataFormat == ModbusDataFormatType.BooleanArray)
            {
                throw new InvalidOperationException(String.Format("This operation can only performed on {0}-bit IO units.", 1));
            }
        }

        private void WriteData(ModbusClientBase device, Object valuesToWrite)
        {
            // Each cast throws InvalidCastException if the pin holds another array type. A format
            // outside these cases makes no device call.
            switch (DataFormat)
            {
                case ModbusDataFormatType.BooleanArray:
                    WriteData(device, (Boolean[]) valuesToWrite);
                    break;
                case ModbusDataFormatType.ShortArray:
                    WriteData(device, (Int16[]) valuesToWrite);
                    break;
                case ModbusDataFormatType.ByteArray:
                    WriteData(device, (Byte[]) valuesToWrite);
                    break;
            }
        }

        /// <summary>
        /// Synchronously a single element uses the single-coil write and any other length uses the
        /// multiple write, so an empty array reaches WriteMultipleCoils.
        /// </summary>
        private void WriteData(ModbusClientBase device, Boolean[] bitsToWrite)
        {
            if (IsAsync)
            {
                device.WriteMultipleCoilsAsync(StartingAddress, bitsToWrite);
            }
            else
            {
                if (bitsToWrite.Length == 1)
                {
                    device.WriteSingleCoil(StartingAddress, bitsToWrite[0]);
                }
                else
                {
                    device.WriteMultipleCoils(StartingAddress, bitsToWrite);
                }
            }
        }

        /// <summary>
        /// Same split as for coils. Example: two registers go through WriteMultipleRegisters, one
        /// through WriteSingleRegister.
        /// </summary>
        private void WriteData(ModbusClientBase device, Int16[] registersToWrite)
        {
            if (IsAsync)
            {
                device.WriteMultipleRegistersAsync(StartingAddress, registersToWrite);
            }
            else
            {
                if (registersToWrite.Length == 1)
                {
                    device.WriteSingleRegister(StartingAddress, registersToWrite[0]);
                }
                else
                {
                    device.WriteMultipleRegisters(StartingAddress, registersToWrite);
                }
            }
        }

        private void WriteData(ModbusClientBase device, Byte[] bytesToWrite)
        {
            // Each register takes two bytes, so an odd length cannot fill the last one and is
            // rejected before any write.
            if (bytesToWrite.Length%2 != 0)
            {
                throw new InvalidOperationException("Cannot convert odd number of bytes into registers");
            }

            var registers = new short[bytesToWrite.Length/2];
            // The bytes are copied in host byte order. Example: on a little-endian host 0x34, 0x12
            // becomes register 0x1234; the result then takes the register path, including the
            // single-register case for two bytes.
            Buffer.BlockCopy(bytesToWrite, 0, registers, 0, bytesToWrite.Length);
            WriteData(device, registers);
        }
        #endregion

        #region Private fields

        /// <summary>
        /// Defaults are BooleanArray, Coils, synchronous and address 0.
        /// </summary>
        private ModbusDataFormatType _dataFormat;
        private WriteableModbusIOType _ioType;
        private Boolean _isAsync;
        private Int32 _startingAddress;
        #endregion
    }
}
