/*
 * Reports external assembly references that fail validation as errors for the system search. The
 * imported type provider supplies both the reference list and the validation, so FindErrors works
 * from the provider's state, not from the service passed in. Each invalid path becomes one error,
 * whose message depends on whether the file exists on disk. Filtered searches give no results.
 */
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.Scripting.CSharp.Internal.ExternalAssemblyReferences;
using Cognex.Designer.Scripting.CSharp.Internal.TypeProvider;
using Cognex.Designer.Scripting.CSharp.IDE.Properties;
using System.Collections.Generic;
using System.Composition;
using System.IO;
using System.Text.RegularExpressions;

namespace Cognex.Designer.Scripting.CSharp.IDE.Searcher
{
    /// <summary>
    /// Implementation of a <see cref="ISystemSearcher"/> for finding errors in the external assembly references
    /// </summary>
    [Export(typeof(ISystemSearcher))]
    public class ExternalAssemblyReferenceSearcher : SystemSearcher<ExternalAssemblyReferencesService>
    {
        /// <summary>
        /// Source of the external reference provider and of assembly validation; set once through
        /// the importing constructor when the searcher is composed.
        /// </summary>
        private readonly ICSharpTypeProvider _typeProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExternalAssemblyReferenceSearcher"/> class.
        /// </summary>
        /// <param name="typeService">The type provier.</param>
        [ImportingConstructor]
        public ExternalAssemblyReferenceSearcher(ICSharpTypeProvider typeService)
        {
            _typeProvider = typeService;
        }

        /// <summary>
        /// See <see cref="SystemSearcher{T}.FindErrors"/>
        /// </summary>
        public override ErrorInformation[] FindErrors(ExternalAssemblyReferencesService externalAssemblyReferencesService)
        {
            var provider = _typeProvider.ExternalReferenceProvider;
            // With no provider there are no references to check, so an empty array is returned
            // rather than null.
            if (provider == null) return new ErrorInformation[0];

            // Only the paths the provider currently lists are validated; NonValidAssemblies holds
            // the ones that failed.
            var validationResult = _typeProvider.ValidateAssemblies(provider.ExternalReferences);
            var errors = new List<ErrorInformation>();
            foreach (var assemblyPath in validationResult.NonValidAssemblies)
            {
                // A path that exists on disk but failed validation is reported as not a valid .NET
                // assembly, and a missing path is reported as not found. Both kinds of error pass
                // true as the last argument.
                if (File.Exists(assemblyPath))
                    errors.Add(new ErrorInformation(Resources.ExternalReference, Resources.ExternalAssemblyNotValidDotNet, assemblyPath, true));
                else
                    errors.Add(new ErrorInformation(Resources.ExternalReference, Resources.TheAssemblyCouldNotBeFound, assemblyPath, true));
            }

            return errors.ToArray();
        }

        /// <summary>
        /// See <see cref="SystemSearcher{T}.FindWithFilter"/>
        /// </summary>
        public override TagSearchReference[] FindWithFilter(ExternalAssemblyReferencesService externalAssemblyReferencesService, Regex filter)
        {
            // The filter is not applied here; the result is always an empty array.
            return new TagSearchReference[0];
        }
    }
}
