/*
 * Provides a script definition with no arguments, no referenced components and no script text, in
 * the CSharp2 language. Only ReturnTypeId is stored; the setters of Arguments and ScriptText
 * discard whatever they are given.
 */
using System.Runtime.Serialization;
using Cognex.Designer.ProjectConverter.DataContracts.Core.Functions;

namespace Cognex.Designer.ProjectConverter.DataContracts.Scripting.Internal
{
    [DataContract]
    public class EmptyScriptDefinition : IScriptDefinition
    {
        [DataMember(Order = 2)]
        public string ReturnTypeId { get; set; }

        [DataMember(Order = 1)]
        public ArgumentDescriptor[] Arguments
        {
            get { return new ArgumentDescriptor[0]; }
            // Discarding the value lets a serializer assign Arguments, while the getter keeps
            // returning a new empty array.
            set { }
        }

        public string Language => "CSharp2";

        public ScriptObjectReference[] ReferencedComponents => new ScriptObjectReference[0];

        public string[] ScriptText
        {
            get { return new string[0]; }
            set { }
        }
    }
}
