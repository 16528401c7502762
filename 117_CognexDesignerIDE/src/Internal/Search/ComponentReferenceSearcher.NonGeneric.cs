using System.Text.RegularExpressions;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core;

namespace Cognex.Designer.IDE.Internal.Search
{
    ///<summary>
    /// <para>Base component reference search.    /// </para>
    ///</summary>
    public abstract class ComponentReferenceSearcher : SystemSearcher
    {
        /// <summary>
        /// Gets or sets a value indicating whether use reference interpretation during search.        /// </summary>
        public bool UseReferenceSearch { get; set; }

        /// <summary>
        /// Check tag for regular expression.        /// </summary>
        /// <param name="tag">The tag to check.        /// </param>
        /// <param name="useReferenceSearch">If set to <c>true</c>, resolve interpretation.        /// </param>
        /// <param name="filter">The filter expression.        /// </param>
        /// <returns>True if expression is matched.        /// </returns>
        protected static bool CheckReference(ITagProxy tag, bool useReferenceSearch, Regex filter)
        {
            // With reference interpretation off, every tag passes and the filter is never
            // consulted, even when it is null.
            if (!useReferenceSearch)
                return true;
            // A tag with no source handle has no name to test, so it cannot match.
            if (tag == null || tag.SourceHandle == null)
                return false;
            // A null filter rejects every tag here, whereas the string overload would throw on it.
            return filter != null && CheckReference(tag.SourceHandle.Name, true, filter);
        }

        /// <summary>
        /// Check tag full name for regular expression.        /// </summary>
        /// <param name="tagFullName">The tag full name.        /// </param>
        /// <param name="useReferenceSearch">If set to <c>true</c>, resolve interpretation.        /// </param>
        /// <param name="filter">The filter expression.        /// </param>
        /// <returns>True if expression is matched.        /// </returns>
        protected static bool CheckReference(string tagFullName, bool useReferenceSearch, Regex filter)
        {
            if (useReferenceSearch)
            {
                // Only a match covering the whole name counts: a filter of "Cam" matches inside
                // "Cam1.Exposure", but the group value differs from the full name, so the tag is
                // rejected.
                Match match = filter.Match(tagFullName);
                // A filter with any capturing group always yields more than one group, so such a
                // filter never accepts a tag.
                return match.Success && match.Groups.Count == 1 && match.Groups[0].Value == tagFullName;
            }
            return true;
        }
    }
}
