namespace Cognex.Tuna.Control.Guide
{
    /// <summary>
    /// The sensor application's guide (its pages are <c>PageNavigation.GuideFlowDocument</c>s that name the next and the
    /// previous page by key). No part holds the guide itself; this holds the one key its pages use: the key that a
    /// page's first-page button sends to go back to the guide's start.
    /// </summary>
    public partial class Guide
    {
        /// <summary>The navigation key of the guide's first page.</summary>
        public const string FIRST_PAGE_KEY = "FirstPage";
    }
}
