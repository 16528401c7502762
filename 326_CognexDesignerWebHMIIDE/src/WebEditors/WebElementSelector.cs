using System;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;

namespace Cognex.Designer.WebHMI.IDE
{
    /// <summary>
    /// The web elements selected in a web page's document editor (no part holds this class; written
    /// from its callers: the editor makes it, the property grids follow SelectionChanged and read
    /// Single or Multiple, grouping and parent changes refresh it, the editor disposes it).
    /// </summary>
    public class WebElementSelector : Selection<IWebElement>, IDisposable
    {
        /// <summary>
        /// The selection of the given editor's page; it starts empty.
        /// </summary>
        public WebElementSelector(DocumentEditor editor)
        {
        }

        /// <summary>
        /// Tells the listeners again that the selection changed (the elements themselves were
        /// changed, e.g. grouped or moved to another parent).
        /// </summary>
        public void RefreshSelection()
        {
            InvokeSelectionChanged(Single);
        }

        /// <summary>
        /// The page in the editor's browser selected the element: the selection takes it in.
        /// </summary>
        public void SelectElementFromEditor(IWebElement element)
        {
            SelectElement(element);
        }

        /// <summary>
        /// The page in the editor's browser deselected the element: the selection lets it go.
        /// </summary>
        public void DeselectElementFromEditor(IWebElement element)
        {
            RemoveSelection(element);
        }

        /// <summary>
        /// The page in the editor's browser cleared its selection: so does this one.
        /// </summary>
        public void ClearSelectionFromEditor()
        {
            ClearSelection();
        }

        /// <summary>
        /// The editor closes: nothing stays selected.
        /// </summary>
        public void Dispose()
        {
            ClearSelection();
        }
    }
}
