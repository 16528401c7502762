using System.Composition;
using Cognex.Designer.InSight.IDE.Properties;
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Providers;

namespace Cognex.Designer.InSight.IDE.Exports.Javascript
{
    using Resources = Cognex.Designer.InSight.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

    /// <summary>
    /// Exports a Promise provider class.
    /// </summary>
    [Export(typeof(ICodeCompletionProvider))]
    public class PromiseLibraryProvider : ResourceBasedProvider
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PromiseLibraryProvider"/> class.
        /// </summary>
        public PromiseLibraryProvider()
            : base("{}")
        {
        }

        /// <summary>
        /// Returns the Promise specification.
        /// </summary>
        /// <returns>The Promise specification.</returns>
        public override string RetrieveSpecification()
        {
            // Only the "Web" zone gets the Promise completion data; every other zone falls back to
            // the base specification, which was built from the "{}" passed to the base
            // constructor.
            return CurrentContext.Zone == "Web" ? Resources.promise : base.RetrieveSpecification();
        }
    }
}
