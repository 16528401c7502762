namespace Cognex.Designer.IDE.Internal.Search
{
    using System.Text.RegularExpressions;
    using Cognex.Designer.Core;


    /// <summary>
    /// Base class for system searchers.
    /// </summary>
    /// <typeparam name="T">Type of the system searcher.</typeparam>
    public abstract class SystemSearcher<T> : ISystemSearcher
        where T : class, IApplicationComponent
    {
        /// <summary>
        /// Finds the specified component.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <returns>Search results.</returns>
        public ErrorInformation[] ErrorSearch(IApplicationComponent component)
        {
            // A component that is not a T yields an empty array, never null, so the service can
            // add results without checking. Subclasses therefore only ever receive a non-null T of
            // their own type.
            var is1 = component as T;
            if (is1 != null)
            {
                return this.FindErrors(is1);
            }

            return new ErrorInformation[0];
        }

        /// <summary>
        /// Searches with the filter.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <param name="filter">The filter.</param>
        /// <returns>Search results.</returns>
        public TagSearchReference[] Search(IApplicationComponent component, Regex filter)
        {
            // The same type filter applies here. The regex is passed through unchanged, so any
            // casing or escaping comes from the caller.
            var is1 = component as T;
            if (is1 != null)
            {
                return this.FindWithFilter(is1, filter);
            }

            return new TagSearchReference[0];
        }

        /// <summary>
        /// Searches the specified component.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <returns>Search results.</returns>
        public abstract ErrorInformation[] FindErrors(T component);

        /// <summary>
        /// Searches with the filter.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <param name="filter">The filter.</param>
        /// <returns>Search results.</returns>
        public abstract TagSearchReference[] FindWithFilter(T component, Regex filter);
    }
}
