/*
 * Builds a byte buffer from a collection of data descriptions, each with a name, offset, length,
 * format and either a configured value or an input pin. ExecuteSequence first checks that
 * ArrayLength covers the furthest item end and then gathers each item's value. It writes
 * byte-addressed items as converted, byte-ordered arrays at their offsets, then ORs bit-addressed
 * items into single bytes. The result is published through Data. Setting DataFormat moves the
 * ArrayLengthChanged subscription and the input-pin link to the new collection, so ArrayLength
 * notifications follow the collection in use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Communications.DataFormatProviders;
using Cognex.Designer.Communications.Properties;
using Cognex.Designer.Core;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Communications.Internal.Blocks.Helpers;

namespace Cognex.Designer.Communications.Internal.Blocks.Data
{
    [FixedPinConfiguration]    
    [TypeName("FormatOutputBufferBlock")]
    [Category(typeof(Resources), "CommunicationFactoryProtocol", "Communication")]
    [Description(typeof (Resources), "CombiningASetOfVariablesIntoAByteArray")]
    [DisplayName(typeof(Resources), "FormatPLCOutputData")]    
    public class FormatOutputBufferBlock : ConfigurableBlock
    {
        /// <summary>
        /// Assigning through the property, not the field, runs the setter, so the default
        /// collection is subscribed and linked to the input pins.
        /// </summary>
        public FormatOutputBufferBlock()
        {
            // defaulting
            this.DataFormat = new FormatBufferDataDescriptionCollection();
        }

        [BlockProperty(ConfigurationOption.Ignore, ConfigurationOption.Ignore)]
        [Category(typeof(Resources), "Common")]
        [DisplayName(typeof(Resources), "Data")]
        public byte[] Data
        {
            get { return this._data; }
            set
            {
                // The comparison is by reference, so setting the same array instance again raises
                // no notification even if its contents changed.
                if (this._data != value)
                {
                    this._data = value;

                    OnPropertyChanged(() => Data);
                }
            }
        }

        [DisplayName(typeof (Resources), "DataFormat")]
        [BlockProperty(ConfigurationOption.Default, ConfigurationOption.Default)]
        [TypeEditor("dataDescriptionCollection", FormatBufferDataDescriptionCollectionEditMode.OutputBuffer)]
        [Saved]
        [Category(typeof (Resources), "Common")]
        public FormatBufferDataDescriptionCollection DataFormat
        {
            get { return _dataFormat;}
            set
            {
                if (this._dataFormat != value)
                {
                    FormatBufferDataDescriptionCollection oldDataFormat = this._dataFormat;
                    // A null assignment becomes an empty collection, so ArrayLength and
                    // ExecuteSequence can dereference _dataFormat once it has been set.
                    this._dataFormat = value ?? new FormatBufferDataDescriptionCollection();
                    Subscribe(oldDataFormat, this._dataFormat);

                    OnPropertyChanged(() => DataFormat);
                }
            }
        }
        
        /// <summary>
        /// Source for _dataFormat.ArrayLength for bindable properties
        /// </summary>
        public int ArrayLength
        {
            get { return this.DataFormat.ArrayLength; }
            // No notification is raised here. It comes from the collection's ArrayLengthChanged
            // event through OnArrayLengthChanged.
            set { this.DataFormat.ArrayLength = value; }
        }


        protected override void ExecuteSequence()
        {
            byte[] data = null;            

            // allocate a buffer of the configured length
            CheckArrayLength();
            data = new byte[this.ArrayLength];

            // Get task data: pin values for items shown as pins, configured values otherwise
            var taskValues = this.DataFormat.InnerList.ToDictionary(dataDescription => dataDescription.Name, dataDescription => GetDataFormatOrValue(dataDescription));

            // byte-addressed items are copied into the buffer at their offset
            foreach (var outputTuple in this.DataFormat.InnerList.Where(dataDescription => !dataDescription.DataFormat.BitAddressEditable))
            {
                this.VerifyDataBounds(outputTuple, taskValues[outputTuple.Name]);
                byte[] tmpArray = ((IPlcDataFormat) outputTuple.DataFormat).ConvertToByteArray(taskValues[outputTuple.Name], outputTuple.BitAddress);
                // ApplyByteOrder takes the array by ref, so the bytes copied next are the
                // reordered ones.
                this.DataFormat.PlcFormatSettings.ApplyByteOrder(ref tmpArray, outputTuple.DataFormat);
                // CopyTo throws if the converted array does not fit in the buffer starting at
                // Offset.
                tmpArray.CopyTo(data, outputTuple.Offset);
            }

            // bit-addressed items are combined into the byte at their offset
            using (IEnumerator<FormatBufferDataDescription> enumerator = this.DataFormat.InnerList.Where(dataDescription => dataDescription.DataFormat.BitAddressEditable).GetEnumerator())
                while (enumerator.MoveNext())
                {
                    FormatBufferDataDescription dataDescription = enumerator.Current;
                    VerifyDataBounds(dataDescription, taskValues[dataDescription.Name]);

                    // convert the variable value into a single byte
                    byte firstByte = dataDescription.DataFormat.ConvertToByteArray(taskValues[dataDescription.Name], dataDescription.BitAddress).Single();

                    // merge the byte into the buffer at the appropriate offset
                    data[dataDescription.Offset] |= firstByte;
                }
            // save the buffer to the block's Data property
            this.Data = data;
        }

        private void CheckArrayLength()
        {
            int totalLength = 0;
            // Picks the item whose end (Offset + Length) is furthest. For example, items at 0/4
            // and 10/2 give 12, so an ArrayLength of 10 throws. An empty collection gives 0 and
            // always passes.
            var variableWithMaxLength = this.DataFormat.InnerList.OrderByDescending(d => d.Offset + d.Length).FirstOrDefault();
            if (variableWithMaxLength != null)
            {
                totalLength = variableWithMaxLength.Offset + variableWithMaxLength.Length;
            }

            if (totalLength > this.ArrayLength)
            {
                throw new InvalidOperationException(Resources.ArrayLengthIsTooLow);
            }
        }

        #region VerifyData

        private void VerifyDataBounds(FormatBufferDataDescription d, object value)
        {
            // Null is rejected when the pin type is a value type, because such a type cannot hold
            // null.
            if (d.DataFormat.GeneratedPinType.IsValueType && value == null)
                throw new InvalidOperationException(string.Format(Resources.ValueIsNull, d.Name));
            // For length-editable formats, byte arrays and strings are checked against the
            // configured Length. For example, the string "ABCDEF" with Length 4 throws.
            if (d.DataFormat.LengthEditable)
            {
                if (value is byte[] && ((byte[]) value).Length > d.Length)
                    throw new InvalidOperationException(string.Format(Resources.ValueExceedsData, d.Name));
                if (value is string && ((string) value).Length > d.Length)
                    throw new InvalidOperationException(string.Format(Resources.ValueExceedsData, d.Name));
            }
            // The format's own bounds check runs last, after the null and length checks above.
            d.DataFormat.VerifyDataBounds(value);
        }
        #endregion

        private void OnArrayLengthChanged(object sender, EventArgs args)
        {
            OnPropertyChanged(() => ArrayLength);
        }
        private void Subscribe(FormatBufferDataDescriptionCollection formatBufferDataDescriptionCollection, FormatBufferDataDescriptionCollection newValue)
        {
            if (formatBufferDataDescriptionCollection != null)
            {
                formatBufferDataDescriptionCollection.ArrayLengthChanged -= OnArrayLengthChanged;
            }
            if (newValue != null)
            {
                newValue.ArrayLengthChanged += OnArrayLengthChanged;
                // The notification is raised at once because the new collection may carry a
                // different ArrayLength.
                OnPropertyChanged(() => ArrayLength);
            }
            (Inputs as PinCollection).Subscribe(newValue, this, true);
        }

        private object GetDataFormatOrValue(FormatBufferDataDescription dataDescription)
        {
            // Items not shown as pins use their configured Value. The others read the input pin of
            // the same name, and the indexer throws KeyNotFoundException if no such pin exists.
            if (!dataDescription.ShowAsPin)
            {
                return dataDescription.Value;
            }
            var inputPin = (Dictionary<string, Pin>) this.Inputs;
            return inputPin[dataDescription.Name].Value;
        }

        private byte[] _data;
        private FormatBufferDataDescriptionCollection _dataFormat;
    }
}
