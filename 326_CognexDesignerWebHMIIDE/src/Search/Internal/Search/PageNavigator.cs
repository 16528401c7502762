using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Diagnostics;
using Cognex.Designer.WebHMI.Controls;

namespace Cognex.Designer.WebHMI.IDE.Search.Internal.Search
{
    /// <summary>
    /// Provide the "Go To" navigation from Global Search
    /// </summary>
    [Export(typeof(INavigator))]
    internal class PageNavigator :  INavigator
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PageNavigator"/> class.
        /// </summary>
        /// <param name="documentManager">The document manager.</param>
        [ImportingConstructor]
        public PageNavigator(IDocumentManager documentManager)
        {
            this.documentManager = documentManager;
        }

        /// <summary>
        /// Can only navigate on Web Page at this time.
        /// </summary>
        public bool CanNavigate(IApplicationComponent component, string path)
        {
            // Only a whole page qualifies; any non-empty path is refused, since there is no finer
            // location inside a page to go to.
            return component is WebPage && string.IsNullOrEmpty(path);
        }

        /// <summary>
        /// Navigates to the specified path within the Web Page
        /// </summary>
        public void NavigateTo(IApplicationComponent component, string path, NavigationParameterDictionary parameters = null)
        {
            // The path and parameters are ignored; an empty view name opens the page's editor in
            // its default view.
            this.documentManager.OpenEditor(component, "");
        }

        /// <summary>
        /// Always false
        /// </summary>
        public bool CanList(IApplicationComponent component)
        {
            return false;
        }

        /// <summary>
        /// Nothing to list
        /// </summary>
        public NavigationPath[] List(IApplicationComponent component)
        {
            return new NavigationPath[0];
        }

        /// <summary>
        /// Supplied through the importing constructor and never replaced.
        /// </summary>
        readonly IDocumentManager documentManager;
    }
}
