namespace Cognex.Designer.IDE.Internal.Search
{
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.ToolWindows.Internal;
    using Cognex.Diagnostics.Logging;
    using Cognex.ServiceLocator;

    /// <summary>
    /// Provides operations that can be used to search for tags that are used within the establishment.
    /// </summary>
    public sealed class Searcher
    {
        /// <summary>
        /// Contains an ILogger instance
        /// </summary>
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(Searcher));

        /// <summary>
        /// Initializes static members of the <see cref="Searcher"/> class.
        /// </summary>
        static Searcher()
        {
        }

        /// <summary>
        /// Prevents a default instance of the <see cref="Searcher"/> class from being created.
        /// </summary>
        private Searcher()
        {
        }

        /// <summary>
        /// Utility function to navigate to a tag through the tag search.
        /// </summary>
        /// <param name="tagSearchFilter">The filter that should be show in the search field.</param>
        /// <param name="referenceSearch">Whether references of the tag are searched.</param>
        public static void OpenSearch(string tagSearchFilter, bool referenceSearch)
        {
            var documentManager = Locator.Current.GetInstance<IDocumentManager>();
            // The tool window is looked up by its localized title, so the resource string must
            // match the title the window was registered with; otherwise the cast gives null and
            // the call does nothing.
            var tagSearcher = documentManager.GetToolWindow(Properties.Resources.DevEnvTagSearcherTitle) as TagSearcher;
            // If the tag search window is not available, the request is silently ignored and no
            // error is reported.
            if (tagSearcher != null)
            {
                tagSearcher.Search(tagSearchFilter, referenceSearch);
            }
        }

        /// <summary>
        /// Utility function to navigate to a tag through the tag search.
        /// </summary>
        /// <param name="tagSearchFilter">The filter that should be show in the search field.</param>
        public static void OpenSearch(string tagSearchFilter)
        {
            // Defaults to looking up the tag itself rather than searching for its references.
            OpenSearch(tagSearchFilter, false);
        }
    }
}
