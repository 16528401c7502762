/*
 * Serialized under the contract name CSharpScriptSettings, it holds lists of default reference and
 * using strings.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cognex.Designer.ProjectConverter.DataContracts.Scripting.Internal
{
    [DataContract(Name = "CSharpScriptSettings")]
    public class ScriptSettings
    {
        /// <summary>
        /// DataContractSerializer does not run constructors, so under it lists missing from the
        /// input remain null.
        /// </summary>
        public ScriptSettings()
        {
            DefaultReferences = new List<string>();
            DefaultUsings = new List<string>();
        }

        [DataMember(Order = 1)]
        public List<string> DefaultReferences { get; set; }

        [DataMember(Order = 2)]
        public List<string> DefaultUsings { get; set; }
    }
}
