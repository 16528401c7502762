/*
 * Wraps a large binary value in a serializable reference that carries only its Path and a data
 * type, and registers the value with Project when the reference is constructed.
 */
using System.Runtime.Serialization;
using Cognex.Designer.ProjectConverter.Core;

namespace Cognex.Designer.ProjectConverter.DataContracts.Core
{
    [DataContract(Name = "LargeObjectReference")]
    public class LargeObjectReference
    {
        public LargeObjectReference(LargeObjectValue largeObject, string dataType)
        {
            Project.RegisterLargeObject(largeObject);

            Path = largeObject.Path;
            DataType = dataType;
        }

        [DataMember]
        public string Path { get; set; }

        [DataMember]
        public string DataType { get; set; }
    }
}
