/*
 * Holds one watched tag, identified by its Name, as a data contract.
 */
using System.Runtime.Serialization;
namespace Cognex.Designer.ProjectConverter.DataContracts.IDE.Internal.Services
{
    [DataContract]
    public class WatchedTag
    {
        [DataMember(Order = 1)]
        public string Name { get; set; }
    }
}
