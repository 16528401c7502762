/*
 * Data contract naming one function argument and its type, serialized with Name first and TypeName
 * second.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.ProjectConverter.DataContracts.Core.Functions
{
    [DataContract]
    public class ArgumentDescriptor
    {
        [DataMember(Order = 1)]
        public string Name { get; set; }
        [DataMember(Order = 2)]
        public string TypeName { get; set; }
    }
}
