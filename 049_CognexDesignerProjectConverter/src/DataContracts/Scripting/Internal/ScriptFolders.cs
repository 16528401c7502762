/*
 * Wraps a string-to-string dictionary of script folders for data contract serialization; the
 * constructor starts it as an empty dictionary.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cognex.Designer.ProjectConverter.DataContracts.Scripting.Internal
{
    [DataContract]
    public class ScriptFolders
    {
        public ScriptFolders()
        {
            Folders = new Dictionary<string, string>();
        }

        [DataMember(Order = 1)]
        public Dictionary<string, string> Folders { get; set; }
    }
}
