/*
 * Reads coils, discrete inputs, holding registers or input registers from the selected Modbus
 * client and writes the result to a single output pin named Data. IOType and DataFormat are kept
 * compatible: changing IOType may switch DataFormat, and changing DataFormat rebuilds the pin so
 * that its type follows the format. At execution the pairing is checked again. GetData then picks
 * a reader by format, and that reader picks the Modbus read by IOType, reading Count elements from
 * StartingAddress.
 */
using System;
using System.Linq.Expressions;
using Cognex.Designer.Core;
using Cognex.Designer.Modbus.Internal.Devices;
using Cognex.Designer.Modbus.Internal.Helpers;
using Cognex.Designer.Sequences;
using ModbusDataFormatTypeExtensions;
using ModbusIOTypeExtensions;

namespace Cognex.Designer.Modbus.Internal.Blocks
{
    [Category("Communication.Modbus", "Communication")]
    [DisplayName("Read Data")]
    [Description(
        "This block reads the data of a remote Modbus Server which is connected with the selected Modbus Client Device.")]
    public class ReadDataBlock : ModbusClientBlock
    {
        int _count;
        ModbusDataFormatType _dataFormat;
        ModbusIOType _ioType;
        int _startingAddress;

        public ReadDataBlock()
        {
            // The pin is created here from the initial DataFormat, so the block has a Data output
            // before any property is set.
            UpdateOutputPins();
        }


        [Order(4)]
        [Saved]
        [Category("Common")]
        [DisplayName("Count")]
        [BlockProperty(ConfigurationOption.EditableInRuntimeMode, ConfigurationOption.EditableInRuntimeMode)]
        public int Count
        {
            get => _count;
            set
            {
                if (_count == value)
                    return;

                _count = value;
                OnPropertyChanged(() => Count);
            }
        }

        [Order(2)]
        [Saved]
        [Category("Common")]
        [DisplayName("Data Format")]
        [BlockProperty(ConfigurationOption.EditableInConfigurationMode, ConfigurationOption.EditableInConfigurationMode)]
        public ModbusDataFormatType DataFormat
        {
            get => _dataFormat;
            set
            {
                if (_dataFormat == value)
                    return;

                _dataFormat = value;
                // The pin's Type comes from the format, so the old pin is replaced rather than
                // edited.
                ReplaceOutputPins();

                OnPropertyChanged(() => DataFormat);
            }
        }

        [Order(1)]
        [Saved]
        [Category("Common")]
        [DisplayName("IO Type")]
        [BlockProperty(ConfigurationOption.EditableInConfigurationMode, ConfigurationOption.EditableInConfigurationMode)]
        public ModbusIOType IOType
        {
            get => _ioType;
            set
            {
                if (_ioType == value)
                    return;

                _ioType = value;

                // This runs after the field is stored because UpdateIOType reads IOType. Any
                // format change it makes goes through the DataFormat setter and therefore also
                // replaces the pin.
                UpdateIOType();

                OnPropertyChanged(() => IOType);
            }
        }

        [Order(3)]
        [Saved]
        [Category("Common")]
        [DisplayName("Starting Address")]
        [BlockProperty(ConfigurationOption.EditableInRuntimeMode, ConfigurationOption.EditableInRuntimeMode)]
        public int StartingAddress
        {
            get => _startingAddress;
            set
            {
                if (_startingAddress == value)
                    return;

                _startingAddress = value;
                OnPropertyChanged(() => StartingAddress);
            }
        }

        protected override void ExecuteBlock(ModbusClientBase device)
        {
            // DataFormat can be set on its own to a value that does not suit IOType, so the
            // pairing is checked here and a mismatch throws before any read.
            ValidateSettings();

            Outputs["Data"].Value = GetData(device);
        }

        void UpdateOutputPins()
        {
            // Update output pin 
            Outputs.Add("Data", new Pin
            {
                Index = int.MaxValue,
                IsInput = false,
                Name = "Data",
                Parent = this,
                Type = ModbusDataFormatTypeExtensions2.GetSystemType(DataFormat)
            });
            Outputs.NotifyPinOrderChanged();
        }

        void ReplaceOutputPins()
        {
            // Removing first keeps a single Data pin, because UpdateOutputPins adds a new one
            // under the same name.
            Outputs.Remove("Data");
            UpdateOutputPins();
        }

        void UpdateIOType()
        {
            // A 1-bit IO type forces BooleanArray, while a 16-bit type replaces only BooleanArray,
            // with ShortArray. For example, moving to a 1-bit type from ByteArray gives
            // BooleanArray, and moving back to a 16-bit type then gives ShortArray rather than
            // ByteArray.
            if (ModbusIOTypeExtensions2.GetBitsPerElement(IOType) == 1
                && DataFormat != ModbusDataFormatType.BooleanArray)
                DataFormat = ModbusDataFormatType.BooleanArray;
            else if (ModbusIOTypeExtensions2.GetBitsPerElement(IOType) == 16
                     && DataFormat == ModbusDataFormatType.BooleanArray)
                DataFormat = ModbusDataFormatType.ShortArray;
        }

        bool[] GetBooleanData(ModbusClientBase e)
        {
            // Every IOType other than Coils falls through to ReadDiscreteInputs.
            return IOType switch
            {
                ModbusIOType.Coils => e.ReadCoils(StartingAddress, Count),
                _ => e.ReadDiscreteInputs(StartingAddress, Count)
            };
        }

        byte[] GetByteData(ModbusClientBase e)
        {
            var data = GetWordData(e);
            // A null register result gives a null output instead of an exception.
            if (data == null)
                return null;

            // Each short takes two bytes, copied in the platform's in-memory byte order; for
            // example, Count 3 yields 6 bytes.
            var buf = new byte[data.Length * 2];
            Buffer.BlockCopy(data, 0, buf, 0, buf.Length);

            return buf;
        }

        object GetData(ModbusClientBase e)
        {
            var readFormat = DataFormat;
            // Only the three array formats are handled, and any other value throws.
            return readFormat switch
            {
                ModbusDataFormatType.BooleanArray => GetBooleanData(e),
                ModbusDataFormatType.ShortArray => GetWordData(e),
                ModbusDataFormatType.ByteArray => GetByteData(e),
                _ => throw new InvalidOperationException()
            };
        }


        short[] GetWordData(ModbusClientBase e)
        {
            // Every IOType other than HoldingRegisters falls through to ReadInputRegisters.
            return IOType switch
            {
                ModbusIOType.HoldingRegisters => e.ReadHoldingRegisters(StartingAddress, Count),
                _ => e.ReadInputRegisters(StartingAddress, Count)
            };
        }

        void ValidateSettings()
        {
            // The 16 and 1 in the messages give the bit width of the chosen DataFormat, which is
            // the opposite of the IO type's width.
            if (ModbusIOTypeExtensions2.GetBitsPerElement(this.IOType) == 1
                && this.DataFormat != ModbusDataFormatType.BooleanArray)
                throw new InvalidOperationException(string.Format("The DataFormat value is set to a {0} bit format which does not match the IO Type.", 16));

            if (ModbusIOTypeExtensions2.GetBitsPerElement(this.IOType) == 16
                && this.DataFormat == ModbusDataFormatType.BooleanArray)
                throw new InvalidOperationException(string.Format("The DataFormat value is set to a {0} bit format which does not match the IO Type.", 1));
        }
    }
}
