/*
 * Contract for a script's definition, covering its language, arguments, return type, source lines
 * and referenced components, with methods to copy it, compare it, rename references and compile it
 * into an invokable script object.
 */
using System;
using Cognex.Designer.Core.Functions;

namespace Cognex.Designer.Scripting.Internal
{
    public interface IScriptDefinition
    {
        event EventHandler ReferencedComponentsChanged;

        string Language { get; }

        ArgumentDescriptor[] Arguments { get; set; }

        Type ReturnType { get; set; }

        ScriptObjectReference[] ReferencedComponents { get; }

        string[] ScriptText { get; set; }

        void Clean();

        IScriptDefinition Copy();

        /// <summary>
        /// The errors array is passed by ref, so an implementation can replace it with the compile
        /// errors it found while still returning the compiled object.
        /// </summary>
        IScriptObject Compile(ref ScriptCompileError[] errors);

        bool HasChanged(IScriptDefinition other);

        void ReplaceReferences(string[] oldReferences, string[] newReferences);
    }
}
