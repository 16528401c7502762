/*
 * Takes search navigation to a single element on a web page. It finds the page that holds the
 * element, gets that page's editor from the document manager and asks the editor's web view to go
 * to the element's GUID. If the document is not loaded yet, the jump waits until it is. For
 * listing, each web element gives one navigation entry.
 */
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.DocumentEditors;
using System.Composition;

namespace Cognex.Designer.WebHMI.IDE.Search
{
    [Export(typeof(INavigator))]
    class ElementNavigator : INavigator
    {
        private readonly IDocumentManager _documentManager;

        [ImportingConstructor]
        public ElementNavigator(IDocumentManager documentManager)
        {
            _documentManager = documentManager;
        }

        /// <summary>
        /// Only web elements other than pages, with an empty path, are accepted. A WebPage is
        /// refused here and is handled by PageNavigator instead.
        /// </summary>
        public bool CanNavigate(IApplicationComponent component, string path)
        {
            if (component is IWebElement)
            {
                return !(component is WebPage) && string.IsNullOrEmpty(path);
            }

            return false;
        }

        public void NavigateTo(IApplicationComponent component, string path, NavigationParameterDictionary parameters = null)
        {
            var webElement = (IWebElement)component;

            WebUIDocumentEditor webUIDocumentEditor = null;
            // The editor belongs to the containing page rather than the element, so the page is
            // found first. If the editor that comes back is not a WebUIDocumentEditor, the call
            // does nothing.
            var webPage = GetWebPage(webElement);
            webUIDocumentEditor = _documentManager.GetEditor(webPage, "") as WebUIDocumentEditor;

            if (webUIDocumentEditor != null)
            {
                if (webUIDocumentEditor.IsDocumentLoaded)
                {
                    webUIDocumentEditor.WebEditor.GoToElement(webElement.GUID);
                }
                else
                {
                    // This handler runs once: it unsubscribes itself before jumping, so a later
                    // load of the same document does not repeat the navigation.
                    void OnDocumentLoaded(object sender, System.EventArgs args)
                    {
                        webUIDocumentEditor.DocumentLoaded -= OnDocumentLoaded;
                        webUIDocumentEditor.WebEditor.GoToElement(webElement.GUID);
                    }

                    webUIDocumentEditor.DocumentLoaded += OnDocumentLoaded;
                }
            }
        }

        public bool CanList(IApplicationComponent component)
        {
            return component is IWebElement;
        }

        public NavigationPath[] List(IApplicationComponent component)
        {
            // There is a single entry: the component's handle name, an empty path (which
            // CanNavigate requires) and a 16-pixel element icon.
            return new[]
            {
                new NavigationPath(component.Handle.Name, "", AssemblyResourceLoader.GetImage(new System.Uri(@"pack://application:,,,/WebHMI.IDE;Component/Resources/Icons/WebHMIWebPageElement_16x16.png"), 16))
            };
        }

        /// <summary>
        /// Walks up the Parent chain from the element until the parent is a WebPage, then returns
        /// that page. The element is expected to sit somewhere beneath one.
        /// </summary>
        private static WebPage GetWebPage(IWebElement element)
        {
            IProjectComponent childComponent = element;

            while (!(childComponent.Parent is WebPage))
            {
                childComponent = childComponent.Parent;
            }

            return (WebPage)childComponent.Parent;
        }
    }
}
