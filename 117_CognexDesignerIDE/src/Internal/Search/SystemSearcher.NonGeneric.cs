using System.Text.RegularExpressions;

namespace Cognex.Designer.IDE.Internal.Search
{
    /// <summary>
    /// Search over an application.    /// </summary>
    public abstract class SystemSearcher : ISystemSearcher
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SystemSearcher"/> class.        /// </summary>
        protected SystemSearcher()
        {
        }

        /// <summary>
        /// Search component with filter.        /// </summary>
        /// <param name="component">Application component.        /// </param>
        /// <param name="filter">Filter.        /// </param>
        /// <returns>Search references.        /// </returns>
        public abstract TagSearchReference[] SearchWithFilter(Core.IApplicationComponent component, Regex filter);

        /// <summary>
        /// Explicit implementation routes the interface search through the abstract
        /// SearchWithFilter, which each derived searcher must override.
        /// </summary>
        TagSearchReference[] ISystemSearcher.Search(Core.IApplicationComponent component, Regex filter)
        {
            // The filter passes through unchanged, so any null handling is left to the derived
            // searcher.
            return SearchWithFilter(component, filter);
        }

        /// <summary>
        /// Search errors in <see cref="Core.IApplicationComponent"/>.        /// </summary>
        /// <param name="component"><see cref="Core.IApplicationComponent"/> to search in.        /// </param>
        /// <returns>Search results.        /// </returns>
        public abstract ErrorInformation[] ErrorSearch(Core.IApplicationComponent component);
    }
}
