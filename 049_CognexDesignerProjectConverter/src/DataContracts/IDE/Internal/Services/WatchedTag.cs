#pragma warning disable SA1402 // FileMayOnlyContainASingleType
#pragma warning disable SA1649 // FileNameMustMatchTypeName

namespace Cognex.Designer.ProjectConverter.DataContracts.IDE.Internal.Services
{
    using System.Runtime.Serialization;

    /// <summary>The watched tag.</summary>
    [DataContract]
    public class WatchedTag
    {
        /// <summary>Gets or sets the name.</summary>
        [DataMember(Order = 1)]
        public string Name { get; set; }
    }
}
