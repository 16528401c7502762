/*
 * Extension helpers for WPF element trees. They scroll a ScrollViewer so a point becomes visible,
 * either at once or by a fraction of the distance, and read or write Canvas Left/Top as a Point.
 * They also walk up to parents and down through visual children. The ancestor searches and
 * IsDescendantOf all step upward through GetParent, which handles content elements as well as
 * visuals, while the child searches recurse depth-first through VisualTreeHelper. SetBinding wraps
 * Binding creation for a dependency-property source.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Cognex.Designer.Sequences.IDE.Internal
{
	public static class DependencyObjectExtensions
	{
		/// <summary>
		/// Scrolls each axis only as far as needed to put the point on the nearest viewport edge.
		/// For example, with HorizontalOffset 100, ViewportWidth 200 and point.X 350, it scrolls to
		/// 150, which leaves the point at the right edge. An axis where the point is already inside
		/// the viewport is not scrolled.
		/// </summary>
		public static void ScrollIntoView(this ScrollViewer scrollViewer, Point point)
		{
			if (point.X < scrollViewer.HorizontalOffset)
				// need to scroll left
				scrollViewer.ScrollToHorizontalOffset(point.X);

			else if (point.X > scrollViewer.HorizontalOffset + scrollViewer.ViewportWidth)
				// need to scroll right
				scrollViewer.ScrollToHorizontalOffset(point.X - scrollViewer.ViewportWidth);

			if (point.Y < scrollViewer.VerticalOffset)
				// need to scroll up
				scrollViewer.ScrollToVerticalOffset(point.Y);

			else if (point.Y > scrollViewer.VerticalOffset + scrollViewer.ViewportHeight)
				// need to scroll down
				scrollViewer.ScrollToVerticalOffset(point.Y - scrollViewer.ViewportHeight);
		}

		/// <summary>
		/// Moves only a fraction of the distance the instant overload would, so repeated calls ease
		/// toward the point. With offset 100, viewport 200, point.X 350 and velocity 0.5, delta.X
		/// is 50, which is scaled to 25, so the offset becomes 125.
		/// </summary>
		public static void ScrollIntoView(this ScrollViewer scrollViewer, Point point, double velocity)
		{
			// Velocity is a fraction from 0 to 1: 1 scrolls the same distance as the instant
			// overload, and 0 returns early with the offsets unchanged.
			if (velocity < 0 || velocity > 1)
				throw new ArgumentOutOfRangeException("velocity");

			if (velocity == 0)
				// no animation
				return;

			// An axis whose point is already visible keeps a zero component, so its offset is set
			// back to its current value.
			var delta = new Vector();

			if (point.X < scrollViewer.HorizontalOffset)
				// need to scroll left
				delta.X = point.X - scrollViewer.HorizontalOffset;

			else if (point.X > scrollViewer.HorizontalOffset + scrollViewer.ViewportWidth)
				// need to scroll right
				delta.X = point.X - scrollViewer.ViewportWidth - scrollViewer.HorizontalOffset;

			if (point.Y < scrollViewer.VerticalOffset)
				// need to scroll up
				delta.Y = point.Y - scrollViewer.VerticalOffset;

			else if (point.Y > scrollViewer.VerticalOffset + scrollViewer.ViewportHeight)
				// need to scroll down
				delta.Y = point.Y - scrollViewer.ViewportHeight - scrollViewer.VerticalOffset;

			// adjust for velocity
			delta *= velocity;

			scrollViewer.ScrollToHorizontalOffset(scrollViewer.HorizontalOffset + delta.X);
			scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset + delta.Y);
		}

		/// <summary>
		/// Walks up visual parents from descendant until it reaches the element whose parent is the
		/// given parent, and returns that direct child. It returns null when the walk reaches a
		/// root without meeting parent.
		/// </summary>
		public static DependencyObject GetImmediateChild(this DependencyObject parent, DependencyObject descendant)
		{
			if (parent == null)
				throw new ArgumentNullException("parent");

			if (descendant == null)
				throw new ArgumentNullException("descendant");

			while (true)
			{
				if (descendant == null)
					return null;

				var descendantParent = VisualTreeHelper.GetParent(descendant);

				if (descendantParent == parent)
					return descendant;

				descendant = descendantParent;
			}
		}

		/// <summary>
		/// Returns the parent across both trees. Content elements, which are not Visuals, use their
		/// content parent and then fall back to the logical Parent of a FrameworkContentElement;
		/// every other object uses its visual parent.
		/// </summary>
		public static DependencyObject GetParent(this DependencyObject obj)
		{
			if (obj == null)
				throw new ArgumentNullException("obj");

			// Content elements aren't Visuals.
			var element = obj as ContentElement;

			if (element != null)
			{
				var parent = ContentOperations.GetParent(element);

				if (parent != null)
					return parent;

				var frameworkContentElement = element as FrameworkContentElement;

				return frameworkContentElement == null ? null : frameworkContentElement.Parent;
			}

			return VisualTreeHelper.GetParent(obj);
		}

		/// <summary>
		/// Either coordinate may be NaN when the attached property is unset; TryGetCanvasTopLeft
		/// detects that case.
		/// </summary>
		public static Point GetCanvasTopLeft(this UIElement element)
		{
			return new Point(Canvas.GetLeft(element), Canvas.GetTop(element));
		}

		/// <summary>
		/// Canvas.GetLeft and GetTop yield NaN when unset; position is still assigned in that case,
		/// but the method returns false.
		/// </summary>
		public static bool TryGetCanvasTopLeft(this UIElement element, out Point position)
		{
			double x = Canvas.GetLeft(element);
			double y = Canvas.GetTop(element);

			position = new Point(x, y);
			return !(double.IsNaN(x) || double.IsNaN(y));
		}

		public static void SetCanvasTopLeft(this UIElement element, Point value)
		{
			Canvas.SetLeft(element, value.X);
			Canvas.SetTop(element, value.Y);
		}

		public static IEnumerable<DependencyObject> EnumVisualChildren(this DependencyObject obj)
		{
			if (obj == null)
				throw new ArgumentNullException("obj");

			// Children are yielded lazily and the count is re-read on each step, so the sequence
			// reflects the tree at enumeration time.
			for (int childIndex = 0; childIndex < VisualTreeHelper.GetChildrenCount(obj); childIndex++)
				yield return VisualTreeHelper.GetChild(obj, childIndex);
		}

		public static T FindAncestor<T>(this DependencyObject obj) where T : class
		{
			if (obj == null)
				throw new ArgumentNullException("obj");

			// The do-while steps up once before testing, so obj itself is never returned;
			// FindAncestorOrSelf tests obj first.
			do obj = obj.GetParent();
			while (obj != null && !(obj is T));

			return obj as T;
		}

		public static T FindAncestorOrSelf<T>(this DependencyObject obj) where T : class
		{
			if (obj == null)
				throw new ArgumentNullException("obj");

			while (obj != null && !(obj is T))
				obj = obj.GetParent();

			return obj as T;
		}

		/// <summary>
		/// Pre-order depth-first search in which each child is tested before its own subtree.
		/// maxDepth 1 checks only direct children, because the recursive call with 0 returns null
		/// at once; maxDepth 2 also reaches grandchildren.
		/// </summary>
		public static T FindVisualChild<T>(this DependencyObject obj, int maxDepth = 1) where T : class
		{
			if (obj == null)
				throw new ArgumentNullException("obj");

			if (maxDepth < 0)
				throw new ArgumentOutOfRangeException("maxDepth");

			if (maxDepth == 0)
				return null;

			for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
			{
				var child = VisualTreeHelper.GetChild(obj, i);

				var item = child as T;

				if (item != null)
					return item;

				var descendant = FindVisualChild<T>(child, maxDepth - 1);

				if (descendant != null)
					return descendant;
			}

			return null;
		}

		/// <summary>
		/// Same depth-limited search, but a child of type T that fails the filter is not returned,
		/// and its subtree is still searched.
		/// </summary>
		public static T FindVisualChild<T>(this DependencyObject obj, Predicate<T> filter, int maxDepth = 1) where T : class
		{
			if (obj == null)
				throw new ArgumentNullException("obj");

			if (maxDepth < 0)
				throw new ArgumentOutOfRangeException("maxDepth");

			if (maxDepth == 0)
				return null;

			for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
			{
				var child = VisualTreeHelper.GetChild(obj, i);

				var item = child as T;

				if (item != null && filter((item)))
					return item;

				var descendant = FindVisualChild<T>(child, filter, maxDepth - 1);

				if (descendant != null)
					return descendant;
			}

			return null;
		}

		/// <summary>
		/// Yields every matching descendant in pre-order with no depth limit, and a match's own
		/// descendants are searched too. A null filter matches every T.
		/// </summary>
		public static IEnumerable<T> FindVisualChildren<T>(this DependencyObject obj, Predicate<T> filter = null) where T : DependencyObject
		{
			if (obj == null)
				throw new ArgumentNullException("obj");

			for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
			{
				var child = VisualTreeHelper.GetChild(obj, i);

				if (child is T && (filter == null || filter((T)child)))
					yield return (T)child;

				foreach (var descendant in FindVisualChildren(child, filter))
					yield return descendant;
			}
		}

		/// <summary>
		/// Swaps the arguments and delegates to IsDescendantOf.
		/// </summary>
		public static bool IsAncestorOf(this DependencyObject ancestor, DependencyObject descendant)
		{
			return descendant.IsDescendantOf(ancestor);
		}

		public static bool IsDescendantOf(this DependencyObject descendant, DependencyObject ancestor)
		{
			if (descendant == null)
				throw new ArgumentNullException("descendant");

			if (ancestor == null)
				throw new ArgumentNullException("ancestor");

			// An element does not count as its own descendant.
			if (ancestor == descendant)
				return false;

			// Climbs with GetParent, so content and logical parents count. It returns true on
			// reaching ancestor and false once a root yields null.
			while (true)
			{
				descendant = descendant.GetParent();

				if (ancestor == descendant)
					return true;

				if (descendant == null)
					return false;
			}
		}

		/// <summary>
		/// Binds to the same property on the source, for example Width to the source's Width.
		/// </summary>
		public static void SetBinding(this DependencyObject obj, DependencyProperty property, DependencyObject source, BindingMode mode = BindingMode.Default, UpdateSourceTrigger trigger = UpdateSourceTrigger.Default)
		{
			obj.SetBinding(property, source, property, mode, trigger);
		}

		public static void SetBinding(this DependencyObject obj, DependencyProperty property, DependencyObject source, DependencyProperty sourceProperty, BindingMode mode = BindingMode.Default, UpdateSourceTrigger trigger = UpdateSourceTrigger.Default)
		{
			object value = null;

			// With OneWayToSource, the target's value is captured before binding and reassigned
			// after it, so the binding writes that existing value to the source.
			if (mode == BindingMode.OneWayToSource)
				value = obj.GetValue(property);

			Binding binding = new Binding()
			{
				Source = source,
				Path = new PropertyPath(sourceProperty),
				Mode = mode,
				UpdateSourceTrigger = trigger
			};

			BindingOperations.SetBinding(
				obj,
				property,
				binding
			);

			if (mode == BindingMode.OneWayToSource)
				obj.SetValue(property, value);
		}

	}
}
