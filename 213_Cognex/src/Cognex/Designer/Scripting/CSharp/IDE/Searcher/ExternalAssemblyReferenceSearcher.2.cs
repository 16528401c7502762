/*
 * Reports problems with the script project's external assembly references as error entries for the
 * designer's search system. It contributes no tag search results. Each error search asks the type
 * provider given to the importing constructor for its external reference provider. It then
 * validates that provider's references, and every path reported as not valid becomes one error
 * entry.
 */
using System.Collections.Generic;
using System.Composition;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.Scripting.CSharp.Internal.ExternalAssemblyReferences;
using Cognex.Designer.Scripting.CSharp.Internal.TypeProvider;
using Cognex.Designer.Scripting.CSharp.IDE.Properties;

namespace Cognex.Designer.Scripting.CSharp.IDE.Searcher
{
    using Resources = Cognex.Designer.Scripting.CSharp.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// Searcher for <see cref="ExternalAssemblyReferencesService"/> that return <see cref="ErrorInformation"/>.
    /// </summary>
    [Export(typeof(ISystemSearcher))]
    public class ExternalAssemblyReferenceSearcher : SystemSearcher<ExternalAssemblyReferencesService>
    {
        private readonly ICSharpTypeProvider csharpTypeProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExternalAssemblyReferenceSearcher"/> class.
        /// </summary>
        /// <param name="typeService">The C# type provider instance.</param>
        [ImportingConstructor]
        public ExternalAssemblyReferenceSearcher(ICSharpTypeProvider typeService)
        {
            csharpTypeProvider = typeService;
        }

        /// <inheritdoc/>
        public override ErrorInformation[] FindErrors(ExternalAssemblyReferencesService externalAssemblyReferencesService)
        {
            var assemblies = csharpTypeProvider.ExternalReferenceProvider;

            // Without a reference provider there is nothing to validate, so an empty array is
            // returned rather than null.
            if (assemblies == null)
            {
                return new ErrorInformation[0];
            }

            // Only the NonValidAssemblies paths of the validation result are used below.
            var error = csharpTypeProvider.ValidateAssemblies(assemblies.ExternalReferences);

            var list = new List<ErrorInformation>();
            foreach (var path in error.NonValidAssemblies)
            {
                // A path that still exists on disk gets the generic unknown-error message, because
                // the file is present but failed validation. A missing path gets the not-found
                // message. Either way the path itself is passed as the entry's third argument.
                if (File.Exists(path))
                {
                    list.Add(new ErrorInformation(Resources.ExternalReference, Resources.UnknownError, path, true));
                }
                else
                {
                    list.Add(new ErrorInformation(Resources.ExternalReference, Resources.TheAssemblyCouldNotBeFound, path, true));
                }
            }

            return list.ToArray();
        }

        /// <inheritdoc/>
        public override TagSearchReference[] FindWithFilter(ExternalAssemblyReferencesService externalAssemblyReferencesService, Regex filter)
        {
            // This searcher never contributes tag references, and the filter is not consulted.
            return new TagSearchReference[0];
        }
    }
}
