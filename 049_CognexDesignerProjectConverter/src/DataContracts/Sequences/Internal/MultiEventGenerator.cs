/*
 * Extends TaskStartGenerator with an array of strings that starts empty rather than null when an
 * instance is constructed in code.
 */
using System.Runtime.Serialization;

using Cognex.Designer.ProjectConverter.DataContracts.Sequences.Internal;

namespace Cognex.Designer.ProjectConverter.DataContracts.Sequences.Internal
{
    [DataContract]
    public class MultiEventGenerator : TaskStartGenerator
    {
        [DataMember(Order = 2)]
        public string[] EventGenerators { get; set; } = new string[0];
    }
}
