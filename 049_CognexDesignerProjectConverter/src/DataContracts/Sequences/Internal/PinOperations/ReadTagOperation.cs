/*
 * Data contract for a pin operation that reads a tag given by its name.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.ProjectConverter.DataContracts.Sequences.Internal.PinOperations
{
    [DataContract]
    public class ReadTagOperation
    {
        [DataMember(Order = 1)]
        public string TagName { get; set; }
    }
}
