using System;
using System.Text.RegularExpressions;
using Cognex.Designer.Core.Tags;

namespace Cognex.Designer.IDE.Internal.Search
{
    /// <summary>
    /// A searcher for searching in provided component and its references.
    /// </summary>
    /// <typeparam name="T">IApplicationComponent type.</typeparam>
    public abstract class ComponentReferenceSearcher<T> : SystemSearcher<T>, IReferenceSearcher
        where T : class, Core.IApplicationComponent
    {
        #region Constructor

        /// <summary>
        ///     Constructor.
        /// </summary>
        protected ComponentReferenceSearcher()
        {
        }

        #endregion

        #region Public Members

        /// <summary>
        ///     Indicator if the references has to be searched for simulation as well.
        /// </summary>
        public bool UseReferenceSearch { get; set; }

        #endregion

        #region Protected Members

        /// <summary>
        /// Check reference string against regular expression. 
        /// </summary>
        /// <param name="tagFullName">String to check.</param>
        /// <param name="useReferenceSearch">Indicates if references should be searched.</param>
        /// <param name="filter">Filter expression.</param>
        /// <returns>Returns true if string matches expression.</returns>
        protected static bool CheckReference(string tagFullName, bool useReferenceSearch, Regex filter)
        {
            // When reference search is off, every reference passes and the filter is never
            // consulted, so a null filter is only tolerated on this path.
            if (!useReferenceSearch)
            {
                return true;
            }

            // The filter must be non-null here; the tag overload checks for null before calling
            // in.
            var match = filter.Match(tagFullName);

            if (!match.Success)
            {
                return false;
            }

            // A filter with capture groups never passes, even when it matches. With one group the
            // whole match must equal the full name, so filter "Cam1" rejects "Cam1.Exposure"
            // although it matches a substring.
            return match.Groups.Count == 1
                       ? match.Groups[0].Value == tagFullName
                       : false;
        }

        /// <summary>
        /// Check tag reference against regular expression. 
        /// </summary>
        /// <param name="tag">Reference to check.</param>
        /// <param name="useReferenceSearch">Indicates if references should be searched.</param>
        /// <param name="filter">Filter expression.</param>
        /// <returns>Returns true if tag matches expression.</returns>
        protected static bool CheckReference(ITagProxy tag, bool useReferenceSearch, Regex filter)
        {
            if (useReferenceSearch)
            {
                // With reference search on, a tag without a source handle has nothing to compare
                // and is treated as not matching rather than passing.
                if ((tag == null) || (tag.SourceHandle == null))
                {
                    return false;
                }

                if (filter == null)
                {
                    return false;
                }

                // The comparison uses the source tag's name, not the proxy's own name, so a proxy
                // is found by what it points at.
                return CheckReference(tag.SourceHandle.Name, true, filter);
            }

            return true;
        }

        #endregion
    }
}
