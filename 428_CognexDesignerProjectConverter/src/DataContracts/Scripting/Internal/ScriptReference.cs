/*
 * Data-contract pair of a script name and an integer handle; ScriptObjectCollection treats a
 * handle of zero as having no script.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.ProjectConverter.DataContracts.Scripting.Internal {
    [DataContract]
    public class ScriptReference
    {
        [DataMember(Order = 1)]
        public string Name { get; set; }

        /// <summary>
        /// A handle to the script
        /// </summary>
        [DataMember(Order = 2)]
        public int Handle { get; set; }
    }
}
