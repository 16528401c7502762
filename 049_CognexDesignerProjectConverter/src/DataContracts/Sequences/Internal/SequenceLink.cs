/*
 * Data contract for a link between two sequence endpoints, each given by a name and a path. It
 * serializes as a ProjectContent whose reference is built from all four strings and whose type is
 * fixed.
 */
using System.Runtime.Serialization;

using Cognex.Designer.ProjectConverter.Core;
using Cognex.Designer.ProjectConverter.DataContracts.Core;

namespace Cognex.Designer.ProjectConverter.DataContracts.Sequences.Internal
{
    [DataContract]
    public class SequenceLink : ICustomSerializable
    {
        [Content]
        [DataMember(Order = 1)]
        public string SourceName { get; set; }

        [Content]
        [DataMember(Order = 2)]
        public string DestinationName { get; set; }

        [DataMember(Order = 3)]
        [Content]
        public string SourcePath { get; set; }

        [DataMember(Order = 4)]
        [Content]
        public string DestinationPath { get; set; }

        public object ToSerializableObject()
        {
            // For SourceName "A", SourcePath "p", DestinationName "B" and DestinationPath "q", the
            // reference is "[A, p] -> [B, q]". Null values format as empty text.
            return new ProjectContent(string.Format("[{0}, {1}] -> [{2}, {3}]", SourceName, SourcePath, DestinationName, DestinationPath), "Cognex.VisionPro.QuickBuild.SequenceLink", this);
        }
    }
}
