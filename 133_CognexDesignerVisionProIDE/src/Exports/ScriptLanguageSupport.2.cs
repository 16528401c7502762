/*
 * Exported as the shared IScriptLanguageSupport, this class lists C# and JavaScript as the
 * available languages. For a scriptable point, it creates the matching script definition, chosen
 * by the zone of the object's handle.
 */
namespace Cognex.Designer.VisionPro.IDE.Exports
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Scripting.IDE.Internal;
    using Cognex.Designer.Scripting.Internal;
    using Cognex.Designer.Scripting.JavaScript;
    using System.Composition;

    [Shared]
    [Export(typeof(IScriptLanguageSupport))]
    internal class ScriptLanguageSupport : IScriptLanguageSupport
    {
        public string[] AvailableLanguages => new[] { ZoneNames.CSharp, ZoneNames.Js };

        public IScriptDefinition CreateDefinition(IScriptableObject scriptObject, Scripting.ScriptablePoint scriptPoint)
        {
            if (scriptObject.Handle.Zone == ComponentZones.JavaScript)
            {
                return new JSScriptDefinition(scriptPoint);
            }

            // Every zone other than JavaScript gets a C# definition.
            return new Designer.Scripting.CSharp.CSharpScriptDefinition(scriptPoint);
        }
    }
}
