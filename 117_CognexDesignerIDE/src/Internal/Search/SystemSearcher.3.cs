using Cognex.Designer.Core;

namespace Cognex.Designer.IDE.Internal.Search
{
    using System.Text.RegularExpressions;

    using Cognex.Designer.Core.Internal;
    using Cognex.Diagnostics.Logging;

    /// <summary>
    /// Performs a Search
    /// </summary>
    public abstract class SystemSearcher<T> : ISystemSearcher where T : class, IApplicationComponent
    {
        /// <summary>
        /// Finds the errors of the specified component.
        /// </summary>
        public abstract ErrorInformation[] FindErrors(T component);

        /// <inheritdoc/>
        public ErrorInformation[] ErrorSearch(IApplicationComponent component)
        {
            // A component of any other type is not an error for this searcher; it yields an empty
            // array instead of null, so callers can merge results from every searcher without null
            // checks.
            T specificType = component as T;
            if (specificType != null)
            {
                return FindErrors(specificType);
            }

            return new ErrorInformation[0];
        }

        /// <summary>
        /// Performs the search-operation for a specified component.
        /// </summary>
        /// <returns>Returns the <see cref="TagSearchReference"/> list containing the search results.</returns>
        public TagSearchReference[] Search(IApplicationComponent component, Regex filter)
        {
            // Same type gate as ErrorSearch: only components of type T reach FindWithFilter, so
            // implementations never need to check the type themselves.
            T specificType = component as T;
            if (specificType != null)
            {
                return FindWithFilter(specificType, filter);
            }

            // An empty array, never null, keeps results from mismatched searchers easy to combine.
            return new TagSearchReference[0];
        }

        public abstract TagSearchReference[] FindWithFilter(T component, Regex filter);
    }
}
