/*
 * Handles search navigation to a whole web page by opening that page's editor through the document
 * manager. It accepts only WebPage components with an empty path and offers no listed entries.
 */
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.WebHMI.Controls;
using System.Composition;

namespace Cognex.Designer.WebHMI.IDE.Search
{
    [Export(typeof(INavigator))]
    class PageNavigator : INavigator
    {
        private readonly IDocumentManager _documentManager;

        [ImportingConstructor]
        public PageNavigator(IDocumentManager documentManager)
        {
            _documentManager = documentManager;
        }

        public bool CanNavigate(IApplicationComponent component, string path)
        {
            return (component is WebPage && string.IsNullOrEmpty(path));
        }

        public void NavigateTo(IApplicationComponent component, string path, NavigationParameterDictionary parameters = null)
        {
            // The page is itself the document, so opening its editor is all the navigation there
            // is; path and parameters are not used.
            _documentManager.OpenEditor(component, "");
        }

        public bool CanList(IApplicationComponent component)
        {
            // Listing is declined for every component, and List answers with an empty array to
            // match.
            return false;
        }

        public NavigationPath[] List(IApplicationComponent component)
        {
            return new NavigationPath[0];
        }
    }
}
