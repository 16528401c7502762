/*
 * Task start generator subtype that names a set of other event generators, serialized after the
 * inherited Enabled flag.
 */
using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal;
using System.Runtime.Serialization;

namespace Cognex.Designer.ProjectConverter.DataContracts.Sequences.Internal
{
    [DataContract]
    public class MultiEventGenerator : TaskStartGenerator
    {
        [DataMember(Order = 2)]
        public string[] EventGenerators { get; set; }
    }
}
