/*
 * Provides WPF helpers for item lists, weak event targets, a save dialog and an adorner.
 * ItemsScrollHandler finds and caches the items panel and scroll viewer of an ItemsControl, gives
 * unstyled containers a default style, and scrolls an element into view. WeakEventHandler holds
 * its target through a weak reference and runs a detach callback once that target has been
 * collected. SaveDialogDisplayer shows a save-file dialog and wraps the result in a
 * FileUserPromptResult. AdornerContentPresenter measures its presenter and arranges it against the
 * adorned element's right edge. The cached panel and viewer stay in place until
 * ClearCachedElements resets them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using ItemsScroll;
namespace ItemsScroll
{
    /// <summary>
    /// Wraps one ItemsControl and finds its items panel and scroll viewer on demand, caching each
    /// one once it has been found.
    /// </summary>
    sealed class ItemsScrollHandler
    {
        private Panel itemsPanel;
        private ScrollViewer scrollViewer;
        private ItemsControl itemsControl;
        internal ItemsScrollHandler(ItemsControl d)
        {
            SetItemsControl(d);
        }
        /// <summary>
        /// Finds the panel as the visual parent of the container at index 0. With no items, or
        /// before containers are generated, it returns null and caches nothing, so a later call
        /// tries again.
        /// </summary>
        internal Panel GetItemsPanel()
        {
            if (itemsPanel == null)
            {
                if (GetItemsControl() != null)
                {
                    if (GetItemsControl().ItemContainerGenerator != null)
                    {
                        var container = GetItemsControl().ItemContainerGenerator.ContainerFromIndex(0);
                        if (container != null)
                        {
                            itemsPanel = GetParentVisual(container) as Panel;
                        }
                    }
                }
            }
            return itemsPanel;
        }
        /// <summary>
        /// Walks up the visual tree from the items panel toward the ItemsControl and caches the
        /// first ScrollViewer it meets. It stops at the ItemsControl itself or at the tree root. If
        /// the panel is not found yet, it returns null.
        /// </summary>
        internal ScrollViewer GetScrollViewer()
        {
            if (scrollViewer == null)
            {
                var panel = GetItemsPanel();
                if (panel != null)
                {
                    DependencyObject current = panel;
                    while (current != GetItemsControl() && current != null)
                    {
                        var viewer = current as ScrollViewer;
                        if (viewer != null)
                        {
                            scrollViewer = viewer;
                            break;
                        }
                        current = VisualTreeHelper.GetParent(current);
                    }
                }
            }
            return scrollViewer;
        }
        /// <summary>
        /// Drops both cached lookups so the next GetItemsPanel or GetScrollViewer call searches the
        /// visual tree again.
        /// </summary>
        internal void ClearCachedElements()
        {
            this.scrollViewer = null;
            this.itemsPanel = null;
        }
        /// <summary>
        /// Sets the style only when d is a Control, e is non-null and the control's Style is still
        /// null, so an existing style is never replaced.
        /// </summary>
        internal static void ApplyStyleToControl(DependencyObject d, Style e)
        {
            var control = d as Control;
            if (control != null && e != null)
            {
                if (GetElementStyle(control) == null)
                {
                    SetDependencyValue(control, FrameworkElement.StyleProperty, e);
                }
            }
        }
        /// <summary>
        /// Gives the default style to each child of the items panel whose Style is null. Children
        /// that already have a style keep it. If the panel is not found, the method does nothing.
        /// </summary>
        internal void ApplyStyleToChildren(Style d)
        {
            if (d != null)
            {
                var panel = GetItemsPanel();
                if (panel == null || panel.Children == null)
                {
                    return;
                }
                // The enumerator is walked by hand and disposed in the finally block when it
                // implements IDisposable, the same cleanup a foreach loop would do.
                var enumerator = panel.Children.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        var element = (UIElement)GetEnumeratorCurrent(enumerator) as FrameworkElement;
                        if (element != null && element.Style == null)
                        {
                            SetElementStyle(element, d);
                        }
                    }
                }
                finally
                {
                    var disposable = enumerator as IDisposable;
                    if (disposable != null)
                    {
                        DisposeObject(disposable);
                    }
                }
            }
        }
        /// <summary>
        /// Scrolls the viewer just far enough to bring d into its viewport, first vertically and
        /// then horizontally. When d does not fit, its top and left edges win over its bottom and
        /// right edges.
        /// </summary>
        internal void ScrollIntoView(FrameworkElement d)
        {
            var viewer = GetScrollViewer();
            if (viewer != null)
            {
                GeneralTransform transform;
                try
                {
                    // If WPF rejects the transform with ArgumentException or
                    // InvalidOperationException, the method returns without scrolling.
                    transform = d.TransformToVisual(viewer);
                }
                catch (ArgumentException)
                {
                    return;
                }
                catch (InvalidOperationException)
                {
                    return;
                }
                // The bounds of d are in the viewer's coordinates, so 0 on either axis is the
                // viewport's top or left edge.
                var bounds = new Rect(transform.Transform(new Point()), transform.Transform(new Point(GetActualWidth(d), GetActualHeight(d))));
                var verticalOffset = GetVerticalOffset(viewer);
                var verticalShift = 0d;
                var viewportHeight = viewer.ViewportHeight;
                var bottom = bounds.Bottom;
                // Example with viewport 100 and offset 300: bounds 80..130 give a shift of 30 and
                // an offset of 330. Bounds 40..200 give a shift of 100, but the top check below
                // pulls the offset back to 340, which puts the top at the viewport edge.
                if (viewportHeight < bottom)
                {
                    verticalShift = bottom - viewportHeight;
                    verticalOffset += verticalShift;
                }
                var top = bounds.Top;
                // Runs when the top would sit above the viewport after the shift. The offset
                // becomes the original offset plus top. For example, top -20 with no shift moves
                // the offset from 300 to 280.
                if (top - verticalShift < 0d)
                {
                    verticalOffset -= verticalShift - top;
                }
                SetVerticalOffset(viewer, verticalOffset);
                var horizontalOffset = viewer.HorizontalOffset;
                var horizontalShift = 0d;
                var viewportWidth = GetViewportWidth(viewer);
                var right = bounds.Right;
                // Does the same right-then-left correction as the vertical case, so the left edge
                // takes priority when the element is wider than the viewport.
                if (viewportWidth < right)
                {
                    horizontalShift = right - viewportWidth;
                    horizontalOffset += horizontalShift;
                }
                var left = bounds.Left;
                if (left - horizontalShift < 0d)
                {
                    horizontalOffset -= horizontalShift - left;
                }
                SetHorizontalOffset(viewer, horizontalOffset);
            }
        }
        private ItemsControl GetItemsControl()
        {
            return itemsControl;
        }
        private void SetItemsControl(ItemsControl d)
        {
            itemsControl = d;
        }
        /// <summary>
        /// The helpers below are thin casts around WPF members. Each one throws
        /// InvalidCastException if it is passed an object of the wrong type.
        /// </summary>
        internal static object GetParentVisual(object d)
        {
            return VisualTreeHelper.GetParent((DependencyObject)d);
        }
        internal static object GetElementStyle(object d)
        {
            return ((FrameworkElement)d).Style;
        }
        internal static void SetDependencyValue(object d, object e, object i)
        {
            ((DependencyObject)d).SetValue((DependencyProperty)e, i);
        }
        internal static object GetEnumeratorCurrent(object d)
        {
            return ((System.Collections.IEnumerator)d).Current;
        }
        internal static void SetElementStyle(object d, object e)
        {
            ((FrameworkElement)d).Style = (Style)e;
        }
        internal static void DisposeObject(object d)
        {
            ((IDisposable)d).Dispose();
        }
        internal static double GetActualWidth(object d)
        {
            return ((FrameworkElement)d).ActualWidth;
        }
        internal static double GetActualHeight(object d)
        {
            return ((FrameworkElement)d).ActualHeight;
        }
        internal static double GetVerticalOffset(object d)
        {
            return ((ScrollViewer)d).VerticalOffset;
        }
        internal static void SetVerticalOffset(object d, double e)
        {
            ((ScrollViewer)d).ScrollToVerticalOffset(e);
        }
        internal static double GetViewportWidth(object d)
        {
            return ((ScrollViewer)d).ViewportWidth;
        }
        internal static void SetHorizontalOffset(object d, double e)
        {
            ((ScrollViewer)d).ScrollToHorizontalOffset(e);
        }
    }
}
namespace WeakEvents
{
    /// <summary>
    /// Calls a handler for a target that it does not keep alive. The handler gets the live target
    /// as its first argument, so the delegate can reach the target without holding a reference to
    /// it.
    /// </summary>
    class WeakEventHandler<TTarget, TSender, TArgs> where TTarget : class
    {
        private System.WeakReference targetReference;
        private Action<TTarget, TSender, TArgs> handler;
        private Action<WeakEventHandler<TTarget, TSender, TArgs>> detachCallback;
        /// <summary>
        /// A null target is rejected at once with ArgumentNullException.
        /// </summary>
        public WeakEventHandler(TTarget target)
        {
            if (target == null)
            {
                throw new ArgumentNullException(cHkhGkOHI5haREieIm.EVNNlkJeMhMeXh2rOL.Vd6lytQeTV(224));
            }
            targetReference = new System.WeakReference(target);
        }
        public Action<TTarget, TSender, TArgs> GetHandler()
        {
            return handler;
        }
        public void SetHandler(Action<TTarget, TSender, TArgs> d)
        {
            handler = d;
        }
        public Action<WeakEventHandler<TTarget, TSender, TArgs>> GetDetachCallback()
        {
            return detachCallback;
        }
        public void SetDetachCallback(Action<WeakEventHandler<TTarget, TSender, TArgs>> d)
        {
            detachCallback = d;
        }
        /// <summary>
        /// Resolves the weak reference on each call. If the target is alive, it calls the handler,
        /// or does nothing when no handler is set. If the target has been collected, it calls
        /// Detach.
        /// </summary>
        public void InvokeHandler(TSender sender, TArgs args)
        {
            var d = (TTarget)targetReference.Target;
            if (d != null)
            {
                if (GetHandler() != null)
                {
                    GetHandler().Invoke(d, sender, args);
                }
            }
            else
            {
                Detach();
            }
        }
        /// <summary>
        /// Runs the detach callback at most once, because the callback is cleared after it runs.
        /// Later calls to Detach or InvokeHandler with a dead target do nothing.
        /// </summary>
        public void Detach()
        {
            if (GetDetachCallback() != null)
            {
                GetDetachCallback().Invoke(this);
                SetDetachCallback(null);
            }
        }
    }
}
namespace Dialogs
{
    /// <summary>
    /// Shows a standard Win32 save-file dialog with default settings and reports the user's choice.
    /// </summary>
    class SaveDialogDisplayer : Cognex.Designer.IDE.Controls.Common.ISaveDialogDisplayer, Cognex.Designer.IDE.Controls.Common.IOpenSaveDialogDisplayer
    {
        internal SaveDialogDisplayer()
        {
        }
        public Cognex.Designer.IDE.Controls.Common.FileUserPromptResult ShowDialog()
        {
            var dialog = new Microsoft.Win32.SaveFileDialog();
            var result = dialog.ShowDialog();
            // ShowDialog returns a nullable bool. This test is true only when the result has a
            // value and that value is true, so both false and null lead to DecileSelectFile.
            if ((result.GetValueOrDefault(true) == true) & result.HasValue)
            {
                return Cognex.Designer.IDE.Controls.Common.FileUserPromptResult.AcceptSelectFile((String)GetFileName(dialog));
            }
            return Cognex.Designer.IDE.Controls.Common.FileUserPromptResult.DecileSelectFile();
        }
        internal static object GetFileName(object d)
        {
            return ((Microsoft.Win32.FileDialog)d).FileName;
        }
    }
}
namespace Cognex.Designer.IDE.Controls
{
    [System.Windows.Markup.ContentProperty("Content")]
    public partial class AdornerContentPresenter : Adorner
    {
        public AdornerContentPresenter(UIElement adornedElement, Visual content) : this(adornedElement)
        {
            Content = content;
        }
        /// <summary>
        /// Reads and writes the content of the inner ContentPresenter.
        /// </summary>
        public object Content
        {
            get
            {
                return this.presenter.Content;
            }
            set
            {
                SetPresenterContent(presenter, value);
            }
        }
        /// <summary>
        /// The visual children are those held in visuals, and GetVisualChild indexes the same
        /// collection.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get
            {
                return GetVisualCount(visuals);
            }
        }
        /// <summary>
        /// The adorner asks for exactly the size its presenter wants under the given constraint.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            MeasureElement(presenter, constraint);
            return GetDesiredSize(presenter);
        }
        /// <summary>
        /// Places the presenter so that its right edge lines up with the adorned element's right
        /// edge. For example, an adorned width of 200 and a final width of 50 give a left of 150.
        /// When the presenter is wider than the adorned element, left is negative.
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            var adornedSize = GetRenderSize(GetAdornedElement(this));
            var left = adornedSize.Width - finalSize.Width;
            ArrangeElement(presenter, new Rect(left, 0d, finalSize.Width, finalSize.Height));
            return this.presenter.RenderSize;
        }
        /// <summary>
        /// Indexes the same visuals collection that VisualChildrenCount counts, so the index must
        /// be below that count.
        /// </summary>
        protected override Visual GetVisualChild(int index)
        {
            return this.visuals[index];
        }
        internal static void SetPresenterContent(object d, object e)
        {
            ((ContentPresenter)d).Content = e;
        }
        internal static int GetVisualCount(object d)
        {
            return ((VisualCollection)d).Count;
        }
        internal static void MeasureElement(object d, Size e)
        {
            ((UIElement)d).Measure(e);
        }
        internal static Size GetDesiredSize(object d)
        {
            return ((UIElement)d).DesiredSize;
        }
        internal static object GetAdornedElement(object d)
        {
            return ((Adorner)d).AdornedElement;
        }
        internal static Size GetRenderSize(object d)
        {
            return ((UIElement)d).RenderSize;
        }
        internal static void ArrangeElement(object d, Rect e)
        {
            ((UIElement)d).Arrange(e);
        }
    }
}
