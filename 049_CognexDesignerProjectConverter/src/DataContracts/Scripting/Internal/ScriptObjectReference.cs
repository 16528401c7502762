/*
 * Data contracts for script support. ScriptObjectReference records an object referenced from
 * script text: its original name and type, line, start and end indexes, segment type and a
 * read-only flag. ScriptReference pairs a name with an integer handle. ScriptSettings carries
 * default reference and using lists under the contract name CSharpScriptSettings.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.ProjectConverter.DataContracts.Scripting.Internal
{
    [DataContract]
    public class ScriptObjectReference
    {
        [DataMember(Order = 1)]
        public string OriginalName { get; set; }

        [DataMember(Order = 2)]
        public string OriginalDataTypeId { get; set; }

        [DataMember(Order = 3)]
        public int LineNumber { get; set; }

        [DataMember(Order = 4)]
        public int StartIndex { get; set; }

        [DataMember(Order = 5)]
        public int EndIndex { get; set; }

        [DataMember(Order = 6)]
        public SyntaxSegmentType Type { get; set; }

        [DataMember(Order = 7)]
        public bool IsReadOnly { get; set; }
    }

    [DataContract]
    public class ScriptReference
    {
        [DataMember(Order = 1)]
        public string Name { get; set; }

        [DataMember(Order = 2)]
        public int Handle { get; set; }
    }

    [DataContract(Name = "CSharpScriptSettings")]
    public class ScriptSettings
    {
        public ScriptSettings()
        {
            // Both lists start empty, so settings created in code can be added to without null
            // checks.
            this.DefaultReferences = new System.Collections.Generic.List<string>();
            this.DefaultUsings = new System.Collections.Generic.List<string>();
        }

        [DataMember(Order = 1)]
        public System.Collections.Generic.List<string> DefaultReferences { get; set; }

        [DataMember(Order = 2)]
        public System.Collections.Generic.List<string> DefaultUsings { get; set; }
    }
}
