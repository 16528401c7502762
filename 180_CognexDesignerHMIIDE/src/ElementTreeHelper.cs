/*
 * Maps WPF controls back to the project elements they show, and selects elements inside a
 * rectangle. GetElement climbs the visual tree until it finds an element. It then redirects
 * grouped elements, and arranged ones when asked, to their parent's content. GetPage walks
 * component parents up to the owning page. SelectControlsWithRegion replaces the current selection
 * with the container's children lying fully inside the given bounds.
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
            var element = control as IElement;
            if (element == null)
                element = control.Tag as IElement;

            if (element == null)
            {
                var parent = VisualTreeHelper.GetParent(control);
                if (parent == null)
                    return null;

                if (parent is FrameworkElement)
                    return GetElement((FrameworkElement) parent, ignoreArranged);

                // When the parent is not a FrameworkElement, one more level up is tried before
                // returning null.
                var grandParent = VisualTreeHelper.GetParent(parent);
                if (grandParent is FrameworkElement)
                    return GetElement((FrameworkElement) grandParent, ignoreArranged);

                return null;
            }


            if (element.IsArranged && ignoreArranged)
                return GetElement(((IElement) element.Parent).Content, ignoreArranged);

            if (element.IsGrouped)
                return GetElement(((IElement) element.Parent).Content, ignoreArranged);


            return element;
        }

        public static Page GetPage(IElement element)
        {
            IProjectComponent parent = element;
            // Assumes the element sits somewhere under a Page. The loop stops at the component
            // whose direct parent is that page.
            while (!(parent.Parent is Page))
            {
                parent = parent.Parent;
            }
            return parent.Parent as Page;
        }

        public static void SelectControlsWithRegion(IElement parent, Rect bounds)
        {
            UIHelper.Selection.ClearSelection();

            // Clearing happens first, so a non-container parent leaves the selection empty.
            if (!parent.IsContainer)
                return;

            var list = new List<IElement>();

            foreach (var child in ((IProjectComponentContainer) parent).ChildComponents.OfType<IElement>())
            {
                var childBounds = child.GetBounds();
                // Rect.Contains needs the whole child rectangle inside the bounds, so partly
                // covered children stay unselected.
                if (bounds.Contains(childBounds))
                    list.Add(child);
            }

            UIHelper.Selection.SelectMultiple(list.ToArray());
        }
    }
}
