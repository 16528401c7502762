 /*
  * Reads a run of Modbus units from a client device and publishes them on an output pin named
  * "Values". IOType picks the data table and DataFormat picks the array shape. The IOType setter
  * pulls DataFormat into line with the unit size, and every DataFormat change rebuilds the pin so
  * its type follows the format. At execution VerifyProperties rejects a mismatched pair, then
  * ReadData dispatches on DataFormat to a bit, register or byte read, all using StartingAddress
  * and Count.
  */
 using System;
using System.Collections.Generic;
using Cognex.Designer.Core;
using Cognex.Designer.Modbus.Internal.Devices;
using Cognex.Designer.Modbus.Internal.Helpers;
using Cognex.Designer.Sequences;

namespace Cognex.Designer.Modbus.Internal.Blocks
{
    [DisplayName("Read Data")]
	[Category("Communication.Modbus")]
	[Description("This block reads the data of a remote Modbus Server which is connected with the selected Modbus Client Device.")]
	public class ReadDataBlock : ModbusClientBlock
    {
        /// <summary>
        /// The pin is created from the field defaults, so a new block starts with BooleanArray
        /// (enum value 0) against Coils (value 0), a matching pair.
        /// </summary>
        public ReadDataBlock()
        {
            GenerateValuePin();
        }

        #region Properties

        /// <summary>
        /// Number of units passed unchanged to every device read; nothing here checks its range, so
        /// zero or a negative value reaches the device as is.
        /// </summary>
        [Saved]
        [DisplayName("Count")]
        [Category("Common")]
        [BlockProperty(ConfigurationOption.Editable, ConfigurationOption.Editable)]
        [Order(4)]
        public int Count
        {
            get { return _count; }
            set
            {
                if (_count == value)
                {
                    return;
                }

                _count = value;
                OnPropertyChanged(() => Count);
            }
        }

        /// <summary>
        /// The setter rebuilds the output pin before raising the change, so listeners already see
        /// the pin with the new type.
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
        /// OnIOTypeChanged may assign DataFormat, so a DataFormat change, with its pin rebuild and
        /// notification, can fire before the IOType notification.
        /// </summary>
        [Saved]
        [DisplayName("IO Type")]
        [Category("Common")]
        [BlockProperty(ConfigurationOption.None, ConfigurationOption.None)]
        [Order(1)]
        public ModbusIOType IOType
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

        [Saved]
        [DisplayName("Starting Address")]
        [Category("Common")]
        [BlockProperty(ConfigurationOption.Editable, ConfigurationOption.Editable)]
        [Order(3)]
        public int StartingAddress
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
            // Checking first means a mismatched IOType and DataFormat throws before any request
            // reaches the device.
            VerifyProperties();
            // The output is overwritten on each run; for ByteArray it is null when the register
            // read returned null.
            Outputs["Values"].Value = ReadData(device);
        }

        #endregion


        #region Private Methods

        private void GenerateValuePin()
        {
            // The pin type comes from the current _dataFormat, so this must run after the field
            // holds its new value.
            Outputs.Add("Values", new Pin
                                  {
                                      Index = int.MaxValue,
                                      IsInput = false,
                                      Name = "Values",
                                      Parent = this,
                                      Type = _dataFormat.ToType()
                                  });
            Outputs.NotifyPinOrderChanged();
        }

		private void OnDataFormatChanged()
        {
            // The pin's Type is set only when the pin is created, so a format change replaces the
            // pin instead of editing it.
            Outputs.Remove("Values");
            GenerateValuePin();
        }

        private void OnIOTypeChanged()
        {
            // 1-bit tables must use BooleanArray and 16-bit tables any other format. Example:
            // Coils to HoldingRegisters with BooleanArray gives ShortArray, but InputRegisters to
            // HoldingRegisters with ByteArray keeps ByteArray.
            if (IOType.SizeInBits() == 1 && DataFormat != ModbusDataFormatType.BooleanArray)
            {
                DataFormat = ModbusDataFormatType.BooleanArray;
            }
            else if (IOType.SizeInBits() == 16 && DataFormat == ModbusDataFormatType.BooleanArray)
            {
                DataFormat = ModbusDataFormatType.ShortArray;
            }
        }

        /// <summary>
        /// Every IOType other than Coils reads discrete inputs; VerifyProperties keeps register
        /// types from reaching here.
        /// </summary>
        private Boolean[] ReadBits(ModbusClientBase device)
        {
                return IOType == ModbusIOType.Coils
                    ? device.ReadCoils(StartingAddress, Count)
                    : device.ReadDiscreteInputs(StartingAddress, Count);
        }

        /// <summary>
        /// Buffer.BlockCopy copies each register's memory in host byte order. Example: Count 3
        /// gives 6 bytes, and on a little-endian host register 0x1234 becomes 0x34 then 0x12.
        /// </summary>
        private Byte[] ReadBytes(ModbusClientBase device)
        {
            var shorts = ReadRegisters(device);

            if (shorts == null)
            {
                return null;
            }

            var bytes = new Byte[shorts.Length * 2];
            Buffer.BlockCopy(shorts, 0, bytes, 0, bytes.Length);
            return bytes;
        }

        /// <summary>
        /// A DataFormat value outside the three cases throws instead of returning a value.
        /// </summary>
        private Object ReadData(ModbusClientBase device)
        {
            switch (DataFormat)
            {
                case ModbusDataFormatType.BooleanArray:
                    return ReadBits(device);
                case ModbusDataFormatType.ShortArray:
                    return ReadRegisters(device);
                case ModbusDataFormatType.ByteArray:
                    return ReadBytes(device);
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Every IOType other than HoldingRegisters reads input registers, so only the verify step
        /// keeps bit tables away.
        /// </summary>
        private Int16[] ReadRegisters(ModbusClientBase device)
        {
                return IOType == ModbusIOType.HoldingRegisters
                    ? device.ReadHoldingRegisters(StartingAddress, Count)
                    : device.ReadInputRegisters(StartingAddress, Count);
    }

        private void VerifyProperties()
        {
            if (IOType.SizeInBits() == 1 && DataFormat != ModbusDataFormatType.BooleanArray)
            {
                // The message names the unit size the chosen format needs, 16 bits here because a
                // register format was set on a 1-bit table.
                throw new InvalidOperationException(String.Format("This operation can only performed on {0}-bit IO units.", 16));
            }

            if (IOType.SizeInBits() == 16 && DataFormat == ModbusDataFormatType.BooleanArray)
            {
                throw new InvalidOperationException(String.Format("This operation can only performed on {0}-bit IO units.", 1));
            }
        }
		
		#endregion

        #region Private fields

        /// <summary>
        /// Count and address default to 0 and are passed through without adjustment.
        /// </summary>
        private Int32 _count;
        private ModbusDataFormatType _dataFormat;
        private ModbusIOType _ioType;
        private Int32 _startingAddress;
        #endregion
    }
}
