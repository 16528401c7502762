/*
 * Describes a link between two sequencer steps by the name and path of each end. It converts
 * itself into a ProjectContent of the sequence link content type, whose key combines all four
 * values.
 */
using System.Runtime.Serialization;
using Cognex.Designer.ProjectConverter.Core;
using Cognex.Designer.ProjectConverter.DataContracts.Core;

namespace Cognex.Designer.ProjectConverter.DataContracts.Sequences.Internal
{
    // description of a potential or established link
    // between steps in a sequencer

    [DataContract]
    public class SequenceLink : ICustomSerializable
    {
        private string _sourceName;
        private string _destinationName;
        private string _sourcePath;
        private string _destinationPath;

        [Content]
        [DataMember(Order = 1)]
        public string SourceName
        {
            get { return _sourceName; }
            set { _sourceName = value; }
        }

        [Content]
        [DataMember(Order = 2)]
        public string DestinationName
        {
            get { return _destinationName; }
            set { _destinationName = value; }
        }

        [Content]
        [DataMember(Order = 3)]
        public string SourcePath
        {
            get { return _sourcePath; }
            set { _sourcePath = value; }
        }

        [Content]
        [DataMember(Order = 4)]
        public string DestinationPath
        {
            get { return _destinationPath; }
            set { _destinationPath = value; }
        }

        public object ToSerializableObject()
        {
            // The key joins the fields with semicolons in the order source name, source path,
            // destination name, destination path. For example, A, p1, B and p2 give "A;p1;B;p2",
            // and a null field becomes an empty segment.
            return new ProjectContent(
                string.Format("{0};{1};{2};{3}", _sourceName, _sourcePath, _destinationName,
                    _destinationPath),
                ContentTypeNames.SequenceLink, this);
        }

    }
}
