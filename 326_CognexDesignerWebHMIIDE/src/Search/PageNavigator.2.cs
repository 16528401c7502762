/*
 * Handles search navigation to web pages reached with an empty path by asking the document manager
 * to open the page's editor. It adds nothing to listings: CanList is false and List returns an
 * empty array.
 */
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.WebHMI.Controls;
using System.Composition;

namespace Cognex.Designer.WebHMI.IDE.Search
{
    /// <inheritdoc />
    [Export(typeof(INavigator))]
    internal class PageNavigator : INavigator
    {
        private readonly IDocumentManager _documentManager;

        [ImportingConstructor]
        public PageNavigator(IDocumentManager documentManager)
        {
            _documentManager = documentManager;
        }

        /// <inheritdoc />
        public bool CanNavigate(IApplicationComponent component, string path)
        {
            return component is WebPage && string.IsNullOrEmpty(path);
        }

        /// <inheritdoc />
        public void NavigateTo(IApplicationComponent component, string path, NavigationParameterDictionary parameters = null)
        {
            // When CanNavigate gated this call, path is empty, so the editor opens on the page
            // itself.
            _documentManager.OpenEditor(component, path);
        }

        /// <inheritdoc />
        public bool CanList(IApplicationComponent component)
        {
            return false;
        }

        /// <inheritdoc />
        public NavigationPath[] List(IApplicationComponent component)
        {
            return new NavigationPath[0];
        }
    }
}
