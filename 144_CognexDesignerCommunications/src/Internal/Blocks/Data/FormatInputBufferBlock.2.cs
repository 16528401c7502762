/*
 * Turns the byte array given as Data into typed output values. Setting DataFormat swaps a null
 * collection for an empty one and resynchronizes the output pins with its entries, so that each
 * entry has a pin under its name. On execution the block first checks that Data is set and that
 * every entry fits inside it, and only then fills any output. For each entry it copies that
 * entry's byte range, reorders the bytes through the collection's PlcFormatSettings, and stores
 * the value read by the entry's data format in the matching pin.
 */
using System;
using System.Linq;
using Cognex.Designer.Communications.Internal.Blocks.Helpers;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal;

namespace Cognex.Designer.Communications.Internal.Blocks.Data
{
    /// <summary>
    /// Block for extracting values from a Byte Array.
    /// </summary>
    [FixedPinConfiguration]
    [Description(typeof(Cognex.Designer.Communications.Properties.Resources), "ExtractingValuesFromAByteArray")]
    [Category(typeof(Cognex.Designer.Communications.Properties.Resources), "CommunicationFactoryProtocol", "Communication")]
    [TypeName("FormatInputBufferBlock")]
    [DisplayName(typeof(Cognex.Designer.Communications.Properties.Resources), "FormatPLCInputData")]   
    public class FormatInputBufferBlock : ConfigurableBlock
    {
        /// <summary>
        /// The setter compares references, so assigning the same array again after changing its
        /// contents raises no change notification.
        /// </summary>
        private byte[] data;
        private FormatBufferDataDescriptionCollection dataFormat;

        /// <summary>
        /// Initializes a new instance of <see cref="FormatInputBufferBlock"/>
        /// </summary>
        public FormatInputBufferBlock()
        {
            // Going through the setter rather than the field synchronizes the pins at once and
            // keeps dataFormat non-null from the start.
            this.DataFormat = new FormatBufferDataDescriptionCollection();
        }

        /// <summary>
        /// Gets or sets bytes array data.
        /// </summary>
        [DisplayName(typeof(Cognex.Designer.Communications.Properties.Resources), "Data")]
        [BlockProperty(ConfigurationOption.Input, ConfigurationOption.Input)]
        [Category(typeof(Cognex.Designer.Communications.Properties.Resources), "Common")]
        public byte[] Data
        {
            get
            {
                return this.data;
            }

            set
            {
                if (this.data != value)
                {
                    this.data = value;
                    this.OnPropertyChanged(() => this.Data);
                }
            }
        }

        /// <summary>
        /// Gets or sets Data Format
        /// </summary>
        [Saved]
        [DisplayName(typeof(Cognex.Designer.Communications.Properties.Resources), "DataFormat")]
        [BlockProperty(ConfigurationOption.None, ConfigurationOption.None)]
        [Category(typeof(Cognex.Designer.Communications.Properties.Resources), "Common")]
        [TypeEditor("dataDescriptionCollection", new object[] { FormatBufferDataDescriptionCollectionEditMode.InputBuffer })]
        public FormatBufferDataDescriptionCollection DataFormat
        {
            get
            {
                return this.dataFormat;
            }

            set
            {
                if (this.dataFormat != value)
                {
                    // A null collection becomes an empty one, so ExecuteSequence and the pin
                    // resync can read InnerList and PlcFormatSettings without null checks.
                    if (value == null)
                    {
                        this.dataFormat = new FormatBufferDataDescriptionCollection();
                    }
                    else
                    {
                        this.dataFormat = value;
                    }

                    PinManager.ResynchronizePins(this.Outputs, this.DataFormat, this, false); // the part's pin helper (PinManager)
                    this.OnPropertyChanged(() => this.DataFormat);
                }
            }
        }

        /// <summary>
        /// Execute Block
        /// </summary>
        protected override void ExecuteSequence()
        {
            if (this.Data == null)
            {
                throw new InvalidOperationException(Cognex.Designer.Communications.Properties.Resources.NoBytesSpecified);
            }

            // Every entry is checked before any output is written, so one entry that runs past the
            // end throws before any pin changes; with a 10-byte buffer, Offset 6 and Length 4 ends
            // at 10 and passes, while Offset 8 and Length 4 ends at 12 and throws.
            foreach (var item in this.DataFormat.InnerList)
            {
                if ((item.Offset + item.Length) > this.Data.Length)
                {
                    throw new InvalidOperationException(string.Format(Cognex.Designer.Communications.Properties.Resources.OffsetOrSizeGreaterThanReceiveDataSize, item.Name));
                }
            }

            foreach (var item in this.DataFormat.InnerList)
            {
                var dataInPos = FormatInputBufferBlock.GetBytes(this.Data, item.Offset, item.Length);
                // The output pin is looked up by the entry's name, which depends on the pins that
                // the DataFormat setter created.
                this.Outputs[item.Name].Value = this.ConvertBytesAndGetValue(dataInPos, item);
            }
        }

        /// <summary>
        /// Returns a new array holding length bytes from index onward; ExecuteSequence has already
        /// checked these bounds against Data.
        /// </summary>
        private static byte[] GetBytes(byte[] bytes, int index, int length)
        {
            var segment = new byte[length];
            Buffer.BlockCopy(bytes, index, segment, 0, length);
            return segment;
        }

        /// <summary>
        /// Convert array of bytes according <see cref="dataFormat"/> and returns value.
        /// </summary>
        private object ConvertBytesAndGetValue(byte[] byteArray, FormatBufferDataDescription formatBufferData)
        {
            // This can replace byteArray with a reversed or byte-swapped copy through the ref
            // parameter, and it leaves the bytes unchanged when UsePlcProtocol is false.
            this.DataFormat.PlcFormatSettings.ConvertBytes(ref byteArray, formatBufferData.DataFormat);

            // The value is read from the reordered bytes, and BitAddress picks the bit for
            // bit-level formats.
            return formatBufferData.DataFormat.ReadFromByteArray(byteArray, formatBufferData.BitAddress);
        }
    }
}
