/*
 * Finds and caches the items panel and ScrollViewer inside an ItemsControl's generated visuals,
 * and scrolls a given element into view within that viewer. The panel is taken as the visual
 * parent of the first item container, and the viewer by walking up from that panel toward the
 * ItemsControl. Both stay cached until ClearCachedElements, which must be called once the template
 * or containers change. Two style helpers give a style only to elements that have none.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ItemsScrolling;

namespace ItemsScrolling
{
    internal sealed class ItemsControlScrollHelper
    {
        private Panel itemsPanel;
        private ScrollViewer scrollViewer;
        private ItemsControl itemsControl;
        internal ItemsControlScrollHelper(ItemsControl itemsControl)
        {
            SetItemsControl(itemsControl);
        }
        internal Panel GetItemsPanel()
        {
            DependencyObject dependencyObject = null;
            if (itemsPanel != null)
            {
                return itemsPanel;
            }
            if (GetItemsControl() != null)
            {
                if (GetItemsControl().ItemContainerGenerator != null)
                {
                    // ContainerFromIndex(0) is null when there are no items or the first container
                    // is not generated yet; nothing is cached then, so a later call tries again.
                    dependencyObject = (DependencyObject)GetItemsControl().ItemContainerGenerator.ContainerFromIndex(0);
                }
                if (dependencyObject != null)
                {
                    itemsPanel = VisualTreeHelper.GetParent(dependencyObject) as Panel;
                }
            }
            return itemsPanel;
        }
        internal ScrollViewer GetScrollViewer()
        {
            if (scrollViewer != null)
            {
                return scrollViewer;
            }
            Panel panel = GetItemsPanel();
            DependencyObject dependencyObject = panel;
            if (panel != null)
            {
                // The walk stops at the ItemsControl, so a ScrollViewer above it is never picked;
                // if none is found, null is returned and not cached.
                while (dependencyObject != null && dependencyObject != GetItemsControl())
                {
                    ScrollViewer candidate = dependencyObject as ScrollViewer;
                    if (candidate != null)
                    {
                        scrollViewer = candidate;
                        break;
                    }
                    dependencyObject = VisualTreeHelper.GetParent(dependencyObject);
                }
            }
            return scrollViewer;
        }
        internal void ClearCachedElements()
        {
            itemsPanel = null;
            scrollViewer = null;
        }
        internal static void ApplyStyleIfUnset(DependencyObject target, Style style)
        {
            Control control = target as Control;
            // An existing Style is left untouched, as is any target that is not a Control.
            if (style == null || control == null || control.Style != null)
            {
                return;
            }
            control.SetValue(FrameworkElement.StyleProperty, style);
        }
        internal void ApplyStyleToChildren(Style style)
        {
            if (style == null)
            {
                return;
            }
            Panel panel = GetItemsPanel();
            if (panel != null && panel.Children != null)
            {
                foreach (UIElement child in panel.Children)
                {
                    FrameworkElement frameworkElement = child as FrameworkElement;
                    if (frameworkElement != null && frameworkElement.Style == null)
                    {
                        frameworkElement.Style = style;
                    }
                }
            }
        }
        internal void ScrollElementIntoView(FrameworkElement element)
        {
            ScrollViewer scrollViewer = GetScrollViewer();
            if (scrollViewer == null)
            {
                return;
            }
            GeneralTransform generalTransform = null;
            // TransformToVisual throws ArgumentException or InvalidOperationException when the
            // element and the viewer share no visual ancestor; the call then does nothing.
            try
            {
                generalTransform = element.TransformToVisual(scrollViewer);
            }
            catch (ArgumentException)
            {
                return;
            }
            catch (InvalidOperationException)
            {
                return;
            }
            // The rect spans the element's top-left and bottom-right corners in the viewer's
            // coordinates, so its edges are measured from the visible viewport's origin.
            Rect rect = new Rect(generalTransform.Transform(default(Point)), generalTransform.Transform(new Point(element.ActualWidth, element.ActualHeight)));
            double verticalOffset = scrollViewer.VerticalOffset;
            double num = 0.0;
            double viewportHeight = scrollViewer.ViewportHeight;
            double bottom = rect.Bottom;
            // When the element extends past the viewport's bottom, scroll down by the overflow: a
            // viewport height of 100 and a bottom of 130 give num 30.
            if (viewportHeight < bottom)
            {
                num = bottom - viewportHeight;
                verticalOffset += num;
            }
            double top = rect.Top;
            // If that shift would push the top out of view, scroll back so the top sits at the
            // viewport edge: with top 20 and num 30, the offset gains 30 and then loses 10. This
            // favours the top edge when the element is taller than the viewport.
            if (top - num < 0.0)
            {
                verticalOffset -= num - top;
            }
            scrollViewer.ScrollToVerticalOffset(verticalOffset);
            // The horizontal pass repeats the same rule, using right and left in place of bottom
            // and top.
            double horizontalOffset = scrollViewer.HorizontalOffset;
            num = 0.0;
            double viewportWidth = scrollViewer.ViewportWidth;
            double right = rect.Right;
            if (viewportWidth < right)
            {
                num = right - viewportWidth;
                horizontalOffset += num;
            }
            double left = rect.Left;
            if (left - num < 0.0)
            {
                horizontalOffset -= num - left;
            }
            scrollViewer.ScrollToHorizontalOffset(horizontalOffset);
        }
        private ItemsControl GetItemsControl()
        {
            return itemsControl;
        }
        private void SetItemsControl(ItemsControl itemsControl)
        {
            this.itemsControl = itemsControl;
        }
    }
}
