using System.Runtime.Serialization;

namespace Cognex.Designer.Sequences
{
    /// <summary>
    /// A class which describes the results of a single <see cref="Pin"/>
    /// within a <see cref="SequenceRun"/>. A <see cref="SequenceRun"/>
    /// returns a collection of pin resuts as its output.
    /// </summary>
    [DataContract(Name = "PinResult")]
    public class PinResult
    {
        /// <summary>
        /// Gets or sets the name of the <see cref="Pin"/>
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the type of the <see cref="Pin"/>
        /// </summary>
        [DataMember]
        public string PinType { get; set; }

        /// <summary>
        /// Gets or sets the value
        /// </summary>
        [DataMember]
        public object Value { get; set; }
    }
}
