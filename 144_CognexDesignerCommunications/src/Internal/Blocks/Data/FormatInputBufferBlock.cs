/*
 * Turns a byte array into separate typed output values, one for each field description in a
 * configurable collection. Setting DataFormat rebuilds the block's output pins from that
 * collection. At execution, every field is first bounds-checked against Data, so nothing is
 * written if any field falls outside the buffer. Each field's bytes are then copied out, reordered
 * by the collection's PLC format settings and decoded into the output pin that carries the field's
 * name.
 */
using System;

using Cognex.Designer.Communications.Internal.Blocks.Helpers;
using Cognex.Designer.Communications.Properties;
using Cognex.Designer.Core;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal;

namespace Cognex.Designer.Communications.Internal.Blocks.Data
{
    /// <summary>
    /// The format input buffer block
    /// </summary>
    [TypeName("FormatInputBufferBlock")]
    [DisplayName(typeof(Resources), "FormatPLCInputData")]
    [Description(typeof(Resources), "ExtractingValuesFromAByteArray")]
    [Category(typeof(Resources), "CommunicationFactoryProtocol", "Communication")]
    [FixedPinConfiguration]
    public class FormatInputBufferBlock : ConfigurableBlock
    {
        byte[] data;
        FormatBufferDataDescriptionCollection dataFormat;

        /// <summary>
        /// Initializes a new instance of the <see cref="FormatInputBufferBlock"/> class.
        /// </summary>
        public FormatInputBufferBlock()
        {
            this.DataFormat = new FormatBufferDataDescriptionCollection();
        }

        /// <summary>
        /// The data.
        /// </summary>
        [BlockProperty(ConfigurationOption.NotSupported, ConfigurationOption.NotSupported)]
        [Category(typeof(Resources), "Common")]
        [DisplayName(typeof(Resources), "Data")]
        public byte[] Data
        {
            get { return this.data; }
            set
            {
                // This compares references: assigning a different array with the same bytes still
                // raises a change, while changing the current array in place raises none.
                if (this.data != value)
                {
                    this.data = value;
                    this.OnPropertyChanged(() => this.Data);
                }
            }
        }

        /// <summary>
        /// Gets or sets the data format.
        /// </summary>
        [DisplayName(typeof(Resources), "DataFormat")]
        [Category(typeof(Resources), "Common")]
        [BlockProperty(ConfigurationOption.Supported, ConfigurationOption.Supported)]
        [Saved]
        [TypeEditor("dataDescriptionCollection", FormatBufferDataDescriptionCollectionEditMode.InputBuffer)]
        public FormatBufferDataDescriptionCollection DataFormat
        {
            get => this.dataFormat;
            set
            {
                if (this.dataFormat == value)
                    return;

                // A null value is replaced by an empty collection, so the pin sync and
                // ExecuteSequence never have to handle a missing format.
                this.dataFormat = value ?? new FormatBufferDataDescriptionCollection();

                // The output pins follow the new collection; ExecuteSequence later looks pins up
                // by field name, so each description's name must have a matching pin.
                this.Outputs.SynchronizePinsCollection(this.DataFormat, this, false);

                // Notify the framework that the collection has changed
                this.OnPropertyChanged(() => this.DataFormat);
            }
        }

        /// <summary>
        /// Execute Block code here
        /// </summary>
        protected override void ExecuteSequence()
        {
            if (this.Data == null)
                throw new InvalidOperationException("Input buffer not specified.");

            // This pass checks every field before any output is set. For example, with an 8-byte
            // buffer, a field at offset 6 with length 4 ends at 10, which is past 8, so the block
            // throws and writes nothing.
            foreach (var item in this.DataFormat.InnerList)
            {
                // if the item is outside of the array, throw an exception
                if (item.Offset + item.Length > this.Data.Length)
                    throw new InvalidOperationException(string.Format(Resources.CalculationBoundaryIssue, item.Name));
            }

            // This second pass runs only after every field has passed the bounds check.
            foreach (var item in this.DataFormat.InnerList)
            {
                var dataPortion = GetArrayItems(this.Data, item.Offset, item.Length);

                this.Outputs[item.Name].Value = GetValueFromData(dataPortion, item);
            }
        }

        /// <summary>
        /// The bytes are copied into a new array so that the reordering in ChangeDataTo never
        /// changes Data itself. A negative offset or count is rejected by Buffer.BlockCopy, not by
        /// the earlier bounds check.
        /// </summary>
        static byte[] GetArrayItems(byte[] data, int offset, int count)
        {
            var buffer = new byte[count];

            Buffer.BlockCopy(data, offset, buffer, 0, count);

            return buffer;
        }

        object GetValueFromData(byte[] portion, FormatBufferDataDescription dataFormat)
        {
            // The portion is passed by ref because ChangeDataTo may replace it with a reversed or
            // pair-swapped array, which is then decoded together with the field's bit address.
            this.DataFormat.PlcFormatSettings.ChangeDataTo(ref portion, dataFormat.DataFormat);

            return dataFormat.DataFormat.ReadFromByteArray(portion, dataFormat.BitAddress);
        }
    }
}
