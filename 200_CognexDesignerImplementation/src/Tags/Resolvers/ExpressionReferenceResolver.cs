using System.Composition;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Implementation.Tags.Sources;

namespace Cognex.Designer.Implementation.Tags.Resolvers
{
    /// <summary>
    /// Expression References resolver
    /// </summary>
    [Export(typeof(ITagSourceResolver))]
    internal class ExpressionReferenceResolver : ITagSourceResolver
    {
        /// <summary>
        /// Gets the priority
        /// </summary>
        public int Priority
        {
            // Priority 0, lower than the tag reference resolver's 1.
            get { return 0; }
        }

        /// <summary>
        /// Resolves the path
        /// </summary>
        /// <param name="path">Path to resolve</param>
        /// <returns>Resolved tag source</returns>
        public IMemoryTagSource Resolve(string path)
        {
            // Accepts every path, including invalid ones, and never returns null.
            return new ExpressionSource(path);
        }
    }
}
