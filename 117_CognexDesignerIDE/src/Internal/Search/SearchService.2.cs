using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Text.RegularExpressions;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Properties;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.IDE.Internal.Search
{
    /// <summary>
    /// Provides you all methods to search inside your project.
    /// </summary>
    [Export(typeof(ISearchService))]
    internal class SearchService : ISearchService
    {
        #region Members

        /// <summary>
        /// Logger for this class.
        /// </summary>
        static readonly ILogger logger = LogManager.GetLogger(typeof(SearchService));

        /// <summary>
        /// Both fields are set once by composition and never replaced.
        /// </summary>
        private readonly IRegister register;
        private readonly IEnumerable<ISystemSearcher> searchers;

        #endregion

        #region Constructor

        /// <summary>
        /// Creates an instance of the SearchService class.
        /// </summary>
        /// <param name="register">The target framework register.</param>
        /// <param name="searchers">All registered searchers in the framework.</param>
        [ImportingConstructor]
        public SearchService(IRegister register, [ImportMany] IEnumerable<ISystemSearcher> searchers)
        {
            this.register = register;
            this.searchers = searchers;
        }

        #endregion

        #region ISearchService Members

        /// <summary>
        /// Returns the TagSearchReferences for all Tags that match the provided String.
        /// </summary>
        /// <param name="tagSearchFilter">String that is used as a Filter for the Tag Search.</param>
        /// <param name="ignoreCase">When true the search should be case insensitive.</param>
        /// <param name="useRefenceSearch">When true refrences are used to search the tags.</param>
        /// <returns>Returns an array of TagSearchReferences for all Tags that match the given filter.</returns>
        public TagSearchReference[] Find(string tagSearchFilter, bool ignoreCase, bool useRefenceSearch)
        {
            var results = new List<TagSearchReference>();

            try
            {
                // The filter is escaped, so user text is matched literally. "a.b" matches only a
                // dot, never an arbitrary character, and cannot be an invalid pattern.
                Regex regEx = null;

                if (ignoreCase)
                {
                    // A null filter string makes Regex.Escape throw. The outer catch turns that
                    // into a message box and an empty result.
                    regEx = new Regex(
                        Regex.Escape(tagSearchFilter),
                        RegexOptions.IgnoreCase);
                }
                else
                {
                    regEx = new Regex(
                        Regex.Escape(tagSearchFilter),
                        RegexOptions.None);
                }

                var applications = register.GetAll<IApplicationComponent>();

                for (var i = 0; i < applications.Length; i++)
                {
                    var application = applications[i];
                    foreach (var searcher in searchers)
                    {
                        try
                        {
                            // The flag is set on the shared searcher instance before each call, so
                            // the value from the latest Find stays on it afterwards.
                            if (searcher is IReferenceSearcher referenceSearcher)
                            {
                                referenceSearcher.UseReferenceSearch = useRefenceSearch;
                            }

                            // Every searcher sees every application component; each searcher
                            // decides what in the component it handles.
                            var result = searcher.Search(application, regEx);

                            if (result != null)
                            {
                                results.AddRange(result);
                            }
                        }
                        catch (Exception exception)
                        {
                            // One failing searcher is logged and skipped, so the remaining
                            // searchers and applications still contribute results.
                            logger.TraceException("Search Exception", exception);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Only failures outside the per-searcher catch reach the user, such as building
                // the regex or reading the register. Results gathered so far are still returned.
                MessageBoxHelper.ShowException(exception);
            }

            // Never null; an empty array means no matches or an early failure.
            return results.ToArray();
        }

        /// <summary>
        /// Returns all found errors in this project in a array.
        /// </summary>
        /// <returns>Returns all found errors in this project in a array.</returns>
        public ErrorInformation[] FindErrors()
        {
            var results = new List<ErrorInformation>();
            var applications = register.GetAll<IApplicationComponent>();

            for (var i = 0; i < applications.Length; i++)
            {
                var application = applications[i];
                foreach (var searcher in searchers)
                {
                    try
                    {
                        // Unlike Find, there is no outer catch, so an exception from the register
                        // propagates to the caller. Per-searcher failures are only logged.
                        var result = searcher.ErrorSearch(application);
                        if (result != null)
                        {
                            results.AddRange(result);
                        }
                    }
                    catch (Exception exception)
                    {
                        logger.TraceException("Search Exception", exception);
                    }
                }
            }

            return results.ToArray();
        }

        #endregion
    }
}
