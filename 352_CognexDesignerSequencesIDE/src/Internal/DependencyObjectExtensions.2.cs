using System;
using System.Collections.Generic;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Data;

using Vector = System.Windows.Vector;

namespace Cognex.Designer.Sequences.IDE.Internal
{
    public static class DependencyObjectExtensions
    {
        /// <summary>
        /// Scrolls the view as needed to display the provided point.
        /// </summary>
        /// <param name="scrollViewer">The viewport to scroll.</param>
        /// <param name="point">The position.</param>
        public static void ScrollIntoView(this ScrollViewer scrollViewer, Point point)
        {
            // Each axis scrolls just far enough to bring the point to the nearest edge. For
            // example, with HorizontalOffset 100, ViewportWidth 200 and point.X 350, the new
            // offset is 150, which puts the point on the right edge. A point inside the viewport
            // leaves that axis unchanged.
            if (point.X < scrollViewer.HorizontalOffset)
            {
                scrollViewer.ScrollToHorizontalOffset(point.X);
            }
            else if (point.X > scrollViewer.HorizontalOffset + scrollViewer.ViewportWidth)
            {
                scrollViewer.ScrollToHorizontalOffset(point.X - scrollViewer.ViewportWidth);
            }
            if (point.Y < scrollViewer.VerticalOffset)
            {
                scrollViewer.ScrollToVerticalOffset(point.Y);
            }
            else if (point.Y > scrollViewer.VerticalOffset + scrollViewer.ViewportHeight)
            {
                scrollViewer.ScrollToVerticalOffset(point.Y - scrollViewer.ViewportHeight);
            }
        }

        /// <summary>
        /// Scrolls the view as needed to display the provided point in the direction of the scroll based on the
        /// provided velocity.
        /// </summary>
        /// <param name="scrollViewer">The viewport to scroll.</param>
        /// <param name="point">The position.</param>
        /// <param name="velocity">The velocity.</param>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="velocity"/> must be between zero and one.</exception>
        public static void ScrollIntoView(this ScrollViewer scrollViewer, Point point, double velocity)
        {
            // Each axis stays zero when the point is already inside the viewport on that axis, so
            // that axis does not move.
            var vector = new Vector();
            // Velocity must lie in [0, 1]. A value of 1 scrolls the full distance in one call,
            // like the overload without velocity.
            if (velocity < 0 || velocity > 1)
            {
                throw new ArgumentOutOfRangeException(nameof(velocity));
            }
            // A velocity of zero would scroll by nothing, so the method returns early after
            // validation.
            if (velocity == 0)
            {
                return;
            }
            if (point.X < scrollViewer.HorizontalOffset)
            {
                vector.X = point.X - scrollViewer.HorizontalOffset;
            }
            else if (point.X > scrollViewer.HorizontalOffset + scrollViewer.ViewportWidth)
            {
                vector.X = point.X - scrollViewer.ViewportWidth - scrollViewer.HorizontalOffset;
            }
            if (point.Y < scrollViewer.VerticalOffset)
            {
                vector.Y = point.Y - scrollViewer.VerticalOffset;
            }
            else if (point.Y > scrollViewer.VerticalOffset + scrollViewer.ViewportHeight)
            {
                vector.Y = point.Y - scrollViewer.ViewportHeight - scrollViewer.VerticalOffset;
            }
            // The scroll distance is scaled by velocity, so each call moves only part of the way
            // toward the point. For example, with HorizontalOffset 100, ViewportWidth 200 and
            // point.X 350, vector.X is 350 - 200 - 100 = 50. A velocity of 0.5 then scrolls by 25,
            // to offset 125.
            vector *= velocity;
            scrollViewer.ScrollToHorizontalOffset(scrollViewer.HorizontalOffset + vector.X);
            scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset + vector.Y);
        }

        /// <summary>
        /// Gets the immediate child of the parent tree down to the specified descendant.
        /// </summary>
        /// <param name="parent">The ancestor to search down from.</param>
        /// <param name="descendant">The descendant to get.</param>
        /// <returns>The immediate child.</returns>
        /// <exception cref="ArgumentNullException">Throws when arguments are null.</exception>
        public static DependencyObject GetImmediateChild(this DependencyObject parent, DependencyObject descendant)
        {
            if (parent == null)
            {
                throw new ArgumentNullException(nameof(parent));
            }
            if (descendant == null)
            {
                throw new ArgumentNullException(nameof(descendant));
            }
            DependencyObject dependencyObject;
            // The walk goes up through the visual tree only, starting from the descendant's
            // parent. It returns the node whose parent is the given parent. It returns null when
            // the parent is never reached, including when descendant is the parent itself.
            while (descendant != null)
            {
                dependencyObject = VisualTreeHelper.GetParent(descendant);
                if (dependencyObject == parent)
                {
                    return descendant;
                }
                descendant = dependencyObject;
            }
            return null;
        }

