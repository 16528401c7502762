/*
 * Tracks which HMI elements are selected and keeps one on-screen selector control per selected
 * element. The overrides ItemSelected, ItemUnselected and SelectionCleared create or drop entries
 * in a dictionary keyed by element. Pages, grouped elements and arranged elements get no selector
 * when selected. The current page is stored separately and announced through the selection-changed
 * event.
 */
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.IDE.ElementSelectors;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE.Internal;

namespace Cognex.Designer.HMI.IDE
{
    public class ElementSelection : Selection<IElement>
    {
        protected readonly Dictionary<IElement, IElementSelector> SelectorsDictionary =
            new Dictionary<IElement, IElementSelector>();
        private Page _currentPage;

        public Page CurrentPage
        {
            get { return _currentPage; }
            private set { _currentPage = value; }
        }

        public void SelectPage(Page page)
        {
            CurrentPage = page;
            InvokeSelectionChanged(page, null);
        }

        protected override void ItemSelected(IElement element)
        {
            if (element is Page)
                return;
            if (element.IsGrouped)
                return;
            if (element.IsArranged)
                return;
            CreateSelector(element);
        }

        /// <summary>
        /// Pages are not filtered here. A page never got a selector, so RemoveSelector finds no
        /// entry for it and returns.
        /// </summary>
        protected override void ItemUnselected(IElement element)
        {
            if (element.IsGrouped)
                return;
            if (element.IsArranged)
                return;

            RemoveSelector(element);
        }

        protected override void SelectionCleared()
        {
            // Iterates over a snapshot array because entries are removed inside the loop, and
            // changing the dictionary while enumerating it directly would throw.
            foreach (var item in SelectorsDictionary.ToArray())
            {
                item.Value.ClearSelection();
                SelectorsDictionary.Remove(item.Key);
            }
        }

        private void CreateSelector(IElement element)
        {
            IElementSelector newSelectorControl;
            // Bezier and line segments get their own selector types, and every other element gets
            // the eight-point adorner. Each is built over the element's content.
            if (element is IBezierSegment)
                newSelectorControl = new BezierSegmentSelector(element.Content);
            else if (element is ILineSegment)
                newSelectorControl = new LineSegmentSelector(element.Content);
            else
                newSelectorControl = new EightPointAdorner(element.Content);

            newSelectorControl.SelectElement(element);
            // Add requires that the element has no selector yet. Selecting it again before
            // unselecting it throws ArgumentException.
            SelectorsDictionary.Add(element, newSelectorControl);
        }

        private void RemoveSelector(IElement element)
        {
            if (!SelectorsDictionary.ContainsKey(element))
                return;

            var oldSelector = SelectorsDictionary[element];
            SelectorsDictionary.Remove(element);
            oldSelector.ClearSelection();
        }
    }
}
