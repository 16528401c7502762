/*
 * Registers with System.Composition as a code completion provider and returns a specification
 * string chosen by the current context's zone.
 */
using System.Composition;

using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Providers;
using Cognex.Designer.InSight.IDE.Properties;

namespace Cognex.Designer.InSight.IDE.Exports.Javascript
{
    /// <summary>
    /// Provides Javascript promise library.
    /// </summary>
    [Export(typeof(ICodeCompletionProvider))]
    public class PromiseLibraryProvider : ResourceBasedProvider
    {
        /// <inheritdoc/>
        public override string RetrieveSpecification()
        {
            if (CurrentContext.Zone == ZoneId.Machine)
            {
                // Only the Machine zone gets the bundled promise resource.
                return Resources.promise;
            }
            else
            {
                // Every other zone defers to the base provider's specification.
                return base.RetrieveSpecification();
            }
        }
    }
}
