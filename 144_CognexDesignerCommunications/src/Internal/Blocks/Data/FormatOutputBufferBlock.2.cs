using Cognex.Designer.Communications.Internal.Blocks.Helpers;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal;
using System;
using System.Collections.Generic;
using System.Linq;


namespace Cognex.Designer.Communications.Internal.Blocks.Data
{
    /// <summary>
    /// Converts Data to a byte array using PLC Format Provider.
    /// </summary>
    [TypeName("FormatOutputBufferBlock")]
    [DisplayName(typeof(Communications.Properties.Resources), "FormatPLCOutputData")]
    [Description(typeof(Communications.Properties.Resources), "CombiningASetOfVariablesIntoAByteArray")]
    [Category(typeof(Communications.Properties.Resources), "CommunicationFactoryProtocol", "Communication")]
    [FixedPinConfiguration]
    public class FormatOutputBufferBlock : ConfigurableBlock
    {
        private byte[] data;
        private FormatBufferDataDescriptionCollection dataDescriptionCollection;

        [BlockProperty(ConfigurationOption.Output, ConfigurationOption.Output)]
        [DisplayName(typeof(Communications.Properties.Resources), "Data")]
        [Category(typeof(Communications.Properties.Resources), "Common")]
        public byte[] Data
        {
            get
            {
                return this.data;
            }
            set
            {
                // The comparison is by reference, so changing the contents of the same array
                // raises no change notification.
                if (this.data != value)
                {
                    this.data = value;
                    this.OnPropertyChanged(() => this.Data);
                }
            }
        }

        [BlockProperty(ConfigurationOption.None, ConfigurationOption.None)]
        [DisplayName(typeof(Communications.Properties.Resources), "DataFormat")]
        [Category(typeof(Communications.Properties.Resources), "Common")]
        [Saved]
        [TypeEditor("dataDescriptionCollection", FormatBufferDataDescriptionCollectionEditMode.OutputBuffer)]
        public FormatBufferDataDescriptionCollection DataFormat
        {
            get
            {
                return this.dataDescriptionCollection;
            }
            set
            {
                if (this.dataDescriptionCollection != value)
                {
                    FormatBufferDataDescriptionCollection old = dataDescriptionCollection;

                    // A null value becomes an empty collection, so ArrayLength and ExecuteSequence
                    // can read DataFormat without a null check once it has been set.
                    this.dataDescriptionCollection = value ?? new FormatBufferDataDescriptionCollection();

                    // The handler is moved from the old collection to the new one, so a replaced
                    // collection no longer raises ArrayLength changes on this block. The input
                    // pins are then rebuilt from the new items.
                    this.SetSavedPins(old, this.dataDescriptionCollection);
                    this.OnPropertyChanged(() => this.DataFormat);
                }
            }
        }


        public int ArrayLength
        {
            get
            {
                return this.DataFormat.ArrayLength;
            }
            set
            {
                this.DataFormat.ArrayLength = value;
            }
        }

        /// <inheritdoc />
        protected override void ExecuteSequence()
        {
            this.VerifyLength();

            // A new zero-filled buffer is built on every run, so bytes and bits not covered by any
            // item are always zero. Values are collected first, keyed by item name, so two items
            // with the same name make ToDictionary throw before anything is written.
            byte[] value = new byte[this.ArrayLength];

            /* Collect the values of all data items, either from the pins or from the stored values. */
            var pins = this.DataFormat.InnerList.ToDictionary(dataDescription => dataDescription.Name, this.GetDataValue);

            /* First the items written as whole bytes. */
            foreach (FormatBufferDataDescription dataDescription in this.DataFormat.InnerList.Where(x => !x.DataFormat.BitAddressEditable))
            {
                this.VerifyData(dataDescription, pins[dataDescription.Name]);

                // Validation comes first, so conversion only ever sees values that passed the
                // type, length and bounds checks.
                byte[] temp = dataDescription.DataFormat.ConvertToByteArray(pins[dataDescription.Name], dataDescription.BitAddress);
                // The buffer is passed by ref, so the settings may replace it before it is copied.
                this.DataFormat.PlcFormatSettings.ConvertBytes(ref temp, dataDescription.DataFormat);

                // CopyTo throws if the converted bytes run past the end of the buffer. For
                // example, with a buffer of 10, an offset of 8 and 4 converted bytes, the copy
                // fails.
                temp.CopyTo(value, dataDescription.Offset);
            }

            /* Then the items written as single bits. */
            foreach (FormatBufferDataDescription dataDescription in this.DataFormat.InnerList.Where(x => x.DataFormat.BitAddressEditable))
            {
                this.VerifyData(dataDescription, pins[dataDescription.Name]);
                // Single throws unless the conversion returns exactly one byte. The mask is OR-ed
                // in, so several bit items that share one byte are combined instead of overwriting
                // each other. This loop runs after the whole-byte loop so that a byte copy cannot
                // clear bits already set.
                byte bitMask = dataDescription.DataFormat.ConvertToByteArray(pins[dataDescription.Name], dataDescription.BitAddress).Single();
                value[dataDescription.Offset] |= bitMask;
            }

            //// Lastly, set the output byte array.
            this.Data = value;
        }

