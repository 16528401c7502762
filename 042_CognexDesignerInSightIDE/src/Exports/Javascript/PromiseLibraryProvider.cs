/*
 * Supplies JavaScript code completion for promises, choosing the specification text by the current
 * context's zone.
 */
using System.Composition;
using System.Runtime.CompilerServices;
using Cognex.Designer.InSight.IDE.Properties;
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Providers;

namespace Cognex.Designer.InSight.IDE.Exports.Javascript
{
    /// <summary>
    /// Code completion provider for Promises
    /// </summary>
    [Export(typeof(ICodeCompletionProvider))]
    public class PromiseLibraryProvider : ResourceBasedProvider
    {
        /// <summary>
        /// Only the "SimpleAntlr" zone gets the promise resource text; every other zone gets the
        /// base provider's specification unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string RetrieveSpecification() => CurrentContext.Zone == "SimpleAntlr"
            ? Resources.promise
            : base.RetrieveSpecification();
    }
}
