/*
 * Names stored data by Path, which LargeObjectReferenceTable uses as its lookup key.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.Core.Project.Internal
{
    [DataContract(Name = "LargeObjectReference")]
    public class LargeObjectReference : LargeObject
    {
        [DataMember]
        public string Path { get; set; }
    }
}
