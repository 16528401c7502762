using System;
using System.Collections.Generic;
using Cognex.Designer.Communications.DataFormatProviders;
using System.Runtime.Serialization;

namespace Cognex.Designer.Communications.Internal.Blocks.Helpers
{
    /// <summary>
    /// Used when working with format buffer.
    /// </summary>
    [DataContract(Name = "FormatBufferDataDescriptionCollection")]
    public class FormatBufferDataDescriptionCollection
    {
        /// <summary>
        /// The array length.
        /// </summary>
        private int _arrayLength;

        /// <summary>
        /// The PLC format settings.
        /// </summary>
        private PlcFormatSettings _plcFormatSettings;

        /// <summary>
        /// List containing format buffer items.
        /// </summary>
        private List<FormatBufferDataDescription> _innerList;

        /// <summary>
        /// The automatic array length.
        /// </summary>
        private bool _automaticArrayLength;

        /// <summary>An empty collection (a new block's).</summary>
        public FormatBufferDataDescriptionCollection() : this(new FormatBufferDataDescription[0])
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FormatBufferDataDescriptionCollection"/> class.
        /// </summary>
        /// <param name="other">The other.</param>
        public FormatBufferDataDescriptionCollection(IEnumerable<FormatBufferDataDescription> other)
        {
            // The data contract serializer does not run constructors, so after deserialization
            // this default is replaced by the stored settings or left null if none were stored.
            PlcFormatSettings = new PlcFormatSettings();
            // The list is copied, so later adds or removes on the source enumerable are not seen
            // here; the description objects themselves stay shared. A null argument throws.
            InnerList = new List<FormatBufferDataDescription>(other);
        }

        /// <summary>
        ///     Max index of declared array elements.
        /// </summary>
        [DataMember(Order = 1)]
        public int ArrayLength
        {
            get { return _arrayLength; }
            set
            {
                // Setting the same value again raises no event, so handlers only fire on a real
                // change. The data contract serializer may assign this property while reading,
                // which would raise the event during deserialization.
                if (_arrayLength == value) return;
                _arrayLength = value;
                RaiseArrayLengthChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets or sets the PLC format settings.
        /// </summary>
        /// <value>
        /// The PLC format settings.
        /// </value>
        [DataMember(Order = 2)]
        public PlcFormatSettings PlcFormatSettings
        {
            get { return _plcFormatSettings; }
            set { _plcFormatSettings = value; }
        }

        /// <summary>
        /// Gets the inner list.
        /// </summary>
        /// <value>
        /// The inner list.
        /// </value>
        [DataMember(Order = 3)]
        public List<FormatBufferDataDescription> InnerList
        {
            // This is the live list, so callers can add or remove items without any notification
            // and without changing ArrayLength.
            get { return _innerList;}
            private set { _innerList = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="FormatBufferDataDescription"/> at the specified index.
        /// </summary>
        /// <value></value>
        /// <returns>The <see cref="FormatBufferDataDescription"/>.</returns>
        public FormatBufferDataDescription this[int index] { set { _innerList[index] = value; } get { return InnerList[index]; } }

        /// <summary>
        /// Gets or sets the automatic array length calculation.
        /// </summary>
        /// <value>
        /// The automatic array length calculation.
        /// </value>
        [DataMember(Order = 4)]
        public bool AutomaticArrayLength
        {
            get { return _automaticArrayLength; }
            set { _automaticArrayLength = value; }
        }

        /// <summary>
        /// Occurs when [array length changed].
        /// </summary>
        public event EventHandler ArrayLengthChanged;

        /// <summary>
        /// Raises the array length changed.
        /// </summary>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void RaiseArrayLengthChanged(EventArgs e)
        {
            ArrayLengthChanged?.Invoke(this, e);
        }
    }
}