        /// <summary>
        /// Determines whether the length has a valid value.
        /// It is assumed that all data is ordered by start address.
        /// </summary>
        private void VerifyLength()
        {
            int totalLength = 0;

            var dataDescription = this.DataFormat.InnerList.OrderByDescending(d => d.Offset + d.Length).FirstOrDefault();
            if (dataDescription != null)
            {
                totalLength = dataDescription.Offset + dataDescription.Length;
            }

            // With no data items, totalLength stays 0 and the check always passes.
            if (totalLength > this.ArrayLength)
            {
                throw new InvalidOperationException("Combined length for the data items exceed total length.");
            }
        }

        /// <summary>
        /// Verify that the length of the input is the expected one.
        /// </summary>
        /// <param name="description">The description of the input data.</param>
        /// <param name="value">The value to verify.</param>
        private void VerifyData(FormatBufferDataDescription description, object value)
        {
            // A value-type item cannot be converted from null, so a missing pin value is reported
            // as a type error.
            if (description.DataFormat.GeneratedPinType.IsValueType && value == null)
            {
                throw new InvalidOperationException(string.Format(Communications.Properties.Resources.InvalidTypeFormat, description.Name));
            }

            /* It would be wrong to write (probably) a lesser number of bytes than the length in the input format. For example:
             * PLCFormat: string shortString[20];
             * PLCInputValue: "asdf" (4 bytes)
             * it's very likely that the block would write just 4 characters and leave the rest of the PLC memory with unknown values */
            if (description.DataFormat.LengthEditable && value is byte[] && ((byte[]) value).Length > description.Length)
            {
                throw new InvalidOperationException(string.Format(Communications.Properties.Resources.InvalidInputLengthFormat, description.Name));
            }

            // For strings the character count is compared, not the encoded byte count.
            if (description.DataFormat.LengthEditable && value is string && ((string) value).Length > description.Length)
            {
                throw new InvalidOperationException(string.Format(Communications.Properties.Resources.InvalidInputLengthFormat, description.Name));
            }
            else
            {
                description.DataFormat.VerifyDataBounds(value);
            }
        }

        /// <summary>
        /// Connect the list of pins that represents the data descriptions to the current data.
        /// </summary>
        /// <param name="oldDataDescription">The old collection of pins. May be null.</param>
        /// <param name="newDataDescription">The collection of pins with data description.</param>
        private void SetSavedPins(FormatBufferDataDescriptionCollection oldDataDescription, FormatBufferDataDescriptionCollection newDataDescription)
        {
            if (oldDataDescription != null)
            {
                oldDataDescription.ArrayLengthChanged -= this.ArrayLength_OnChanged;
            }

            if (newDataDescription != null)
            {
                newDataDescription.ArrayLengthChanged += this.ArrayLength_OnChanged;
                this.OnPropertyChanged(() => (object) this.ArrayLength);
            }

            this.Inputs.ResynchronizePins(newDataDescription, this, true); // the part's pin helper (PinManager)
        }

        /// <summary>
        /// Handler for the array length changed event
        /// </summary>
        /// <param name="sender">The object that invoked this event.</param>
        /// <param name="e">Additional parameters for the event.</param>
        private void ArrayLength_OnChanged(object sender, EventArgs e)
        {
            this.OnPropertyChanged(() => (object) this.ArrayLength);
        }

        /// <summary>
        /// Gets the value of a data item, taken from its input pin when it is shown as a pin.
        /// </summary>
        /// <param name="dataDescription">The description of the data item.</param>
        /// <returns>The value of the data item.</returns>
        private object GetDataValue(FormatBufferDataDescription dataDescription)
        {
            if (dataDescription.ShowAsPin)
            {
                // The input pin is looked up by the item's name, so a pin must exist under exactly
                // that name.
                return this.Inputs[dataDescription.Name].Value;
            }

            return dataDescription.Value;
        }
    }
}
