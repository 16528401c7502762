/*
 * Lets search results jump to a web element inside the editor of the page that holds it.
 * CanNavigate accepts web elements other than pages, and only with an empty path. List offers a
 * single entry named after the component, whose second constructor argument is also empty.
 * NavigateTo climbs the parent chain to the enclosing WebPage and asks the document manager for
 * that page's editor. It then moves to the element's GUID at once, or defers the move until the
 * document has loaded.
 */
using System;
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.Utils;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.DocumentEditors;
using Cognex.Designer.WebHMI.IDE.WebEditors;

namespace Cognex.Designer.WebHMI.IDE.Search.Internal.Search
{
    [Export(typeof(INavigator))]
    internal class ElementNavigator : INavigator
    {
        private readonly IDocumentManager documentManager;

        [ImportingConstructor]
        public ElementNavigator(IDocumentManager documentManager)
        {
            this.documentManager = documentManager;
        }

        #region INavigator Members

        /// <inheritdoc />
        public bool CanNavigate(IApplicationComponent component, string path)
        {
            // Pages themselves are excluded because GetWebPageByElement only inspects parents. An
            // element must therefore sit inside a page to be found. Any non-empty path is
            // rejected.
            return component is IWebElement && !(component is WebPage) && string.IsNullOrEmpty(path);
        }

        /// <inheritdoc />
        public void NavigateTo(IApplicationComponent component, string path, NavigationParameterDictionary parameters = null)
        {
            // The cast relies on CanNavigate having accepted the component; any other type throws
            // InvalidCastException here.
            IWebElement element = (IWebElement)component;

            WebPage page = GetWebPageByElement(element);
            // The "as" cast gives null when the page's editor is not a WebUIDocumentEditor, and
            // navigation then silently does nothing.
            WebUIDocumentEditor editor = documentManager.GetEditor(page, string.Empty, true, null) as WebUIDocumentEditor;

            if (editor != null)
            {
                if (editor.IsDocumentLoaded)
                {
                    editor.WebEditor.GoToElement(element.GUID);
                }
                else
                {
                    // When the document is still loading, the jump waits for DocumentLoaded; the
                    // handler removes itself, so it runs only once.
                    void OnDocumentLoaded(object sender, EventArgs args)
                    {
                        editor.DocumentLoaded -= OnDocumentLoaded;
                        editor.WebEditor.GoToElement(element.GUID);
                    }

                    editor.DocumentLoaded += OnDocumentLoaded;
                }
            }
        }

        /// <inheritdoc />
        public bool CanList(IApplicationComponent component)
        {
            // Broader than CanNavigate: pages are listed too, and no path is involved.
            return component is IWebElement;
        }

        /// <inheritdoc />
        public NavigationPath[] List(IApplicationComponent component)
        {
            return new[] { new NavigationPath(component.Handle.Name, string.Empty, AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.WebHMI.IDE;component/Resources/Search/Search.png", UriKind.Relative), 16)) };
        }

        #endregion INavigator Members

        /// <summary>
        /// Climbs parents until one is a WebPage, so nesting depth does not matter. For example, an
        /// element in a group on a page has the group as its parent, so the loop moves to the
        /// group; the group's parent is the page, so the loop stops and returns it. Every
        /// intermediate parent must be an IProjectComponent.
        /// </summary>
        private static WebPage GetWebPageByElement(IWebElement component)
        {
            IProjectComponent child = component;

            while (!(child.Parent is WebPage))
            {
                child = (IProjectComponent)child.Parent;
            }

            return (WebPage)child.Parent;
        }
    }
}
