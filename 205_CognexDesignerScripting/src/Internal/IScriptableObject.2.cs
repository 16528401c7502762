/*
 * Contract for an application component that offers script points and keeps named scripts, each
 * attached together with its script object and definition. Attached scripts can be fetched, run or
 * detached by name, and the ScriptsModified event reports changes to them.
 */
using System;
using Cognex.Designer.Core;

namespace Cognex.Designer.Scripting.Internal
{
    public interface IScriptableObject : IApplicationComponent
    {
        event EventHandler<ScriptReferenceModifiedEventArgs> ScriptsModified;

        ScriptablePoint[] ScriptPoints { get; }

        void AttachScript(string scriptName, IScriptObject script, IScriptDefinition scriptDefinition);

        void DetachScript(string scriptName);

        IScriptDefinition GetDefinition(string scriptName);

        IScriptObject GetScript(string scriptName);

        object RunScript(string scriptName, params object[] args);
    }
}
