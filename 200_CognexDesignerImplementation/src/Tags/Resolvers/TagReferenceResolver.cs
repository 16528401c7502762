using System.Composition;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Implementation.Tags.Sources;

namespace Cognex.Designer.Implementation.Tags.Resolvers
{
    /// <summary>
    /// Qualified name resolver
    /// </summary>
    [Export(typeof(ITagSourceResolver))]
    internal class TagReferenceResolver : ITagSourceResolver
    {
        /// <summary>
        /// Gets the priority
        /// </summary>
        public int Priority
        {
            // Priority 1, above the expression resolver's 0. Resolve returns null for any path
            // that is not a valid fully-qualified tag name, so this resolver declines such paths.
            get { return 1; }
        }

        /// <summary>
        /// Resolves the path
        /// </summary>
        /// <param name="path">Path to resolve</param>
        /// <returns>Resolved tag source</returns>
        public IMemoryTagSource Resolve(string path)
        {
            // Check for valid fully-qualified tag name
            return ObjectRegister.IsFullyQualifiedNameValid(path) ? new RedirectionTagSource(path) : null;
        }
    }
}
