/*
 * A job name and path, serialised as a data contract under the name VisionProJobTag.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.VisionPro
{
    [DataContract(Name = "VisionProJobTag")]
    public class JobTag
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Path { get; set; }
    }
}