        /// <summary>
        /// Get the parent of the specified <see cref="DependencyObject"/>. For a visual element, this is the parent in
        /// the visual tree; otherwise, if the element is a conceptual node (such as <see cref="Run"/>, it is the logical
        /// parent.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>The parent object.</returns>
        /// <exception cref="ArgumentNullException">Throws when arguments are null.</exception>
        public static DependencyObject GetParent(this DependencyObject obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException(nameof(obj));
            }
            // Content elements such as Run are not visuals, so their parent comes from the content
            // tree first and then from the logical tree.
            var element = obj as ContentElement;
            if (element != null)
            {
                var parent = ContentOperations.GetParent(element);
                if (parent != null)
                {
                    return parent;
                }
                var frameworkElement = element as FrameworkContentElement;
                // A ContentElement that is not a FrameworkContentElement and has no content parent
                // yields null.
                return frameworkElement?.Parent;
            }
            return VisualTreeHelper.GetParent(obj);
        }

        /// <summary>
        /// Gets the canvas top-left position of the element, assuming it is a direct child (no margin) in a canvas
        /// and its horizontal and/or vertical alignment is <see cref="VerticalAlignment.Stretch"/> and
        /// <see cref="HorizontalAlignment.Stretch"/>, respectively.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The position.</returns>
        public static Point GetCanvasTopLeft(this UIElement element)
        {
            // Either coordinate is NaN when the matching attached property has not been set. Use
            // TryGetCanvasTopLeft when that must be detected.
            return new Point(Canvas.GetLeft(element), Canvas.GetTop(element));
        }

        /// <summary>
        /// Gets the canvas top-left position of the element, assuming it is a direct child (no margin) in a canvas
        /// and its horizontal and/or vertical alignment is <see cref="VerticalAlignment.Stretch"/> and
        /// <see cref="HorizontalAlignment.Stretch"/>, respectively.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="position">The position.</param>
        /// <returns>Whether the position was successfully retrieved.</returns>
        public static bool TryGetCanvasTopLeft(this UIElement element, out Point position)
        {
            // Canvas.Left and Canvas.Top are NaN when they have not been set. Position is assigned
            // even on failure and may then hold NaN.
            var x = Canvas.GetLeft(element);
            var y = Canvas.GetTop(element);
            position = new Point(x, y);
            // The result is true only when both coordinates are set.
            if (!double.IsNaN(x))
            {
                return !double.IsNaN(y);
            }
            return false;
        }

        /// <summary>
        /// Sets the canvas top-left position of the element, assuming it is a direct child (no margin) in a canvas
        /// and its horizontal and/or vertical alignment is <see cref="VerticalAlignment.Stretch"/> and
        /// <see cref="HorizontalAlignment.Stretch"/>, respectively.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The position.</param>
        public static void SetCanvasTopLeft(this UIElement element, Point value)
        {
            // Left and Top are set one after the other, so between the two calls the element has
            // the new X with the old Y.
            Canvas.SetLeft(element, value.X);
            Canvas.SetTop(element, value.Y);
        }

        /// <summary>
        /// Enumerates the visual children of the specified visual element using the <see cref="VisualTreeHelper"/>
        /// class. It is also easier to use with LINQ.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>The children.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="obj"/> cannot be null.</exception>
        public static IEnumerable<DependencyObject> EnumVisualChildren(this DependencyObject obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException(nameof(obj));
            }
            // Because this is an iterator, the null check above runs on the first MoveNext, not
            // when the method is called.
            for (var i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                yield return VisualTreeHelper.GetChild(obj, i);
            }
        }

        /// <summary>
        /// Finds the first ancestor of the specified visual element that matches the specified type.
        /// </summary>
        /// <typeparam name="T">The type to match.</typeparam>
        /// <param name="obj">The object.</param>
        /// <returns>The result.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="obj"/> cannot be null.</exception>
        public static T FindAncestor<T>(this DependencyObject obj) where T : class
        {
            if (obj == null)
            {
                throw new ArgumentNullException(nameof(obj));
            }
            // The object itself is never tested; the first check is on its parent. The result is
            // null when no ancestor is of type T.
            do
            {
                obj = GetParent(obj);
            } while (obj != null && !(obj is T));
            return obj as T;
        }

        /// <summary>
        /// Finds the ancestor-or-self of the specified visual element that matches the specified type.
        /// </summary>
        /// <typeparam name="T">The type to match.</typeparam>
        /// <param name="obj">The object.</param>
        /// <returns>The result.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="obj"/> cannot be null.</exception>
        public static T FindAncestorOrSelf<T>(this DependencyObject obj) where T : class
        {
            if (obj == null)
            {
                throw new ArgumentNullException(nameof(obj));
            }
            // Unlike FindAncestor, the object itself is tested first and is returned when it is
            // already of type T.
            while (obj != null && !(obj is T))
            {
                obj = GetParent(obj);
            }
            return obj as T;
        }

        /// <summary>
        /// Finds the first visual child of the specified visual element that matches the specified generic type
        /// parameter.
        /// </summary>
        /// <remarks>
        /// This method searches a depth of <param name="maxDepth"/> in the visual tree.
        /// </remarks>
        /// <typeparam name="T">The type to match.</typeparam>
        /// <param name="obj">The object.</param>
        /// <param name="maxDepth">The maximum search depth.</param>
        /// <returns>The result.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="obj"/> cannot be null.</exception>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="maxDepth"/> cannot be less than zero.</exception>
        public static T FindVisualChild<T>(this DependencyObject obj, int maxDepth = 1) where T : class
        {
            if (obj == null)
            {
                throw new ArgumentNullException(nameof(obj));
            }
            if (maxDepth < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(maxDepth));
            }
            if (maxDepth == 0)
            {
                return null;
            }
            // The search is depth-first: each child's subtree is searched before the next sibling
            // is checked. A match deep under the first child is therefore returned ahead of a
            // direct match on a later child. A maxDepth of 1 checks direct children only, and 2
            // also checks grandchildren.
            for (var i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                var child = VisualTreeHelper.GetChild(obj, i);
                if (child is T result)
                {
                    return result;
                }
                // Each recursive call lowers the depth by one, so the call at depth 0 returns null
                // and ends that branch.
                result = FindVisualChild<T>(child, maxDepth - 1);
                if (result != null)
                {
                    return result;
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the first visual child of the specified visual element matching the specified <see cref="Predicate{T}"/>.
        /// </summary>
        /// <remarks>
        /// This method searches a depth of <param name="maxDepth"/> in the visual tree.
        /// </remarks>
        /// <typeparam name="T">The type to match.</typeparam>
        /// <param name="obj">The object.</param>
        /// <param name="filter">The filter to use.</param>
        /// <param name="maxDepth">The maximum search depth.</param>
        /// <returns>The result.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="obj"/> cannot be null.</exception>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="maxDepth"/> cannot be less than zero.</exception>
        public static T FindVisualChild<T>(this DependencyObject obj, Predicate<T> filter, int maxDepth = 1) where T : class
        {
            if (obj == null)
            {
                throw new ArgumentNullException(nameof(obj));
            }
            if (maxDepth < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(maxDepth));
            }
            if (maxDepth == 0)
            {
                return null;
            }
            for (var i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                var child = VisualTreeHelper.GetChild(obj, i);
                // A child of type T that fails the filter is still searched below, because its
                // descendants may match.
                if (child is T result && filter(result))
                {
                    return result;
                }
                // Each recursive call lowers the depth by one and passes the same filter down.
                result = FindVisualChild<T>(child, filter, maxDepth - 1);
                if (result != null)
                {
                    return result;
                }
            }
            return null;
        }

        /// <summary>
        /// Finds all visual children of the specified visual element that matches the specified generic type parameter.
        /// </summary>
        /// <remarks>
        /// This method searches the entire visual tree.
        /// </remarks>
        /// <typeparam name="T">The type to match.</typeparam>
        /// <param name="obj">The object.</param>
        /// <param name="filter">The filter.</param>
        /// <returns>The result.</returns>
        public static IEnumerable<T> FindVisualChildren<T>(this DependencyObject obj, Predicate<T> filter = null) where T : DependencyObject
        {
            // The search has no depth limit and runs lazily, parent before its descendants. The
            // child count is read again on each pass, so it follows the tree as it is during
            // enumeration. A null filter accepts every element of type T.
            for (var i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                var child = VisualTreeHelper.GetChild(obj, i);
                if (child is T result && (filter?.Invoke(result) ?? true))
                {
                    yield return result;
                }
                // Each level adds a nested iterator, so very deep trees cost more per item
                // returned.
                foreach (var item in FindVisualChildren<T>(child, filter))
                {
                    yield return item;
                }
            }
        }

        /// <summary>
        /// Determines whether the <see cref="DependencyObject"/> is an <paramref name="ancestor"/> of the provided
        /// <paramref name="descendant"/>.
        /// </summary>
        /// <param name="ancestor">The ancestor object.</param>
        /// <param name="descendant">The descendant object.</param>
        /// <returns>The result.</returns>
        public static bool IsAncestorOf(this DependencyObject ancestor, DependencyObject descendant)
        {
            // The arguments are swapped and passed on, so the null checks and the rule that an
            // object is not its own ancestor come from IsDescendantOf.
            return descendant.IsDescendantOf(ancestor);
        }

        /// <summary>
        /// Determines whether the <see cref="DependencyObject"/> is a <paramref name="ancestor"/> of the provided
        /// <paramref name="descendant"/>.
        /// </summary>
        /// <param name="descendant">The descendant object.</param>
        /// <param name="ancestor">The ancestor object.</param>
        /// <returns>The result.</returns>
        /// <exception cref="ArgumentNullException">Throws when arguments are null.</exception>
        public static bool IsDescendantOf(this DependencyObject descendant, DependencyObject ancestor)
        {
            if (descendant == null)
            {
                throw new ArgumentNullException(nameof(descendant));
            }
            if (ancestor == null)
            {
                throw new ArgumentNullException(nameof(ancestor));
            }
            // An object is not treated as its own descendant, so passing the same object for both
            // returns false.
            if (ancestor == descendant)
            {
                return false;
            }
            // Parents are followed through GetParent, so content elements are walked as well as
            // visuals. The loop ends with false at the root, where the parent is null.
            while (descendant != null)
            {
                descendant = descendant.GetParent();
                if (descendant == ancestor)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Sets the <see cref="BindingBase"/> on this <see cref="DependencyObject"/> using the a binding to the dependency
        /// property on the source object provided. This facade makes it simple to create "facade" or "aggregate"
        /// dependency property that is read only but two-way in the sense that it may set properties on other
        /// objects (technically, it is only one way, since the dependency object itself does not get "set").
        /// </summary>
        /// <param name="obj">The target object to bind to.</param>
        /// <param name="property">The property on the target object.</param>
        /// <param name="source">The source object containing the property to bind to.</param>
        /// <param name="mode">The binding mode to use (optional).</param>
        /// <param name="trigger">The update source trigger to use (optional).</param>
        public static void SetBinding(
            this DependencyObject obj, DependencyProperty property, DependencyObject source,
            BindingMode mode = BindingMode.Default, UpdateSourceTrigger trigger = UpdateSourceTrigger.Default)
        {
            // The target property is also used as the source path, so both objects must expose the
            // same dependency property.
            SetBinding(obj, property, source, property, mode, trigger);
        }

        /// <summary>
        /// Sets the <see cref="BindingBase"/> on this <see cref="DependencyObject"/> using the a binding to the dependency
        /// property on the source object provided. This facade makes it simple to create "facade" or "aggregate"
        /// dependency property that is read only but two-way in the sense that it may set properties on other
        /// objects (technically, it is only one way, since the dependency object itself does not get "set").
        /// </summary>
        /// <param name="obj">The target object to bind to.</param>
        /// <param name="property">The property on the target object.</param>
        /// <param name="source">The source object containing the property to bind to.</param>
        /// <param name="sourceProperty">The property on the source object (default is to use the same as target).</param>
        /// <param name="mode">The binding mode to use (optional).</param>
        /// <param name="trigger">The update source trigger to use (optional).</param>
        public static void SetBinding(
            this DependencyObject obj, DependencyProperty property, DependencyObject source,
            DependencyProperty sourceProperty, BindingMode mode = BindingMode.Default,
            UpdateSourceTrigger trigger = UpdateSourceTrigger.Default)
        {
            // In OneWayToSource mode the target's current value is read before the binding is
            // attached, because SetBinding replaces the local value on the target. Writing it back
            // afterwards pushes that value to the source, so the source starts in step with the
            // target instead of taking the property's default.
            object value = null;
            if (mode == BindingMode.OneWayToSource)
            {
                value = obj.GetValue(property);
            }
            BindingBase binding = new Binding
            {
                Source                = source,
                Path                  = new PropertyPath(sourceProperty),
                Mode                  = mode,
                UpdateSourceTrigger = trigger
            };
            BindingOperations.SetBinding(obj, property, binding);
            // For every other mode the binding alone sets the target's value, so nothing is
            // written back.
            if (mode != BindingMode.OneWayToSource)
            {
                return;
            }
            obj.SetValue(property, value);
        }
    }
}
