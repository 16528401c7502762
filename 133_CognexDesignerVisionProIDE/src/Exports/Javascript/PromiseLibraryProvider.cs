/*
 * Exported as a code-completion provider, it returns the bundled promise specification only when
 * the current context zone is the runtime zone and otherwise falls back to the base resource-based
 * result.
 */
using System.Composition;
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Helpers;
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Providers;
using Cognex.Designer.VisionPro.IDE.Properties;

namespace Cognex.Designer.VisionPro.IDE.Exports.Javascript
{
    [Export(typeof(ICodeCompletionProvider))]
    public class PromiseLibraryProvider : ResourceBasedProvider
    {
        public override string RetrieveSpecification()
            => CurrentContext.Zone == ContextZone.CognexRuntime ? Resources.promise : base.RetrieveSpecification();
    }
}
