/*
 * Offers JavaScript as the only script language, and every definition it creates is a JavaScript
 * one built from the script point alone, whatever object is passed.
 */
using System.Composition;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Scripting.JavaScript;

namespace Cognex.Designer.InSight.Multicam.IDE.Exports
{
    [Export(typeof(IScriptLanguageSupport)), Shared]
    internal class ScriptLanguageSupport : IScriptLanguageSupport
    {
        public string[] AvailableLanguages => new[]
        {
            "JavaScript",
        };

        public IScriptDefinition CreateDefinition(IScriptableObject scriptableObject, Scripting.ScriptablePoint scriptPoint)
            => new JSScriptDefinition(scriptPoint);
    }
}
