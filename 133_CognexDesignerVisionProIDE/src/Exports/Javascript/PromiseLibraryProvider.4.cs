/*
 * Supplies the promise code-completion specification. In the VisionPro zone it returns the
 * embedded promise resource text; in any other zone it falls back to the base resource-based
 * provider.
 */
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Providers;
using System.Composition;
using Cognex.Designer.VisionPro.IDE.Properties;

namespace Cognex.Designer.VisionPro.IDE.Exports.Javascript
{
    using Resources = Cognex.Designer.VisionPro.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    [Export(typeof(ICodeCompletionProvider))]
    public class PromiseLibraryProvider : ResourceBasedProvider
    {
        public override string RetrieveSpecification()
        {
            if (CurrentContext.Zone == "VisionPro")
            {
                return Resources.promise;
            }
            return base.RetrieveSpecification();
        }
    }
}
