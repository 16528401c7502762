/*
 * Locates and caches the panel that hosts an ItemsControl's generated containers and the
 * ScrollViewer above it. It then uses them to style those containers and to scroll a given element
 * into view. FindScrollViewer starts from GetItemsPanel, so both return null until at least one
 * container has been generated. ClearCachedElements drops both references, so the next call
 * searches the visual tree again.
 */
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;

namespace ItemsLayout
{
    internal sealed class ItemsControlScrollHelper
    {
        private readonly ItemsControl m_itemsControl;
        /// <summary>
        /// Set lazily by GetItemsPanel and kept until ClearCachedElements. It stays null while no
        /// container exists.
        /// </summary>
        private Panel m_itemsHost;
        /// <summary>
        /// Set lazily by FindScrollViewer and kept until ClearCachedElements.
        /// </summary>
        private ScrollViewer m_scrollViewer;

        internal ItemsControlScrollHelper(ItemsControl itemsControl)
        {
            this.m_itemsControl = itemsControl;
        }

        internal Panel GetItemsPanel()
        {
            if (this.m_itemsHost == null && this.m_itemsControl != null && this.m_itemsControl.ItemContainerGenerator != null)
            {
                // The host is taken to be the visual parent of the container at index 0. With no
                // items, or containers not yet generated, this is null and the next call tries
                // again.
                var dobj = this.m_itemsControl.ItemContainerGenerator.ContainerFromIndex(0);

                if (dobj != null)
                    this.m_itemsHost = System.Windows.Media.VisualTreeHelper.GetParent(dobj) as Panel;
            }

            return this.m_itemsHost;
        }

        internal ScrollViewer FindScrollViewer()
        {
            if (this.m_scrollViewer == null)
            {
                DependencyObject dobj = this.GetItemsPanel();

                // Walks upward from the panel and stops at the ItemsControl itself, so a
                // ScrollViewer above the control is never picked. If none lies between them, the
                // field stays null and later calls repeat the walk.
                while (dobj != null && dobj != this.m_itemsControl)
                {
                    var candidateScrollViewer = dobj as ScrollViewer;
                    if (candidateScrollViewer != null)
                    {
                        this.m_scrollViewer = candidateScrollViewer;
                        break;
                    }

                    dobj = System.Windows.Media.VisualTreeHelper.GetParent(dobj);
                }
            }

            return this.m_scrollViewer;
        }

        internal void ClearCachedElements()
        {
            this.m_itemsHost = null;
            this.m_scrollViewer = null;
        }

        internal static void ApplyStyleIfUnset(DependencyObject d, Style style)
        {
            if (d != null && style != null)
            {
                var control = d as Control;
                // Only a control whose Style reads null gets the style. Anything that is not a
                // Control, or is already styled, is left unchanged.
                if (control != null && control.Style == null)
                    control.SetValue(Control.StyleProperty, style);
            }
        }

        internal void ApplyStyleToChildren(Style style)
        {
            if (style == null)
                return;

            var itemsHost = this.GetItemsPanel();
            if (itemsHost == null || itemsHost.Children == null)
                return;

            // Only direct children of the host panel are visited, and only FrameworkElements with
            // no Style are changed.
            foreach (var child in itemsHost.Children)
            {
                var fe = child as FrameworkElement;
                if (fe != null && fe.Style == null)
                    fe.Style = style;
            }
        }

        internal void ScrollIntoView(FrameworkElement selectedFe)
        {
            var scrollViewer = this.FindScrollViewer();
            if (scrollViewer == null)
                return;

            var viewportHeight = scrollViewer.ViewportHeight;
            var viewportWidth = scrollViewer.ViewportWidth;

            var verticalOffset = scrollViewer.VerticalOffset;
            var horizontalOffset = scrollViewer.HorizontalOffset;

            var d = 0d;
            var e = 0d;

            GeneralTransform generalTransform = null;

            // TransformToVisual throws ArgumentException or InvalidOperationException when the
            // element and the viewer share no common ancestor. In that case nothing scrolls.
            try
            {
                generalTransform = selectedFe.TransformToVisual(scrollViewer);
            }
            catch (System.ArgumentException)
            {
                return;
            }
            catch (System.InvalidOperationException)
            {
                return;
            }

            // Bounds of the element in the viewer's coordinates, built from its transformed
            // top-left and bottom-right corners.
            var rect = new Rect(generalTransform.Transform(default(Point)), generalTransform.Transform(new Point(selectedFe.ActualWidth, selectedFe.ActualHeight)));

            // d is how far the element's bottom lies below the viewport. For example, viewport
            // height 100, offset 50, Top 80 and Bottom 130 give d 30 and a new offset of 80.
            if (rect.Bottom > viewportHeight)
                d = rect.Bottom - viewportHeight;

            verticalOffset += d;
            // If shifting by d would push the top above the viewport, the offset is pulled back so
            // the top shows. For example, Top -20, Bottom 40 and offset 50 give d 0 and an offset
            // of 30.
            if (rect.Top - d < 0)
                verticalOffset -= d - rect.Top;

            scrollViewer.ScrollToVerticalOffset(verticalOffset);
            // The horizontal offset is read again after the vertical scroll call, and the same two
            // steps then run for width using e.
            horizontalOffset = scrollViewer.HorizontalOffset;

            if (rect.Right > viewportWidth)
                e = rect.Right - viewportWidth;

            horizontalOffset += e;
            if (rect.Left - e < 0)
                horizontalOffset -= e - rect.Left;

            scrollViewer.ScrollToHorizontalOffset(horizontalOffset);
        }
    }
}
