/*
 * Finds and caches the panel hosting an items control's item containers and the scroll viewer
 * above that panel, then uses them to style the containers and to scroll a container into view.
 * The panel is found from the visual parent of the first generated container. The scroll viewer is
 * found by walking up from that panel toward the items control. Both results stay cached until
 * ClearCachedElements runs, so call it when the visual tree may have been rebuilt.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ItemsControlScrolling
{
    using System;

    /// <summary>
    /// Locates the items panel and scroll viewer of an items control and scrolls items into view
    /// </summary>
    internal sealed class ItemsScrollBehavior
    {
        #region Fields
        /// <summary>
        /// Cached by FindItemsPanel; it stays null until a container at index 0 exists.
        /// </summary>
        private Panel itemsPanel;
        /// <summary>
        /// Cached by FindScrollViewer; it stays null until a ScrollViewer is found between the
        /// panel and the items control.
        /// </summary>
        private ScrollViewer scrollViewer;
        private ItemsControl itemsControl;
        #endregion

        #region Constructors
        
        /// <summary>
        /// Main constructor
        /// </summary>
        /// <param name="itemsControl">items control indicated target for this utility class</param>
        internal ItemsScrollBehavior(ItemsControl itemsControl)
        {
            SetItemsControl(itemsControl);
        }
        #endregion

        /// <summary>
        /// Provides Panel for item container
        /// </summary>
        internal Panel FindItemsPanel()
        {
            if (itemsPanel != null)
            {
                return itemsPanel;
            }

            if (GetItemsControl() == null)
            {
                return itemsPanel;
            }

            if (GetItemsControl().ItemContainerGenerator == null)
            {
                return itemsPanel;
            }

            // The first container's visual parent is taken as the items panel. With no items or no
            // generated containers this is null, so null is returned without caching and a later
            // call tries again.
            DependencyObject container = GetItemsControl().ItemContainerGenerator.ContainerFromIndex(0);

            if (container != null)
            {
                itemsPanel = VisualTreeHelper.GetParent(container) as Panel;
            }
            return itemsPanel;
        }
        /// <summary>
        /// Provides ScrollViewer for item container
        /// </summary>
        internal ScrollViewer FindScrollViewer()
        {
            if (scrollViewer != null)
            {
                return scrollViewer;
            }

            Panel panel = FindItemsPanel();
            if (panel == null)
            {
                return scrollViewer;
            }

            // The walk stops before reaching the items control itself, so only a ScrollViewer
            // inside its template counts. Reaching the root (null) or the items control without a
            // match leaves the cache null.
            DependencyObject element = panel;
            while (element != GetItemsControl()) 
            {
                if (element == null)
                {
                    break;
                }

                var viewer = element as ScrollViewer;
                if (viewer != null)
                {
                    scrollViewer = viewer;
                    break;
                }

                element = VisualTreeHelper.GetParent(element);
            }

            return scrollViewer;
        }
        /// <summary>
        /// Resets internal fields
        /// </summary>
        internal void ClearCachedElements()
        {
            itemsPanel = null;
            scrollViewer = null;
        }

        /// <summary>
        /// Sets the style only on a Control that has no Style yet, so an explicit style is never
        /// overwritten.
        /// </summary>
        internal static void ApplyDefaultStyle(DependencyObject element, Style style)
        {
            var control = element as Control;

            if (style == null)
            {
                return;
            }

            if (control == null)
            {
                return;
            }

            if (control.Style == null)
            {
                control.SetValue(FrameworkElement.StyleProperty, style);
            }
        }

        internal void ApplyStyleToItems(Style style)
        {
            if (style == null)
            {
                return;
            }

            var panel = this.FindItemsPanel();

            if (panel == null)
            {
                return;
            }

            if (panel.Children != null)
            {
                {
                    // The enumerator is disposed in finally when it supports IDisposable, matching
                    // what foreach would do.
                    IEnumerator enumerator = panel.Children.GetEnumerator();
                    try
                    {
                        while (enumerator.MoveNext())
                        {
                            var item = (UIElement)enumerator.Current as FrameworkElement;
                            // Containers that already carry a style keep it, and only unstyled
                            // ones receive the given style.
                            if (item.Style != null)
                            {
                                continue;
                            }

                            item.Style = style;
                        }
                    }
                    finally
                    {
                        var disposable = enumerator as IDisposable;
                       
                        if (disposable != null)
                        {
                            disposable.Dispose();
                        }
                    }
                }
            }
        }
        internal void ScrollItemIntoView(FrameworkElement item)
        {
            var viewer = FindScrollViewer();

            if (viewer != null)
            {
                Rect bounds;
                GeneralTransform transform;
                try
                {
                    // TransformToVisual throws when the item and viewer share no visual ancestor,
                    // for example when the item has been detached. Scrolling is then skipped.
                    transform = item.TransformToVisual(viewer);
                }
                catch (ArgumentException)
                {
                    return;
                }
                catch (InvalidOperationException)
                {
                    return;
                }

                // Bounds are in the viewer's coordinates, so 0 means the viewport's top or left
                // edge.
                bounds = new Rect(
                    transform.Transform(new Point(0, 0)),
                    transform.Transform(new Point(item.ActualWidth, item.ActualHeight)));

                double verticalOffset = viewer.VerticalOffset;

                double verticalShift = 0;
                double viewportHeight = viewer.ViewportHeight;
                double bottom = bounds.Bottom;
                // First scroll so the item's bottom fits. For a viewport height of 100 and item
                // top 80 and bottom 130, the shift is 30, and the new top of 50 is still visible.
                if (viewportHeight < bottom)
                {
                    verticalShift = bottom - viewportHeight;
                    verticalOffset += verticalShift;
                }

                double top = bounds.Top;
                // Then make sure the top stays visible, which wins for items taller than the
                // viewport. For top 50 and bottom 200, the shift is 100 and top minus shift is
                // -50, so 50 is taken back. The net offset of +50 aligns the item's top with the
                // viewport's top. An item with top -20 and no shift moves the offset back by 20.
                if (top - verticalShift < 0)
                {
                    verticalOffset -= (verticalShift - top);
                }

                viewer.ScrollToVerticalOffset(verticalOffset);

                // The horizontal axis follows the same rule: fit the right edge first, then keep
                // the left edge visible.
                double horizontalOffset = viewer.HorizontalOffset;

                double horizontalShift = 0;
                double viewportWidth = viewer.ViewportWidth;
                double right = bounds.Right;
                if (viewportWidth < right)
                {
                    horizontalShift = right - viewportWidth;
                    horizontalOffset += horizontalShift;
                }

                double left = bounds.Left;
                if (left - horizontalShift < 0)
                {
                    horizontalOffset -= (horizontalShift - left);
                }

                viewer.ScrollToHorizontalOffset(horizontalOffset);
            }
            return;
        }

        /// <summary>
        /// Gets items control from internal member of this class
        /// </summary>
        private ItemsControl GetItemsControl()
        {
            return this.itemsControl;
        }
        /// <summary>
        /// Sets items control to internal member of this class
        /// </summary>
        private void SetItemsControl(ItemsControl value)
        {
            itemsControl = value;
        }
    }
}
