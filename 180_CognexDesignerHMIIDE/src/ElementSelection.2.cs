/*
 * Tracks selected elements and pairs each of them with an on-screen selector. The base selection
 * calls ItemSelected, ItemUnselected and SelectionCleared, and these keep SelectorsDictionary in
 * step: a selector is made and shown on select, and cleared and dropped on unselect or clear.
 * Pages and arranged or grouped elements get no selector. A page is held apart as CurrentPage.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.IDE.ElementSelectors;
using Cognex.Designer.HMI.Internal;

namespace Cognex.Designer.HMI.IDE
{
    public class ElementSelection :
        Selection<IElement>
    {
        public Page CurrentPage { get; private set; }

        public void SelectPage(Page page)
        {
            CurrentPage = page;

            InvokeSelectionChanged(page, null);
        }

        /// <summary>
        /// Maps each selected element to its selector. An element has at most one entry, since
        /// Dictionary.Add throws on a duplicate key.
        /// </summary>
        protected readonly Dictionary<IElement, IElementSelector> SelectorsDictionary;

        protected override void ItemSelected(IElement element)
        {
            if (element is Page ||
                element.IsArranged ||
                element.IsGrouped)
                return;

            CreateSelector(element);
        }

        protected override void ItemUnselected(IElement element)
        {
            if (!element.IsArranged &&
                !element.IsGrouped)
                RemoveSelector(element);
        }

        protected override void SelectionCleared()
        {
            // Enumerates a copy so that entries can be removed from the dictionary during the
            // loop.
            foreach (var c in SelectorsDictionary.ToList())
            {
                SelectorsDictionary.Remove(c.Key);
                c.Value.ClearSelection();
            }
        }

        private void CreateSelector(IElement c)
        {
            IElementSelector selector;
            // Bezier segments get their own selector built on the raw content. Line segments and
            // every other element need content that is a UIElement.
            if (c is IBezierSegment)
            {
                selector = new BezierSegmentSelector(c.Content);
            }
            else
                if (c is ILineSegment)
                {
                    var lineSegmentSelector = new LineSegmentSelector((UIElement) c.Content);
                    selector = lineSegmentSelector;
                }
                else
                {
                    selector = new EightPointAdorner((UIElement) c.Content);
                }

            selector.SelectElement(c);
            SelectorsDictionary.Add(c, selector);
        }

        private void RemoveSelector(IElement c)
        {
            while (SelectorsDictionary.ContainsKey(c))
            {
                var selector = SelectorsDictionary[c];
                SelectorsDictionary.Remove(c);
                selector.ClearSelection();
            }
        }

        public ElementSelection()
        {
            SelectorsDictionary = new Dictionary<IElement, IElementSelector>();
        }
    }
}
