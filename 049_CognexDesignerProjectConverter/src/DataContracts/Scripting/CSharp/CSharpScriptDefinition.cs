/*
 * Describes a C# script for serialization: its arguments, class name, references, return type,
 * using directives, source lines and referenced components. Language is fixed to CSharp. The
 * constructor fills the arrays and the using list with empty collections. References, ClassName
 * and ReturnTypeId start null. ScriptReferenceList is the observable string collection that holds
 * the references.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Cognex.Designer.ProjectConverter.DataContracts.Core.Functions;
using Cognex.Designer.ProjectConverter.DataContracts.Scripting.Internal;

namespace Cognex.Designer.ProjectConverter.DataContracts.Scripting.CSharp
{
    [DataContract]
    public class CSharpScriptDefinition : IScriptDefinition
    {
        public CSharpScriptDefinition()
        {
            this.Arguments = new ArgumentDescriptor[0];
            this.UsingStatements = new List<string>();
            this.ReferencedComponents = new ScriptObjectReference[0];
            this.ScriptText = new string[0];
        }

        /// <summary>
        /// Language has no DataMember attribute, so it is never serialized and always reads CSharp.
        /// </summary>
        public string Language
        {
            get { return "CSharp"; }
        }

        /// <summary>
        /// Return the data members which define all of the inputs for the script.
        /// </summary>
        [DataMember(Order = 1)]
        public ArgumentDescriptor[] Arguments { get; set; }

        [DataMember(Order = 2)]
        public string ClassName { get; set; }

        [DataMember(Order = 3)]
        public ScriptReferenceList References { get; set; }

        /// <summary>
        /// Return the data type of the result of this code component.
        /// </summary>
        [DataMember(Order = 4)]
        public string ReturnTypeId { get; set; }

        [DataMember(Order = 5)]
        public List<string> UsingStatements { get; set; }

        /// <summary>
        /// The script source is held as an array of strings rather than one block of text.
        /// </summary>
        [DataMember(Order = 6)]
        public string[] ScriptText { get; set; }

        [DataMember(Order = 7)]
        public ScriptObjectReference[] ReferencedComponents { get; set; }
    }

    /// <summary>
    /// Because it derives from ObservableCollection&lt;string&gt;, adding or removing references
    /// raises collection change notifications.
    /// </summary>
    public class ScriptReferenceList : ObservableCollection<string>
    {
        public ScriptReferenceList()
        {
        }
    }
}
