/*
 * Handles search navigation to web elements that sit inside a web page, excluding pages
 * themselves. NavigateTo climbs the element's parent chain to its enclosing WebPage, gets that
 * page's editor from the document manager and asks the web editor to go to the element's GUID.
 * When the document is not loaded yet, the jump waits for the editor's DocumentLoaded event. List
 * offers one navigation entry per element: its name, an empty path and a 16-pixel icon.
 */
using System;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.DocumentEditors;
using Cognex.Designer.WebHMI.IDE.WebEditors;
using System.Composition;

namespace Cognex.Designer.WebHMI.IDE.Search
{
    /// <inheritdoc />
    [Export(typeof(INavigator))]
    internal class ElementNavigator : INavigator
    {
        private readonly IDocumentManager _documentManager;

        [ImportingConstructor]
        public ElementNavigator(IDocumentManager documentManager)
        {
            _documentManager = documentManager;
        }

        /// <inheritdoc />
        public bool CanNavigate(IApplicationComponent component, string path)
        {
            // WebPage is excluded because PageNavigator accepts pages, so an empty-path request
            // for a web element or a page matches one of the two navigators; any non-empty path is
            // rejected.
            return component is IWebElement && !(component is WebPage) && string.IsNullOrEmpty(path);
        }

        /// <inheritdoc />
        public void NavigateTo(IApplicationComponent component, string path, NavigationParameterDictionary parameters = null)
        {
            var element = (IWebElement)component;

            var page = GetPage(element);
            // If there is no editor, or it is not a WebUIDocumentEditor, navigation is dropped
            // without an error.
            if (!(_documentManager.GetEditor(page, string.Empty, false) is WebUIDocumentEditor editor))
            {
                return;
            }

            if (editor.IsDocumentLoaded)
            {
                editor.WebEditor.GoToElement(element.GUID);
            }
            else
            {
                // The element can only be located once the document is loaded, so the jump is
                // deferred until then. The handler removes itself on its first call, so later
                // DocumentLoaded events do not jump to this element again.
                void OnDocumentLoaded(object sender, EventArgs args)
                {
                    editor.DocumentLoaded -= OnDocumentLoaded;
                    editor.WebEditor.GoToElement(element.GUID);
                }

                editor.DocumentLoaded += OnDocumentLoaded;
            }
        }

        /// <inheritdoc />
        public bool CanList(IApplicationComponent component)
        {
            return component is IWebElement;
        }

        /// <inheritdoc />
        public NavigationPath[] List(IApplicationComponent component)
        {
            // The empty path here matches the empty path that CanNavigate requires, so a listed
            // entry can be navigated to.
            return new[]
            {
                new NavigationPath(
                    component.Handle.Name,
                    string.Empty,
                    AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.Themes;component/Images/dialog_32xLG.png"), 16))
            };
        }

        /// <summary>
        /// Requires a WebPage among the element's ancestors. Only parents are tested, never the
        /// element itself: for a button inside a panel on a page, the first test sees the panel,
        /// found moves to the panel, the next test sees the page, and the page is returned.
        /// </summary>
        private static WebPage GetPage(IWebElement element)
        {
            IProjectComponent found = element;

            while (!(found.Parent is WebPage))
            {
                found = found.Parent;
            }

            return (WebPage)found.Parent;
        }
    }
}
