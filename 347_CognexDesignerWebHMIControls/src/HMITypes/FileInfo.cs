/*
 * Serializable record of one file entry: each member keeps its own lower-case name when
 * serialized, timestamps stay as strings, and mode and size are integers.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.WebHMI.Controls.HMITypes
{
    [DataContract(Name = "FileInfo")]
    public class FileInfo
    {
        [DataMember(Name = "atime")]
        public string atime { get; set; }
        [DataMember(Name = "birthtime")]
        public string birthtime { get; set; }
        [DataMember(Name = "ctime")]
        public string ctime { get; set; }
        [DataMember(Name = "mode")]
        public int mode { get; set; }
        [DataMember(Name = "mtime")]
        public string mtime { get; set; }
        [DataMember(Name = "name")]
        public string name { get; set; }
        /// <summary>
        /// Because size is an int, a file larger than int.MaxValue bytes cannot be represented
        /// here.
        /// </summary>
        [DataMember(Name = "size")]
        public int size { get; set; }
        [DataMember(Name = "url")]
        public string url { get; set; }
    }
}
