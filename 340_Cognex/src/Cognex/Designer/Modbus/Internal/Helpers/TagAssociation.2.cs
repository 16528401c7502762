/*
 * Binds one tag to a block of Count Modbus units, starting at StartingAddress on a parent server,
 * and keeps the tag and the device in sync in both directions. A change to the tag value calls
 * WriteDataToDevice, which converts the value by Format into bits or registers and writes them. A
 * completed write request on the parent runs CheckTagNeedsUpdate, and on overlap
 * UpdateTagFromDevice reads the block back into the tag. Register data passes through
 * ApplyDataFormat, so the server's byte-swap and endianness settings apply the same way on reads
 * and writes. The Parent and TagProxy setters own the event subscriptions, so these properties
 * must be set rather than their backing fields.
 */
using System;
using System.Collections;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Devices;
using Cognex.Designer.Modbus.Internal.Devices;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Modbus.Internal.Helpers
{
    /// <summary>
    /// Only the DataMember properties are serialized, in the listed Order; the parent and the tag
    /// proxy are not. Deserializing TagName goes through its setter, which subscribes to the tag.
    /// </summary>
    [DataContract(Name = "TagAssociation")]
    public class TagAssociation
    {
        private static readonly ILogger Logger = LogManager.GetLogger<TagAssociation>();
        private ModbusServerBase _parent;
        private ITagProxy _tagProxy;

        /// <summary>
        /// Bit index used only by the Boolean format on 16-bit units. The register's two bytes form
        /// a 16-bit BitArray, so valid values are 0 to 15; on a little-endian machine, BitOffset 2
        /// of register 0x0004 reads true.
        /// </summary>
        [DataMember(Order = 5)]
        public int BitOffset { get; set; }

        /// <summary>
        /// Number of units (bits or registers) read from and written to the device; writes pad or
        /// truncate the tag data to exactly this many.
        /// </summary>
        [DataMember(Order = 4)]
        public int Count { get; set; }

        [DataMember(Order = 6)]
        public TagAssociationFormatType Format { get; set; }

        [DataMember(Order = 2)]
        public ModbusIOType IOType { get; set; }

        [DataMember(Order = 3)]
        public int StartingAddress { get; set; }

        public bool TagAvailable
        {
            get
            {
                return TagProxy != null && TagProxy.IsConnected;
            }
        }

        /// <summary>
        /// The name is read from the proxy's source handle, so it is null when there is no proxy.
        /// Setting an equal name does nothing, null drops the proxy, and any other name subscribes
        /// through Host.Tags, with events rewired in the TagProxy setter.
        /// </summary>
        [DataMember(Order = 1)]
        public string TagName
        {
            get
            {
                if (TagProxy == null)
                    return null;

                return TagProxy.SourceHandle.Name;
            }
            set
            {
                if (TagName == value)
                    return;

                TagProxy = value != null ?
                    Host.Tags.SubscribeToTag(value) :
                    null;
            }
        }

        /// <summary>
        /// This setter does not compare values, but reassigning the same server detaches and then
        /// reattaches the handler, so only one subscription remains.
        /// </summary>
        internal ModbusServerBase Parent
        {
            get
            {
                return _parent;
            }
            set
            {
                var oldValue = _parent;
                _parent = value;

                OnParentChanged(oldValue, _parent);
            }
        }

        /// <summary>
        /// The identity check stops the same proxy from being subscribed twice.
        /// </summary>
        private ITagProxy TagProxy
        {
            get
            {
                return _tagProxy;
            }
            set
            {
                if (_tagProxy == value)
                    return;

                var oldValue = _tagProxy;
                _tagProxy = value;

                OnTagChanged(oldValue, _tagProxy);
            }
        }

        public event EventHandler<NameChangedEventArgs> TagRenamed;

        /// <summary>
        /// Pushes the tag's current value. TagProxy is dereferenced outside any try block, so a
        /// subscribed tag is required.
        /// </summary>
        public bool UpdateDeviceFromTag()
        {
            return WriteDataToDevice(TagProxy.Value);
        }

        /// <summary>
        /// Returns false when the server is disconnected, when the tag is read-only, or when
        /// anything in the read or conversion throws. The unit size of IOType selects the bit path
        /// or the register path.
        /// </summary>
        public bool UpdateTagFromDevice()
        {
            try
            {
                // A null Parent throws here and is caught, and the log line tolerates the missing
                // parent.
                if (!Parent.IsConnected)
                {
                    Logger.Warn($"Cannot read data from a disconnected Device.");
                    return false;
                }

                if (TagProxy.IsReadOnly)
                {
                    Logger.Error($"Readonly Tags cannot be updated.");
                    return false;
                }

                if (IOType.SizeInBits() == 1)
                {
                    UpdateTagFromBits();
                }
                else
                {
                    UpdateTagFromRegisters();
                }
            }
            catch (Exception e)
            {
                Logger.Error($"Could not update Tag '{TagName}' from device '{Parent?.Name}': {e.Message}");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Clearing Parent removes the WriteRequestCompleted handler, and clearing TagName drops
        /// the proxy along with its value and name handlers, so the association stops reacting to
        /// either side.
        /// </summary>
        internal void Disconnect()
        {
            Parent = null;
            TagName = null;
        }

        protected virtual void OnTagRenamed(NameChangedEventArgs e)
        {
            TagRenamed?.Invoke(this, e);
        }

        /// <summary>
        /// Both settings act on one flag: reversing the register order also marks the bytes for
        /// reversal, and the server's byte swapping flips that mark. For registers {0x1122,
        /// 0x3344}, endianness alone gives {0x4433, 0x2211}, byte swapping alone gives {0x2211,
        /// 0x4433}, and both together give {0x3344, 0x1122}. Each result undoes itself when applied
        /// again, so the same call serves reads and writes. The registers parameter is passed by
        /// ref because the reversal builds a new array.
        /// </summary>
        private void ApplyDataFormat(ref short[] registers)
        {
            // Swap order if needed to be sent to target Modbus just like the user is expecting.
            bool shouldApplyEndianness = false;

            if (Format.IsEndiannessApplied())
            {
                if (Parent.Endianness.IsDifferent())
                {
                    registers = Enumerable.Reverse(registers).ToArray();
                    shouldApplyEndianness = true;
                }
            }

            if (Format.IsByteSwappingApplied() && Parent.ByteSwapping)
                shouldApplyEndianness = !shouldApplyEndianness;

            if (shouldApplyEndianness)
            {
                for (int registerIndex = 0; registerIndex < registers.Length; registerIndex++)
                    registers[registerIndex] = ReverseBytes(registers[registerIndex]);
            }
        }

        private bool CheckTagNeedsUpdate(ModbusFunctionEventArgs eventArgs)
        {
            // Cannot update null tags.
            if (TagProxy == null)
                return false;

            // Cannot update read-only tags.
            if (TagProxy.IsReadOnly)
                return false;

            // The I/O units must be the same.
            if (IOType != eventArgs.IOType)
                return false;

            // The range of written units should be taken into account.
            if (eventArgs.Address >= (StartingAddress + Count))
                return false;

            // Start 10 with Count 5 covers addresses 10 to 14. A write at 15 fails the check
            // above, while a write at 5 with count 5 gives 10 > 10, which is false, so it still
            // triggers an update.
            if (StartingAddress > (eventArgs.Address + eventArgs.Count))
                return false;

            return true;
        }

        /// <summary>
        /// Performs the same conversions as Conversion.ConvertByteArrayToTagType, but chosen by
        /// Format. Boolean and BooleanArray, like any format not listed, yield null; the register
        /// path handles both before calling this.
        /// </summary>
        private object ConvertFromByteArray(byte[] bytes)
        {
            object result = null;

            if (Format == TagAssociationFormatType.Short)
            {
                result = BitConverter.ToInt16(bytes, 0);
            }
            else if (Format == TagAssociationFormatType.UShort)
            {
                result = BitConverter.ToUInt16(bytes, 0);
            }
            else if (Format == TagAssociationFormatType.Int)
            {
                result = BitConverter.ToInt32(bytes, 0);
            }
            else if (Format == TagAssociationFormatType.UInt)
            {
                result = BitConverter.ToUInt32(bytes, 0);
            }
            else if (Format == TagAssociationFormatType.Single)
            {
                result = BitConverter.ToSingle(bytes, 0);
            }
            else if (Format == TagAssociationFormatType.Double)
            {
                result = BitConverter.ToDouble(bytes, 0);
            }
            else if (Format == TagAssociationFormatType.Ascii)
            {
                result = Encoding.ASCII.GetString(bytes);
            }
            else if (Format == TagAssociationFormatType.ByteArray)
            {
                result = bytes;
            }
            else if (Format == TagAssociationFormatType.ShortArray)
            {
                short[] values = new short[bytes.Length / 2];
                Buffer.BlockCopy(bytes, 0, values, 0, bytes.Length);
                result = values;
            }

            return result;
        }

        /// <summary>
        /// Convert.To* checks ranges, so 40000 with Format Short throws OverflowException, which
        /// WriteDataToDevice logs and reports as false.
        /// </summary>
        private byte[] ConvertToByteArray(object data)
        {
            byte[] result = null;

            if (Format == TagAssociationFormatType.Short)
            {
                result = BitConverter.GetBytes(Convert.ToInt16(data));
            }
            else if (Format == TagAssociationFormatType.UShort)
            {
                result = BitConverter.GetBytes(Convert.ToUInt16(data));
            }
            else if (Format == TagAssociationFormatType.Int)
            {
                result = BitConverter.GetBytes(Convert.ToInt32(data));
            }
            else if (Format == TagAssociationFormatType.UInt)
            {
                result = BitConverter.GetBytes(Convert.ToUInt32(data));
            }
            else if (Format == TagAssociationFormatType.Single)
            {
                result = BitConverter.GetBytes(Convert.ToSingle(data));
            }
            else if (Format == TagAssociationFormatType.Double)
            {
                result = BitConverter.GetBytes(Convert.ToDouble(data));
            }
            else if (Format == TagAssociationFormatType.Ascii)
            {
                result = Encoding.ASCII.GetBytes(Convert.ToString(data));
            }
            else if (Format == TagAssociationFormatType.ByteArray)
            {
                result = (byte[])data;
            }
            else if (Format == TagAssociationFormatType.ShortArray)
            {
                short[] values = (short[])data;
                result = new byte[values.Length * 2];
                Buffer.BlockCopy(values, 0, result, 0, result.Length);
            }

            return result;
        }

        /// <summary>
        /// A value that is already of a compatible type is kept. Any other value goes through
        /// Convert.ChangeType, which needs an IConvertible value, so arrays throw
        /// InvalidCastException unless the tag type already matches them.
        /// </summary>
        private object ConverValueForTag(object value)
        {
            if (TypeHelper.IsSubType(value.GetType(), TagProxy.Type))
            {
                return value;
            }
            else
            {
                return Convert.ChangeType(value, TagProxy.Type);
            }
        }

        /// <summary>
        /// Any overlapping write reads back the whole associated block, not only the written
        /// values, and the result of that read is ignored here.
        /// </summary>
        private void HandleParentWriteRequestCompleted(object sender, ModbusFunctionEventArgs e)
        {
            if (CheckTagNeedsUpdate(e))
                UpdateTagFromDevice();
        }

        private void HandleTagNameChanged(object sender, NameChangedEventArgs e)
        {
            OnTagRenamed(e);
        }

        /// <summary>
        /// Failures are only logged inside WriteDataToDevice; this handler does not revert the tag.
        /// </summary>
        private void HandleTagValueChanged(object sender, ValueChangedEventArgs e)
        {
            WriteDataToDevice(e.CurrentValue);
        }

        /// <summary>
        /// True when the server may change bytes, in which case the raw register shortcuts for
        /// Short, UShort and ShortArray are skipped.
        /// </summary>
        private bool IsBytesFormatted()
        {
            return Parent.ByteSwapping ||
                   Parent.Endianness.IsDifferent();
        }

        private void OnParentChanged(ModbusServerBase oldValue, ModbusServerBase newValue)
        {
            if (oldValue != null)
                oldValue.WriteRequestCompleted -= HandleParentWriteRequestCompleted;

            if (newValue != null)
                newValue.WriteRequestCompleted += HandleParentWriteRequestCompleted;
        }

        private void OnTagChanged(ITagProxy oldValue, ITagProxy newValue)
        {
            if (oldValue != null)
            {
                oldValue.LowPriorityValueChanged -= HandleTagValueChanged;
                oldValue.SourceHandle.NameChanged -= HandleTagNameChanged;
            }

            if (newValue != null)
            {
                newValue.LowPriorityValueChanged += HandleTagValueChanged;
                newValue.SourceHandle.NameChanged += HandleTagNameChanged;
            }
        }

        /// <summary>
        /// Swaps the two bytes of a register. For 0x1234, (0x1234 &lt;&lt; 8) + 0x12 = 0x123412,
        /// and the cast keeps the low 16 bits, 0x3412.
        /// </summary>
        private short ReverseBytes(short i)
        {
            var u = (ushort)i;
            return (short)((u << 8) + (u >> 8));
        }

        /// <summary>
        /// Boolean takes only the first bit read, even when Count is larger; BooleanArray passes
        /// the whole result to the tag.
        /// </summary>
        private void UpdateTagFromBits()
        {
            var bits = Parent.ReadBits(IOType, StartingAddress, Count);

            if (Format == TagAssociationFormatType.Boolean)
            {
                TagProxy.Value = ConverValueForTag(bits.First());
            }
            else if (Format == TagAssociationFormatType.BooleanArray)
            {
                TagProxy.Value = ConverValueForTag(bits);
            }
            else
            {
                throw new InvalidOperationException("1-bit size units can only be parsed as booleans or boolean arrays.");
            }
        }

        private void UpdateTagFromRegisters()
        {
            if (Format == TagAssociationFormatType.BooleanArray)
                throw new InvalidOperationException("16-bit size units cannot be parsed as boolean arrays.");

            short[] registers = Parent.ReadData(IOType, StartingAddress, Count);

            if (Format == TagAssociationFormatType.Boolean)
            {
                // Boolean reads the first register's raw bytes without ApplyDataFormat, matching
                // the read-modify-write in WriteRegistersToDevice. A BitOffset outside 0 to 15
                // throws, and UpdateTagFromDevice catches it.
                var regBits = new BitArray(BitConverter.GetBytes(registers.First()));
                TagProxy.Value = ConverValueForTag(regBits[BitOffset]);
            }
            else if (Format == TagAssociationFormatType.Short &&
                     !IsBytesFormatted())
            {
                TagProxy.Value = ConverValueForTag(registers.First());
            }
            else if (Format == TagAssociationFormatType.UShort &&
                     !IsBytesFormatted())
            {
                TagProxy.Value = ConverValueForTag((ushort)registers.First());
            }
            else if (Format == TagAssociationFormatType.ShortArray &&
                     !IsBytesFormatted())
            {
                TagProxy.Value = ConverValueForTag(registers);
            }
            else
            {
                // Copy the register array into a byte array.
                ApplyDataFormat(ref registers);
                var bytes = new byte[registers.Length * 2];
                Buffer.BlockCopy(registers, 0, bytes, 0, bytes.Length);

                // Use the converted value into the tag.
                var tagValue = ConverValueForTag(ConvertFromByteArray(bytes));
                // String tags are trimmed of trailing NUL padding. For example, Count 4 holding
                // "AB" yields 8 bytes, 'A', 'B' and six zeros, which read back as "AB".
                TagProxy.Value = TagProxy.Type == typeof(string) ?
                    tagValue.ToString().TrimEnd('\0') :
                    tagValue;
            }
        }

        private void WriteBitsToDevice(object data)
        {
            bool[] values;

            if (Format == TagAssociationFormatType.Boolean)
            {
                values = new bool[] { (bool)data };
            }
            else if (Format == TagAssociationFormatType.BooleanArray)
            {
                values = (bool[])data;
            }
            else
            {
                throw new InvalidOperationException("1-bit size units can only accept boolean or boolean arrays.");
            }

            // Copy the byte array into the register array.
            if (values.Length > Count)
                Logger.Warn($"{Parent.Name}: The bit array is too large for the storage alloced by {TagName}, data has been truncated.");

            // The device always receives Count bits, so with Count 8 and 3 values, bits 3 to 7 are
            // written as false. Buffer.BlockCopy counts bytes, which match elements here because a
            // bool is one byte.
            bool[] bits = new bool[Count];

            if (bits.Length == values.Length)
            {
                bits = values;
            }
            else
            {
                Buffer.BlockCopy(values, 0, bits, 0, Math.Min(values.Length, bits.Length));
            }

            Parent.WriteBits(IOType, StartingAddress, bits, true);
        }

        /// <summary>
        /// Checks run in order: with no parent yet it only traces, and a disconnected server or a
        /// null value logs and returns false. Conversion and write errors are caught and reported
        /// together with the Format.
        /// </summary>
        private bool WriteDataToDevice(object data)
        {
            if (Parent == null)
            {
                Logger.Trace("An associated Tag changed, but the device is not yet set for it.");
                return false;
            }

            if (!Parent.IsConnected)
            {
                Logger.Warn($"Cannot write data to a disconnected Device.");
                return false;
            }

            if (data == null)
            {
                Logger.Error($"{Parent.Name}: Cannot write null values into a Modbus storage. The value of {TagName} is null.");
                return false;
            }

            try
            {
                if (IOType.SizeInBits() == 1)
                {
                    WriteBitsToDevice(data);
                }
                else
                {
                    WriteRegistersToDevice(data);
                }
            }
            catch (Exception e)
            {
                Logger.Error($"{Parent.Name}: Could not convert the specified data into {Format} to write Tag {TagName}: {e.Message}");

                return false;
            }

            return true;
        }

        private void WriteRegistersToDevice(object data)
        {

            if (Format == TagAssociationFormatType.BooleanArray)
                throw new InvalidOperationException("16-bit size units cannot accept boolean arrays.");

            byte[] values;

            if (Format == TagAssociationFormatType.Boolean)
            {
                // We need to read the previous byte containing the bit we are going to change before writing it.
                var bits = new BitArray(BitConverter.GetBytes(Parent.ReadData(IOType, StartingAddress, 1)[0]));
                // Only the bit at BitOffset changes, so the other 15 bits of the register keep
                // their device values. When Count is above 1, the registers after the first are
                // written as zero.
                bits[BitOffset] = (bool)data;
                values = new byte[2];
                bits.CopyTo(values, 0);
            }
            else
            {
                // Convert the tag values into bytes.
                values = ConvertToByteArray(data);
            }

            // Copy the byte array into the register array.
            short[] registers = new short[Count];

            if (values.Length > registers.Length * 2)
                Logger.Warn($"{Parent.Name}: The assigned data is too large for the storage alloced by {TagName}, data has been truncated.");

            // Data is fitted to Count registers first, with short data zero-padded, and only then
            // formatted, so any register-order reversal works on exactly the Count registers that
            // are sent.
            Buffer.BlockCopy(values, 0, registers, 0, Math.Min(values.Length, registers.Length * 2));

            ApplyDataFormat(ref registers);

            Parent.WriteData(IOType, StartingAddress, registers, true);
        }
    }
}
