using System.Runtime.Serialization;

namespace Cognex.Designer.Sequences.Internal.Blocks.Helpers
{
    /// <summary>
    /// Describes a single data item of a <see cref="BufferMessage"/>.
    /// </summary>
    [DataContract(Name = "FormatBufferDataDescription")]
    public class FormatBufferDataDescription
    {
        /// <summary>
        /// Name as given by the plc protocol for the data range.
        /// </summary>
        [DataMember(Order = 1)]
        public string Name { get; set; }

        /// <summary>
        /// Data type of the data range.
        /// </summary>
        [DataMember(Order = 2)]
        public DataType Type { get; set; }

        /// <summary>
        /// Serialized data offset in bytes.
        /// </summary>
        [DataMember(Order = 3)]
        public int Offset { get; set; }

        /// <summary>
        /// Serialized data length in bytes.
        /// </summary>
        [DataMember(Order = 4)]
        public int Length { get; set; }

        /// <summary>
        /// Bit address if the data type is boolean.
        /// </summary>
        [DataMember(Order = 5)]
        public int BitAddress { get; set; }

        /// <summary>
        /// Value of the data range.
        /// </summary>
        public object Value
        {
            // Value has no DataMember of its own and only forwards to ValueState, so the value is
            // serialized once, under the ValueState member.
            get
            {
                return ValueState;
            }

            set
            {
                // Setting Value and setting ValueState are the same operation; neither side copies
                // or converts the object.
                ValueState = value;
            }
        }

        /// <summary>
        /// Value of the data range.
        /// </summary>
        [DataMember(Order = 6)]
        public object ValueState { get; set; }

        /// <summary>
        /// A flag whether this data point should be show in the pin configurator of the block or not.
        /// </summary>
        [DataMember(Order = 7)]
        public bool ShowAsPin { get; set; }
    }
}
