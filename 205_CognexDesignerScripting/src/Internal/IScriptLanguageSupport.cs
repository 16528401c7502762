/*
 * Lists the supported script languages and creates a script definition for a given scriptable
 * object and script point.
 */
namespace Cognex.Designer.Scripting.Internal
{
    public interface IScriptLanguageSupport
    {
        string[] AvailableLanguages { get; }

        IScriptDefinition CreateDefinition(IScriptableObject scriptableObject, ScriptablePoint scriptPoint);
    }
}
