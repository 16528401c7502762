/*
 * Data contract for file metadata, serialized as FileInfo with each member bound to a lowercase
 * wire name. The four time fields are plain strings, while mode and size are 32-bit integers.
 */
using System;
using System.Runtime.Serialization;

namespace Cognex.Designer.WebHMI.Controls.HMITypes {
    [DataContract(Name = "FileInfo")]
    public class FileInfo {
        #region FileInfo Data

        [DataMember(Name = "atime")]
        public String atime { set; get; }
        [DataMember(Name = "birthtime")]
        public String birthtime { set; get; }
        [DataMember(Name = "ctime")]
        public String ctime { set; get; }
        [DataMember(Name = "mode")]
        public int mode { set; get; }
        [DataMember(Name = "mtime")]
        public String mtime { set; get; }
        [DataMember(Name = "name")]
        public String name { set; get; }
        /// <summary>
        /// As an int, size cannot hold values above 2,147,483,647.
        /// </summary>
        [DataMember(Name = "size")]
        public int size { set; get; }
        [DataMember(Name = "url")]
        public String url { set; get; }

        #endregion
    }
}
