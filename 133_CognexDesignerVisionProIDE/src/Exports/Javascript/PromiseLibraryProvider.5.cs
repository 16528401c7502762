/*
 * Exported as a code-completion provider, it returns the embedded promise specification while the
 * current context is the scriptCallback zone.
 */
using System.Composition;
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Providers;
using Cognex.Designer.VisionPro.IDE.Properties;

namespace Cognex.Designer.VisionPro.IDE.Exports.Javascript
{
    [Export(typeof(ICodeCompletionProvider))]
    public class PromiseLibraryProvider : ResourceBasedProvider
    {
        public override string RetrieveSpecification()
        {
            if (CurrentContext.Zone == "scriptCallback")
            {
                return Resources.promise;
            }
            // Any other zone defers to the base provider's specification.
            return base.RetrieveSpecification();
        }
    }
}
