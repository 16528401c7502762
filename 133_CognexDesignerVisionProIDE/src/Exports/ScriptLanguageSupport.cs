/*
 * Exports a shared script-language service that lists C# and JavaScript and builds a script
 * definition for a scriptable point. It chooses the JavaScript definition when the object's handle
 * zone equals LanguageAttributes.JavaScript, and the C# definition otherwise.
 */
using System.Composition;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.CSharp;
using Cognex.Designer.Scripting.CSharp.Internal.TypeProvider;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Scripting.JavaScript;

namespace Cognex.Designer.VisionPro.IDE.Exports
{
    [Export(typeof(IScriptLanguageSupport))]
    [Shared]
    internal class ScriptLanguageSupport : IScriptLanguageSupport
    {
        private readonly ICSharpTypeProvider typeProvider;

        [ImportingConstructor]
        public ScriptLanguageSupport(ICSharpTypeProvider typeProvider)
        {
            this.typeProvider = typeProvider;
        }

        /// <summary>
        /// A new array is built on every read, so a caller that changes the returned array does not
        /// affect later reads.
        /// </summary>
        public string[] AvailableLanguages => new string[]
        {
            CSharpAttributes.CSharp,
            JavaScriptAttributes.JavaScript
        };

        public IScriptDefinition CreateDefinition(IScriptableObject scriptObject, ScriptablePoint scriptPoint)
        {
            if (scriptObject.Handle.Zone == LanguageAttributes.JavaScript)
            {
                return new JSScriptDefinition(scriptPoint);
            }

            return new CSharpScriptDefinition(this.typeProvider, scriptPoint);
        }
    }
}
