/*
 * Acts as a script definition with no script text, no referenced components and nothing to
 * compile, holding only a return type and arguments from a ScriptablePoint. Only the arguments and
 * the return type name are serialized.
 */
using System;
using System.Runtime.Serialization;

using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.ObjectModel.Internal;

namespace Cognex.Designer.Scripting.Internal
{
    [DataContract(Name = "EmptyScriptDefinition")]
    public class EmptyScriptDefinition : IScriptDefinition
    {
        private ScriptablePoint scriptPoint;

        public EmptyScriptDefinition()
        {
            scriptPoint = new ScriptablePoint();
        }

        public EmptyScriptDefinition(ScriptablePoint scriptPoint)
        {
            this.scriptPoint = scriptPoint;
        }

        /// <summary>
        /// The data contract serializer does not run constructors, so the point is created here
        /// before the Arguments setter writes into it on load.
        /// </summary>
        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            scriptPoint = new ScriptablePoint();
        }

        #region IScriptDefinition Members

        /// <summary>An empty definition references no components, so this is never raised.</summary>
        public event EventHandler ReferencedComponentsChanged
        {
            add { }
            remove { }
        }

        public string Language
        {
            // Uses the first entry of ScriptManager.SupportedLanguages, so at least one language
            // must be registered before this is read, or the index throws.
            get { return ScriptManager.SupportedLanguages[0]; }
        }

        public ScriptObjectReference[] ReferencedComponents
        {
            get { return new ScriptObjectReference[0]; }
        }

        public Type ReturnType
        {
            get { return scriptPoint.ReturnType; }
            // The setter discards its value, so ReturnTypeId on load resolves a type but the
            // return type stays the point's own.
            set { }
        }

        [DataMember(Order = 2)]
        public string ReturnTypeId
        {
            get { return SystemTypeResolver.TypeToName(ReturnType); }
            set { ReturnType = SystemTypeResolver.TypeFromName(value); }
        }

        [DataMember(Order = 1)]
        public ArgumentDescriptor[] Arguments
        {
            get { return scriptPoint.Arguments; }
            set { scriptPoint.Arguments = value; }
        }

        public string[] ScriptText
        {
            get { return new string[0]; }
            set { }
        }

        #endregion

        #region IScriptDefinition Members

        public void Clean()
        {
        }

        public IScriptObject Compile(ref ScriptCompileError[] errors)
        {
            // Compiling never fails and never yields an object: errors become an empty array and
            // the result is null.
            errors = new ScriptCompileError[0];
            return null;
        }

        public IScriptDefinition Copy()
        {
            return new EmptyScriptDefinition(scriptPoint);
        }

        public bool HasChanged(IScriptDefinition other)
        {
            return false;
        }

        public void ReplaceReferences(string[] oldReferences, string[] newReferences)
        {
        }

        #endregion
    }
}
