/*
 * Finds the panel that hosts an ItemsControl's item containers and the ScrollViewer above it, then
 * uses them to style items or scroll an element into view. FindItemsPanel takes the visual parent
 * of the container at index 0, and FindScrollViewer climbs the visual tree from that panel, so it
 * depends on the panel being found first. Both results are cached in fields until ClearReferences
 * drops them. ApplyStyleToItems and ScrollIntoView go through those lookups, and they do nothing
 * when the panel or viewer cannot be found. The small static helpers each wrap one cast plus one
 * WPF call.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ItemContainerScrolling
{
    sealed class ItemsControlScrollHelper
    {
        /// <summary>
        /// Cached results of the two Find methods; a null here means "not found yet", so the lookup
        /// runs again on the next call.
        /// </summary>
        Panel itemsPanel;
        ScrollViewer scrollViewer;
        /// <summary>
        /// The control whose item panel is searched; it is set through SetItemsControl, and while
        /// it is null neither Find method can succeed.
        /// </summary>
        ItemsControl itemsControl;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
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
            if (GetItemContainerGenerator(GetItemsControl()) == null)
            {
                return itemsPanel;
            }

            DependencyObject container = (DependencyObject)GetContainerFromIndex(GetItemContainerGenerator(GetItemsControl()), 0);
            if (container == null)
            {
                return itemsPanel;
            }

            itemsPanel = GetVisualParent(container) as Panel;
            return itemsPanel;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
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

            DependencyObject current = panel;
            while (current != GetItemsControl() && current != null)
            {
                ScrollViewer viewer = current as ScrollViewer;
                if (viewer != null)
                {
                    scrollViewer = viewer;
                    break;
                }
                current = (DependencyObject)GetVisualParent(current);
            }
            return scrollViewer;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void ClearReferences()
        {
            itemsPanel = null;
            scrollViewer = null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ApplyItemStyle(DependencyObject d, Style e)
        {
            Control control = d as Control;
            if (e == null || control == null || control.Style != null)
            {
                return;
            }
            SetDependencyValue(control, FrameworkElement.StyleProperty, e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void ApplyStyleToItems(Style d)
        {
            if (d == null)
            {
                return;
            }

            Panel panel = FindItemsPanel();
            if (panel == null || GetPanelChildren(panel) == null)
            {
                return;
            }

            IEnumerator enumerator = (IEnumerator)GetChildrenEnumerator(GetPanelChildren(panel));
            try
            {
                while (enumerator.MoveNext())
                {
                    FrameworkElement element = (UIElement)GetEnumeratorCurrent(enumerator) as FrameworkElement;
                    // Items that already have a style keep it; children that are not FrameworkElements are skipped.
                    if (element == null || element.Style != null)
                    {
                        continue;
                    }
                    SetItemStyle(element, d);
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    DisposeObject(disposable);
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void ScrollIntoView(FrameworkElement d)
        {
            ScrollViewer viewer = FindScrollViewer();
            if (viewer == null)
            {
                return;
            }

            GeneralTransform transform = null;
            try
            {
                // If d and the viewer cannot be related by a transform and an ArgumentException or
                // InvalidOperationException is thrown, nothing is scrolled.
                transform = (GeneralTransform)TransformToVisual2(d, viewer);
            }
            catch (ArgumentException)
            {
                return;
            }
            catch (InvalidOperationException)
            {
                return;
            }
            // The two transformed corners form the bounds; Rect orders the points itself, so a
            // flipping transform still gives a valid rectangle.
            Rect bounds = new Rect(TransformPoint(transform, new Point(0, 0)), TransformPoint(transform, new Point(d.ActualWidth, GetActualHeight(d))));

            Double verticalOffset = viewer.VerticalOffset;
            Double verticalShift = 0;
            Double viewportHeight = GetViewportHeight(viewer);
            Double bottom = bounds.Bottom;
            // Example with viewport 100 and bounds 80..130: the shift is 30 and the offset grows
            // by 30. The top test then gives 80-30=50, so no further change is made.
            if (viewportHeight < bottom)
            {
                verticalShift = bottom - viewportHeight;
                verticalOffset += verticalShift;
            }
            Double top = bounds.Top;
            // Example with viewport 100 and bounds 80..300: the shift is 200, but 80-200 is less
            // than 0, so the offset drops by 120 for a net +80 and the top lands at the viewport
            // edge. For bounds -20..10 the offset drops by 20.
            if (top - verticalShift < 0)
            {
                verticalOffset -= verticalShift - top;
            }
            viewer.ScrollToVerticalOffset(verticalOffset);

            // The horizontal pass repeats the vertical logic, using width and right/left in place
            // of height and bottom/top.
            Double horizontalOffset = GetHorizontalOffset(viewer);
            Double horizontalShift = 0;
            Double viewportWidth = GetViewportWidth(viewer);
            Double right = bounds.Right;
            if (viewportWidth < right)
            {
                horizontalShift = right - viewportWidth;
                horizontalOffset += horizontalShift;
            }
            Double left = bounds.Left;
            if (left - horizontalShift < 0)
            {
                horizontalOffset -= horizontalShift - left;
            }
            SetHorizontalOffset(viewer, horizontalOffset);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private ItemsControl GetItemsControl()
        {
            return itemsControl;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetItemsControl(ItemsControl d)
        {
            itemsControl = d;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Object GetItemContainerGenerator(Object d)
        {
            return ((ItemsControl)d).ItemContainerGenerator;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Object GetContainerFromIndex(Object d, Int32 e)
        {
            return ((ItemContainerGenerator)d).ContainerFromIndex(e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Object GetVisualParent(Object d)
        {
            return VisualTreeHelper.GetParent((DependencyObject)d);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDependencyValue(Object d, Object e, Object o)
        {
            ((DependencyObject)d).SetValue((DependencyProperty)e, o);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Object GetPanelChildren(Object d)
        {
            return ((Panel)d).Children;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Object GetChildrenEnumerator(Object d)
        {
            return ((UIElementCollection)d).GetEnumerator();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Object GetEnumeratorCurrent(Object d)
        {
            return ((IEnumerator)d).Current;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemStyle(Object d, Object e)
        {
            ((FrameworkElement)d).Style = (Style)e;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DisposeObject(Object d)
        {
            ((IDisposable)d).Dispose();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Object TransformToVisual2(Object d, Object e)
        {
            return ((Visual)d).TransformToVisual((Visual)e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Point TransformPoint(Object d, Point e)
        {
            return ((GeneralTransform)d).Transform(e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Double GetActualHeight(Object d)
        {
            return ((FrameworkElement)d).ActualHeight;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Double GetViewportHeight(Object d)
        {
            return ((ScrollViewer)d).ViewportHeight;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Double GetHorizontalOffset(Object d)
        {
            return ((ScrollViewer)d).HorizontalOffset;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Double GetViewportWidth(Object d)
        {
            return ((ScrollViewer)d).ViewportWidth;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetHorizontalOffset(Object d, Double e)
        {
            ((ScrollViewer)d).ScrollToHorizontalOffset(e);
        }
    }
}
