/*
 * Runs a text search and an error scan over each component returned by the register's GetAll,
 * handing every component to every imported searcher and concatenating what they return. Find
 * escapes the filter text so it matches literally. Before each search, any searcher that also
 * implements IReferenceSearcher is told whether to use reference search. A failure in one searcher
 * on one component is logged and skipped so the remaining pairs still run. Find also shows any
 * other failure in a message box and returns whatever was gathered, while neither method keeps
 * state between calls.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Text.RegularExpressions;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;


namespace Cognex.Designer.IDE.Internal.Search
{
    /// <summary>
    /// Search service implementation.
    /// </summary>
    [Export(typeof(ISearchService))]
    internal class SearchService : ISearchService
    {
        /// <summary>
        /// Logger to log errors and traces.
        /// </summary>
        private static readonly ILogger _logger = LogManager.GetLogger(typeof(SearchService));

        /// <summary>
        /// Register to access application components.
        /// </summary>
        private readonly IRegister register;

        /// <summary>
        /// Registered searchers.
        /// </summary>
        private readonly IEnumerable<ISystemSearcher> searchers;

        /// <summary>
        /// Initializes a new instance of the <see cref="SearchService"/> class.
        /// </summary>
        /// <param name="register">The register.</param>
        /// <param name="searchers">The searchers.</param>
        [ImportingConstructor]
        public SearchService(IRegister register, [ImportMany] IEnumerable<ISystemSearcher> searchers)
        {
            this.register = register;
            this.searchers = searchers;
        }

        /// <summary>
        /// Performs a search based on filter.
        /// </summary>
        /// <param name="tagSearchFilter">Filter.</param>
        /// <param name="ignoreCase">Ignores casing.</param>
        /// <param name="useRefenceSearch">if set to <c>true</c> [use refence search].</param>
        /// <returns>Setect search infomation.</returns>
        public TagSearchReference[] Find(string tagSearchFilter, bool ignoreCase, bool useRefenceSearch)
        {
            var references = new List<TagSearchReference>();
            try
            {
                Regex filter = null;

                if (ignoreCase)
                {
                    // Escaping makes regex metacharacters literal, so a filter of "a.b" matches
                    // only the text "a.b" and not "axb". A null filter makes Regex.Escape throw
                    // ArgumentNullException, which the outer catch reports.
                    filter = new Regex(Regex.Escape(tagSearchFilter), RegexOptions.IgnoreCase);
                }
                else
                {
                    filter = new Regex(Regex.Escape(tagSearchFilter));
                }

                var all = this.register.GetAll();
                foreach (var n in all)
                {
                    foreach (var s in this.searchers)
                    {
                        try
                        {
                            var refSearcher = s as IReferenceSearcher;
                            if (refSearcher != null)
                            {
                                // The flag is written on the searcher instance before every call,
                                // so its value comes from this call's argument rather than being
                                // left over from an earlier Find.
                                refSearcher.UseReferenceSearch = useRefenceSearch;
                            }

                            // Results accumulate in component-then-searcher order, and a null
                            // result adds nothing.
                            var r = s.Search(n, filter);
                            if (r != null)
                            {
                                references.AddRange(r);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Catching per searcher and component keeps one failing searcher from
                            // aborting the rest of the loop.
                            _logger.TraceException("Error searching", ex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures outside the inner block, such as building the regex or calling GetAll,
                // end up here, and the references collected so far are still returned.
                MessageBoxHelper.ShowException(ex);
            }

            return references.ToArray();
        }

        /// <summary>
        /// Finds the errors.
        /// </summary>
        /// <returns>Array of error information.</returns>
        public ErrorInformation[] FindErrors()
        {
            // FindErrors has no outer catch, so an exception from GetAll reaches the caller
            // instead of a message box.
            var references = new List<ErrorInformation>();

            var all = this.register.GetAll();
            foreach (var n in all)
            {
                foreach (var s in this.searchers)
                {
                    try
                    {
                        // A searcher whose component type doesn't match can return an empty array,
                        // and a null result is tolerated too.
                        var r = s.ErrorSearch(n);
                        if (r != null)
                        {
                            references.AddRange(r);
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.TraceException("Error searching", ex);
                    }
                }
            }

            return references.ToArray();
        }
    }
}
