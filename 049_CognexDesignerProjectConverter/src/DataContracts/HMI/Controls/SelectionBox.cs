#pragma warning disable SA1402 // FileMayOnlyContainASingleType
#pragma warning disable SA1649 // FileNameMustMatchTypeName

namespace Cognex.Designer.ProjectConverter.DataContracts.HMI.Controls
{
    using System.Runtime.Serialization;

    /// <summary>The selection box.</summary>
    public class SelectionBox
    {
        /// <summary>The selection box item.</summary>
        [DataContract]
        public class SelectionBoxItem
        {
            /// <summary>Gets or sets the name.</summary>
            [DataMember(Order = 1)]
            public string Name { get; set; }

            /// <summary>Gets or sets the value.</summary>
            [DataMember(Order = 2)]
            public string Value { get; set; }
        }
    }
}
