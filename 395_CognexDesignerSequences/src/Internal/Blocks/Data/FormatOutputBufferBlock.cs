/*
 * Builds a byte array for sending to a PLC from a configurable list of field descriptions, each
 * with a name, type, offset and length. Each field's value comes either from an input pin or from
 * the value stored in its description. On execution the block first checks that the format fits in
 * the array length. It then validates each value, converts the non-bit fields to bytes and places
 * them at their offsets, sets the bit fields on top, and publishes the result through Data.
 * Setting DataFormat moves the array-length subscription to the new collection and rebuilds the
 * input pins from it.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Sequences.Internal.Blocks.Helpers;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

namespace Cognex.Designer.Sequences.Internal.Blocks.Data
{
    /// <summary>
    /// Block combining a set of variables into a buffer.
    /// This is used for data exchange with external systems like PLCs.
    /// </summary>
    [Description("Combining a set of variables into a byte array.")]
    [Category("Communication.Factory Protocol")]
    [DisplayName("Format PLC Output Data")]
    [TypeName("FormatOutputBufferBlock")]
    [FixedPinConfiguration]
    public class FormatOutputBufferBlock : ConfigurableBlock
    {
        /// <summary>
        /// Backing store for the output buffer; it stays null until the first execution.
        /// </summary>
        byte[] data;

        [DisplayName("Data")]
        [BlockProperty(ConfigurationOption.Output, ConfigurationOption.Output)]
        [Category("Common")]
        public byte[] Data
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Arrays compare by reference here, and ExecuteSequence always allocates a new
                // buffer, so every run raises a change notification even when the bytes are
                // identical.
                if (this.data != value)
                {
                    this.data = value;

                    OnPropertyChanged(() => this.Data);
                }
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.data;
            }
        }

        FormatBufferDataDescriptionCollection dataFormat;

        [Category("Common")]
        [DisplayName("Data Format")]
        [TypeEditor("dataDescriptionCollection", FormatBufferDataDescriptionCollectionEditMode.OutputBuffer)]
        [BlockProperty(ConfigurationOption.Editable, ConfigurationOption.Editable)]
        [Saved]
        public FormatBufferDataDescriptionCollection DataFormat
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.dataFormat;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The object cast forces a reference comparison, so an operator overload on the
                // collection type cannot take part.
                if ((object)this.dataFormat != value)
                {
                    var old = this.dataFormat;

                    // A null assignment becomes an empty collection, so ArrayLength and
                    // ExecuteSequence can dereference the new format.
                    this.dataFormat = value ?? new FormatBufferDataDescriptionCollection();

                    // The previous collection is passed along so its ArrayLengthChanged handler
                    // can be detached.
                    SetArrayLengthChange(old, this.dataFormat);

                    OnPropertyChanged(() => this.DataFormat);
                }
            }
        }

        [Category("Common")]
        [DisplayName("Array Length")]
        [TypeEditor("int", 0, int.MaxValue)]
        [BlockProperty(ConfigurationOption.Editable, ConfigurationOption.Editable)]
        public int ArrayLength
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // There is no separate field; the length lives on the DataFormat collection, so
                // replacing DataFormat also replaces the array length.
                return this.DataFormat.ArrayLength;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.DataFormat.ArrayLength = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ExecuteSequence()
        {
            // Calculate needed buffer lenght and check if buffer is big enough!
            this.CalculateNeededBufferLength();

            // The buffer is sized by ArrayLength, not by the needed length, so any bytes past the
            // last field stay zero.
            var buffer = new byte[this.ArrayLength];
            // Each value is resolved once and keyed by field name; ToDictionary throws
            // ArgumentException if two descriptions share a name.
            var per = this.DataFormat.InnerList.ToDictionary(x => x.Name, x => GetDescriptionValue(x));

            // Byte-level fields are written first because the bit pass rebuilds the buffer from a
            // BitArray made of these bytes; reversing the order would let the byte copies
            // overwrite the bits.
            foreach (var desc in this.DataFormat.InnerList.Where(x => x.Type != DataType.Bit))
            {
                ValidateData(desc, per[desc.Name]);

                // ConvertFormatType returns the bytes after the PLC format settings are applied;
                // for example, a UInt16 field at offset 4 fills bytes 4 and 5.
                byte[] bytes = ConvertFormatType(per[desc.Name], desc.Type);

                // CopyTo throws if the converted bytes run past the end of the buffer; shorter
                // text or byte arrays leave the rest of their slot zero.
                bytes.CopyTo(buffer, desc.Offset);
            }

            // Process also bit inputs!
            var bitArray = new BitArray(buffer);

            // BitArray built from bytes puts bit 0 in the least significant bit of byte 0, so
            // index Offset*8+BitAddress addresses the right bit; for example, Offset 2 and
            // BitAddress 3 give index 19, which is mask 0x08 in byte 2.
            foreach (var desc in this.DataFormat.InnerList.Where(x => x.Type == DataType.Bit))
            {
                ValidateData(desc, per[desc.Name]);

                // The unboxing cast requires the value to be a boxed bool and throws otherwise.
                bitArray.Set(desc.Offset * 8 + desc.BitAddress, (bool)per[desc.Name]);
            }

            // Copying back the whole array keeps the bytes written earlier, because the BitArray
            // was built from them and only the bit fields changed.
            bitArray.CopyTo(buffer, 0);

            this.Data = buffer;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        object GetDescriptionValue(FormatBufferDataDescription desc)
        {
            // Fields exposed as pins take the current input value; all other fields use the value
            // stored in the description.
            if (desc.ShowAsPin)
            {
                return this.Inputs[desc.Name].Value;
            }

            return desc.Value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void CalculateNeededBufferLength()
        {
            // The needed length is the end of the field with the greatest offset; an empty format
            // yields 0 and always passes.
            var lastFormatElement = this.DataFormat.InnerList.OrderBy(x => x.Offset).LastOrDefault();

            int neededBufferLength = 0;

            if (lastFormatElement != null)
            {
                neededBufferLength = lastFormatElement.Offset + lastFormatElement.Length;
            }

            if (neededBufferLength > this.ArrayLength)
            {
                throw new InvalidOperationException("Needed buffer size for data format is bigger then array length.");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void ValidateData(FormatBufferDataDescription desc, object value)
        {
            // A field whose pin type is a value type must have a value, while reference-typed
            // fields may be null and skip the later checks.
            if (desc.Type.ToPinType().IsValueType
                && value == null)
            {
                throw new InvalidOperationException(
                    string.Format(
                        "No value is set for {0}.",
                        desc.Name));
            }

            if (desc.Type == DataType.ByteArray
                && value != null)
            {
                // Byte arrays and text are limited to the field length; ASCII encoding gives one
                // byte per character, so the character count equals the byte count.
                if (((byte[])value).Length > desc.Length)
                {
                    throw new InvalidOperationException(
                        string.Format(
                            Resources.PlcIOBlockStringMessages.ByteArrayOffsetExceed,
                            desc.Name));
                }
            }

            if (desc.Type == DataType.ASCIIText
                && value != null)
            {
                if (((string)value).Length > desc.Length)
                {
                    throw new InvalidOperationException(
                        string.Format(
                            Resources.PlcIOBlockStringMessages.ByteArrayOffsetExceed,
                            desc.Name));
                }
            }

            // Each call acts only when the type matches, so at most one applies. Each check uses a
            // wider type than the target so both limits fit, e.g. 70000 for UInt16 compares as an
            // int and fails the range test. Types not listed here are range-checked only by the
            // later Convert call, which throws OverflowException.
            CheckValue<int>(DataType.UInt16, desc, value, UInt16.MinValue, UInt16.MaxValue);
            CheckValue<long>(DataType.UInt32, desc, value, UInt32.MinValue, UInt32.MaxValue);
            CheckValue<decimal>(DataType.UInt64, desc, value, UInt64.MinValue, UInt64.MaxValue);
            CheckValue<double>(DataType.Single, desc, value, float.MinValue, float.MaxValue);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void CheckValue<T>(DataType type, FormatBufferDataDescription desc, object value, T min, T max) where T : IComparable
        {
            if (desc.Type == type && value != null)
            {
                // ChangeType uses the invariant culture, so string values parse with '.' as the
                // decimal separator; it throws if the value cannot be converted to T at all.
                T castValue = (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);

                if (castValue.CompareTo(min) < 0 || castValue.CompareTo(max) > 0)
                {
                    throw new InvalidOperationException(
                        string.Format(
                            Resources.PlcIOBlockStringMessages.ValueOutOfRange,
                            desc.Name));
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetArrayLengthChange(FormatBufferDataDescriptionCollection old, FormatBufferDataDescriptionCollection dataFormat)
        {
            // Detaching stops the old collection from raising ArrayLength changes on this block.
            if (old != null)
                old.ArrayLengthChanged -= ItemCollection_ArrayLengthChanged;

            if (dataFormat != null)
            {
                dataFormat.ArrayLengthChanged += ItemCollection_ArrayLengthChanged;

                // Raised because ArrayLength now reads from a different collection.
                OnPropertyChanged(() => (int)this.ArrayLength);
            }

            // Inputs is rebuilt on every format change, so the pin lookup by field name in
            // GetDescriptionValue matches the new format.
            this.Inputs.SetFromDataFormat(dataFormat, this, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void ItemCollection_ArrayLengthChanged(object sender, EventArgs e)
        {
            OnPropertyChanged(() => (int)this.ArrayLength);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        byte[] ConvertFormatType(object value, DataType dataType)
        {
            byte[] retVal = null;

            // ToPlcType picks the CLR type that drives conversion; BitConverter output follows the
            // machine byte order reported by BitConverter.IsLittleEndian.
            Type type = dataType.ToPlcType();

            if (type == typeof(byte))
            {
                // Convert.ToByte throws OverflowException for values outside 0 to 255.
                retVal = new byte[] { Convert.ToByte(value, CultureInfo.InvariantCulture) };
            }
            else if (type == typeof(bool))
            {
                bool b = (bool)value;
                // BitConverter encodes a bool as a single byte, 1 or 0.
                retVal = BitConverter.GetBytes(b);
            }
            else if (type == typeof(short))
            {
                retVal = BitConverter.GetBytes(Convert.ToInt16(value, CultureInfo.InvariantCulture));
            }
            else if (type == typeof(ushort))
            {
                retVal = BitConverter.GetBytes(Convert.ToUInt16(value, CultureInfo.InvariantCulture));
            }
            else if (type == typeof(int))
            {
                retVal = BitConverter.GetBytes(Convert.ToInt32(value, CultureInfo.InvariantCulture));
            }
            else if (type == typeof(uint))
            {
                retVal = BitConverter.GetBytes(Convert.ToUInt32(value, CultureInfo.InvariantCulture));
            }
            else if (type == typeof(long))
            {
                retVal = BitConverter.GetBytes(Convert.ToInt64(value, CultureInfo.InvariantCulture));
            }
            else if (type == typeof(ulong))
            {
                retVal = BitConverter.GetBytes(Convert.ToUInt64(value, CultureInfo.InvariantCulture));
            }
            else if (type == typeof(float))
            {
                retVal = BitConverter.GetBytes(Convert.ToSingle(value, CultureInfo.InvariantCulture));
            }
            else if (type == typeof(double))
            {
                retVal = BitConverter.GetBytes(Convert.ToDouble(value, CultureInfo.InvariantCulture));
            }
            else if (type == typeof(string))
            {
                // Encoding.ASCII replaces characters outside ASCII with '?', so the byte count
                // matches the character count checked in ValidateData.
                retVal = Encoding.ASCII.GetBytes((string)value);
            }
            else if (type == typeof(byte[]))
            {
                retVal = (byte[])value;
            }
            else
            {
                throw new NotSupportedException(
                    string.Format(Resources.PlcIOBlockStringMessages.BufferTypeNotSupported, type));
            }

            // The array is passed by ref so the format settings can replace it, not only change it
            // in place, before it is copied into the buffer.
            this.DataFormat.PlcFormatSettings.ApplyDataFormat(ref retVal, dataType);

            return retVal;
        }
    }
}
