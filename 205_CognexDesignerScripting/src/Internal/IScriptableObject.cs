/*
 * Declares a component with script points whose scripts are addressed by name: callers attach a
 * script object together with its definition, then fetch either, run, or detach it by that name.
 */
using Cognex.Designer.Core;

namespace Cognex.Designer.Scripting.Internal
{
  public interface IScriptableObject : IApplicationComponent
  {
    event System.EventHandler<ScriptReferenceModifiedEventArgs> ScriptsModified;

    ScriptablePoint[] ScriptPoints { get; }

    void AttachScript(string scriptName, IScriptObject script, IScriptDefinition scriptDefinition);

    void DetachScript(string scriptName);

    IScriptDefinition GetDefinition(string scriptName);

    IScriptObject GetScript(string scriptName);

    object RunScript(string scriptName, params object[] args);
  }
}
