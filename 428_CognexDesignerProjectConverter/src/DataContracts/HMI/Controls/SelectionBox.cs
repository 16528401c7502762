using System.Runtime.Serialization;

namespace Cognex.Designer.ProjectConverter.DataContracts.HMI.Controls
{
    /// <summary>
    /// Data contract used to represent a SelectionBox.
    /// </summary>
    public class SelectionBox
    {
        /// <summary>
        /// Represents a pair of name and value
        /// </summary>
        [DataContract]
        public class SelectionBoxItem
        {
            /// <summary>
            /// Gets or sets the name.
            /// </summary>
            [DataMember(Order = 1)]
            public string Name { get; set; }
            /// <summary>
            /// Gets or sets the value.
            /// </summary>
            [DataMember(Order = 2)]
            public string Value { get; set; }
        }
    }
}
