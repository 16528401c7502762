/*
 * Serialized as a data contract named DatabaseTableDefinition, with Order fixing member sequence:
 * name, buffer size, then columns.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.Database.Internal
{
    [DataContract(Name="DatabaseTableDefinition")]
    public class TableDefinition
    {
        [DataMember(Order = 1)] public string Name { get; set; }
        [DataMember(Order = 2)] public int BufferSize { get; set; }
        [DataMember(Order = 3)] public DataColumn[] DataColumns { get; set; }
    }
}
