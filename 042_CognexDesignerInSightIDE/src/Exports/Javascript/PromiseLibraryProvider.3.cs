/*
 * Exported as a code-completion provider, it returns the embedded promise specification when the
 * current script context's zone is the JavaScript zone, and otherwise falls back to the base
 * provider's specification.
 */
using System.Composition;
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Helpers;
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Providers;

namespace Cognex.Designer.InSight.IDE.Exports.Javascript
{
    /// <summary>
    /// Provides specification data which completely describes the promise library API.
    /// </summary>
    [Export(typeof(ICodeCompletionProvider))]
    public class PromiseLibraryProvider : ResourceBasedProvider
    {
        public override string RetrieveSpecification()
        {
            // The direct casts throw if CurrentContext is not a ScriptContext or Zone is not a
            // string; the comparison is string equality.
            if ((string)((ScriptContext)CurrentContext).Zone == ScriptExtensionNames.JavaScriptZone)
                return Properties.Resources.promise;
            
            return base.RetrieveSpecification();
        }
    }
}
