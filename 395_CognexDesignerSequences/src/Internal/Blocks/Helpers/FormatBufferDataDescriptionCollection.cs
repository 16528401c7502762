using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cognex.Designer.Sequences.Internal.Blocks.Helpers
{
    /// <summary>
    /// Stores information about data offsets and types within a <see cref="BufferMessage"/> object.
    /// </summary>
    [DataContract(Name = "FormatBufferDataDescriptionCollection")]
    public class FormatBufferDataDescriptionCollection
    {
        /// <summary>
        /// Backing field for ArrayLength, so the setter can compare the old and new values before
        /// raising ArrayLengthChanged.
        /// </summary>
        private int myArrayLength;

        /// <summary>
        /// Creates a new, empty instance of <see cref="FormatBufferDataDescriptionCollection"/>
        /// </summary>
        public FormatBufferDataDescriptionCollection() : this(new FormatBufferDataDescription[0])
        {
        }

        /// <summary>
        /// Creates a new instance of <see cref="FormatBufferDataDescriptionCollection"/>
        /// </summary>
        /// <param name="other">Initial list of data ranges</param>
        public FormatBufferDataDescriptionCollection(IEnumerable<FormatBufferDataDescription> other)
        {
            // Settings start with default values; the Protocol is whatever the enum default is
            // until a caller sets it.
            PlcFormatSettings = new PlcFormatSettings();
            // The list is copied, so later changes to the passed sequence do not reach InnerList.
            // A null argument throws from the List constructor.
            InnerList = new List<FormatBufferDataDescription>(other);
        }

        /// <summary>
        /// Raised when the buffer array length changes.
        /// </summary>
        public event EventHandler ArrayLengthChanged;

        /// <summary>
        /// Gets or sets the number of elements in a buffer array.
        /// </summary>
        [DataMember(Order = 1)]
        public int ArrayLength
        {
            get
            {
                return myArrayLength;
            }

            set
            {
                // The event fires only on a real change; assigning the current length again raises
                // nothing.
                if (myArrayLength != value)
                {
                    myArrayLength = value;
                    OnArrayLengthChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Settings for plc protocol.
        /// </summary>
        [DataMember(Order = 2)]
        public PlcFormatSettings PlcFormatSettings { get; set; }

        /// <summary>
        /// Read-only access to data ranges.
        /// </summary>
        [DataMember(Order = 3)]
        public List<FormatBufferDataDescription> InnerList { get; private set; }

        /// <summary>
        /// Accessor to a single data range of the buffer.
        /// </summary>
        public FormatBufferDataDescription this[int index]
        {
            get
            {
                return InnerList[index];
            }

            set
            {
                InnerList[index] = value;
            }
        }

        #region Private helpers

        /// <summary>
        /// Triggers an event for the buffer array length.
        /// </summary>
        /// <param name="e">Event args.</param>
        private void OnArrayLengthChanged(EventArgs e)
        {
            // Copying the handler to a local first means a subscriber that detaches between the
            // null check and the call cannot cause a null invocation.
            EventHandler handler = ArrayLengthChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion
    }
}
