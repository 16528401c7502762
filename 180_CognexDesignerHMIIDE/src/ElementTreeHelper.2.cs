/*
 * Maps visual controls to designer elements and selects elements by region. GetElement climbs from
 * a control through its element, its Tag, and then the visual tree. It stops at an element that is
 * neither grouped nor, when asked, arranged. GetPage climbs component parents to the enclosing
 * page. SelectControlsWithRegion replaces the selection with the children lying inside a
 * rectangle.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.Internal;

namespace Cognex.Designer.HMI.IDE
{
    public class ElementTreeHelper
    {
        public static IElement GetElement(FrameworkElement control, bool ignoreArranged)
        {
            var grouped = control as IElement;
            if (grouped != null)
            {
                // A grouped element stands for its group, so the search restarts from the parent
                // element's content.
                if (grouped.IsGrouped)
                    return GetElement(((IElement) grouped.Parent).Content, ignoreArranged);
                if (grouped.IsArranged && ignoreArranged)
                    return GetElement(((IElement) grouped.Parent).Content, ignoreArranged);
                return grouped;
            }

            // A control that is not an element itself may carry its element in Tag.
            var arranged = control.Tag as IElement;
            if (arranged != null)
            {
                if (arranged.IsGrouped)
                    return GetElement(((IElement) arranged.Parent).Content, ignoreArranged);
                if (arranged.IsArranged && ignoreArranged)
                    return GetElement(((IElement) arranged.Parent).Content, ignoreArranged);
                return arranged;
            }

            if (VisualTreeHelper.GetParent(control) == null)
                return null;

            var parent = VisualTreeHelper.GetParent(control);
            if (parent is FrameworkElement)
                return GetElement((FrameworkElement) parent, ignoreArranged);

            // When the visual parent is not a FrameworkElement, the search tries one more level up
            // before giving up.
            var parentparent = VisualTreeHelper.GetParent(parent);
            if (parentparent is FrameworkElement)
                return GetElement((FrameworkElement) parentparent, ignoreArranged);

            return null;
        }

        public static Page GetPage(IElement element)
        {
            IProjectComponent e = element;
            while (true)
            {
                if (e.Parent is Page)
                    return (Page) e.Parent;
                e = e.Parent;
            }
        }

        public static void SelectControlsWithRegion(IElement parent, Rect bounds)
        {
            // The selection is cleared first, so a non-container parent leaves nothing selected.
            UIHelper.Selection.ClearSelection();

            if (!parent.IsContainer)
                return;

            var elements = new List<IElement>();

            foreach (var token in ((IProjectComponentContainer) parent).ChildComponents.OfType<IElement>())
            {
                // Only children wholly inside bounds count. With bounds (0,0,100,100), a child at
                // (10,10,20,20) is taken, but one at (90,90,20,20) is not.
                if (bounds.Contains(token.GetBounds()))
                {
                    elements.Add(token);
                }
            }
            UIHelper.Selection.SelectMultiple(elements.ToArray());
        }
    }
}
