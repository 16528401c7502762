/*
 * Finds the items panel and the enclosing ScrollViewer of an ItemsControl, applies default styles,
 * and scrolls an element into view. The panel is found through the first item container's visual
 * parent. The ScrollViewer is found by walking up from that panel toward the ItemsControl. Both
 * results are cached, so Reset must be called whenever the template or the items change.
 * ScrollIntoView and ApplyStyleToItems depend on these lookups and do nothing when they return
 * null.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace App.Scrolling
{
    internal sealed class ItemsScrollBehavior
    {
        private Panel panel;
        private ScrollViewer scrollViewer;
        private ItemsControl itemsControl;
        internal ItemsScrollBehavior(ItemsControl d)
        {
            itemsControl = d;
        }
        /// <summary>
        /// Returns the visual parent of the container for item 0, cached after the first success.
        /// If there is no container yet, for example when the list is empty or not generated, it
        /// returns whatever is cached, which may be null.
        /// </summary>
        internal Panel FindItemsPanel()
        {
            DependencyObject dependencyObject = null;
            
            if (itemsControl != null)
            {
                if (itemsControl.ItemContainerGenerator != null)
                {
                    dependencyObject = itemsControl.ItemContainerGenerator.ContainerFromIndex(0);
                }
            }
            if (dependencyObject == null)
            {
                return panel;
            }
            {
                if (panel == null)
                {
                    panel = (VisualTreeHelper.GetParent(dependencyObject) as Panel);
                }
            }
            return panel;
        }
        /// <summary>
        /// Returns the first ScrollViewer between the items panel and the ItemsControl, excluding
        /// the ItemsControl itself. It returns null when there is no panel or no ScrollViewer sits
        /// in that range. Only a found value is cached, so a failed lookup is retried on the next
        /// call.
        /// </summary>
        internal ScrollViewer FindScrollViewer()
        {
            if (scrollViewer == null)
            {
                var dependencyObject = (DependencyObject)FindItemsPanel();
                while (dependencyObject != null && dependencyObject != itemsControl)
                {
                    var sv = dependencyObject as ScrollViewer;
                    if (sv != null)
                    {
                        scrollViewer = sv;
                        break;
                    }
                    dependencyObject = VisualTreeHelper.GetParent(dependencyObject);
                }
            }
            return scrollViewer;
        }
        internal void Reset()
        {
            panel = null;
            scrollViewer = null;
        }
        /// <summary>
        /// Sets the style only when the target is a Control with no Style of its own, so an
        /// explicit style is never overwritten.
        /// </summary>
        internal static void ApplyStyle(DependencyObject d, Style e)
        {
            var obj = d as Control;
            if (obj != null && e != null)
            {
                if (obj.Style == null)
                {
                    obj.SetValue(FrameworkElement.StyleProperty, e);
                }
            }
        }
        /// <summary>
        /// Gives the style to each panel child that has no Style yet. Children that already have
        /// one keep it.
        /// </summary>
        internal void ApplyStyleToItems(Style d)
        {
            if (d != null)
            {
                var panel = FindItemsPanel();
                if (panel != null && panel.Children != null)
                {
                    foreach (UIElement element in panel.Children)
                    {
                        var frameworkElement = element as FrameworkElement;
                        if (frameworkElement.Style == null)
                        {
                            frameworkElement.Style = d;
                        }
                    }
                }
            }
        }
        internal void ScrollIntoView(FrameworkElement d)
        {
            var scrollViewer = FindScrollViewer();
            if (scrollViewer != null)
            {
                GeneralTransform generalTransform;
                // TransformToVisual throws when the element and the ScrollViewer share no visual
                // ancestor. In that case the method returns without scrolling.
                try
                {
                    generalTransform = d.TransformToVisual(scrollViewer);
                }
                catch (ArgumentException)
                {
                    return;
                }
                catch (InvalidOperationException)
                {
                    return;
                }
                var item = new Rect(generalTransform.Transform(new Point(0.0, 0.0)), generalTransform.Transform(new Point(d.ActualWidth, d.ActualHeight)));
                var verticalOffset = scrollViewer.VerticalOffset;
                var viewportHeight = scrollViewer.ViewportHeight;
                double num = 0.0;
                // If the bottom is past the viewport, scroll down by the overflow. Example:
                // viewport 100, item 80 to 130, so num is 30. The top then lands at 50, so no
                // further change is needed.
                if (viewportHeight < item.Bottom)
                {
                    num = item.Bottom - viewportHeight;
                    verticalOffset += num;
                }
                var top = item.Top;
                // If shifting by num would push the top above the viewport, move back so the top
                // aligns. Example: an item from -20 to 130 gives num 30, then the offset is
                // reduced by 50, for a net change of -20.
                if (top - num < 0.0)
                {
                    verticalOffset -= num - top;
                }
                scrollViewer.ScrollToVerticalOffset(verticalOffset);
                // The horizontal axis uses the same rectangle, measured before the vertical
                // scroll, with the same overflow-then-align rule.
                var d2 = scrollViewer.HorizontalOffset;
                var viewportWidth = scrollViewer.ViewportWidth;
                double num2 = 0.0;
                var right = item.Right;
                if (viewportWidth < right)
                {
                    num2 = right - viewportWidth;
                    d2 += num2;
                }
                var left = item.Left;
                if (left - num2 < 0.0)
                {
                    d2 -= num2 - left;
                }
                scrollViewer.ScrollToHorizontalOffset(d2);
            }
        }
    }
}
