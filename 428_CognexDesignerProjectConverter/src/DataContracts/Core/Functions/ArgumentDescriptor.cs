/*
 * Describes one function argument for serialization as a name followed by its type name, which is
 * kept as plain text.
 */
using Cognex.Designer.ProjectConverter.DataContracts.Core.Types;
using System.Runtime.Serialization;

namespace Cognex.Designer.ProjectConverter.DataContracts.Core.Functions
{
    [DataContract]
    public class ArgumentDescriptor
    {
        [DataMember(Order = 1)]
        public string Name { get;set; }

        [DataMember(Order = 2)]
        public string TypeName { get; set; }
    }
}
