namespace Cognex.Designer.IDE.Documents.Internal
{
   /// <summary>
    /// Definition of strings that contains layout names. A Layout are a collection of
    /// tool and document windows and where they have been adocked.
    /// </summary>
    public static class LayoutNames
    {
        /// <summary>
        /// Default Layout, tool windows activated Datasource and Trending.
        /// </summary>
        public const string Default = "__DefaultLayout__";

        /// <summary>
        /// Development Layout, tool windows and activated Visual Studio like.
        /// </summary>
        public const string Development = "Development";

        /// <summary>
        /// TestMode Layout, tool windows activated Datasource and Trending.
        /// </summary>
        public const string TestMode = "TestMode";
    }
}
