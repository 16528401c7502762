using System;
using System.Annotations;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace Cognex.Common.Wpf.Extensions
{
	public static class VisualTreeExtensions
	{
		/// <summary>
		/// Tries to locate a given item within the visual tree, starting with the parent of the original
		/// element.
		/// </summary>
		/// <typeparam name="T">The item type to find.</typeparam>
		/// <param name="child">The dependency object to examine.</param>
		/// <returns>The item, if found; <see langword="null"/> otherwise.</returns>
		public static T FindAncestor<T>([NotNull] this DependencyObject child) where T : DependencyObject
		{
			return child.FindAncestor(it => it is T) as T;
		}
		
		/// <summary>
		/// Tries to locate a given item within the visual tree, starting with the parent of the original
		/// element using a given predicate.
		/// </summary>
		/// <param name="child">The dependency object to examine.</param>
		/// <returns>The item, if found; <see langword="null"/> otherwise.</returns>
		public static DependencyObject FindAncestor(this DependencyObject child, Predicate<DependencyObject> predicate)
		{
			DependencyObject currentItem = child.GetVisualOrLogicalParent();
			// The start element is never tested; the search ends at the first match or returns
			// null once a parent is missing.
			while (currentItem != null && !predicate(currentItem))
				currentItem = currentItem.GetVisualOrLogicalParent();

			return currentItem;
		}

		/// <summary>
		/// Tests whether a given object is an ancestor of another object.
		/// </summary>
		/// <remarks>
		/// This will return True if the <paramref name="descendant"/> is a descendant of the <paramref name="ancestor"/>.
		/// Values are compared by object reference.
		/// </remarks>
		public static bool HasAncestor(this DependencyObject descendant, DependencyObject ancestor)
		{
			// Passing the descendant itself as the ancestor gives false unless it shows up again
			// further up the chain.
			return descendant.FindAncestor(it => ReferenceEquals(it, ancestor)) != null;
		}

		/// <summary>
		/// Searches for all descendants of the parent object.
		/// </summary>
		/// <typeparam name="T">The type of the descendants to find.</typeparam>
		/// <param name="parent">The root dependency object.</param>
		/// <returns>All descendants of the root object, of type T.</returns>
		public static IEnumerable<T> FindChildrenPreorder<T>(this DependencyObject parent) where T: DependencyObject
		{
			var stack = new Stack<DependencyObject>();
			stack.Push(parent);
				    
			// The root itself is yielded if it is a T, and the walk follows visual children only,
			// never logical ones.
			while (stack.Count > 0)
			{
				var current = stack.Pop();
			        
				var currentAsT = current as T;
				if (currentAsT != null)
					yield return currentAsT;
				    
				// Children are pushed in reverse so that child 0 is popped first, giving document
				// order: the parent, then its first subtree, then the next.
				for (var i = VisualTreeHelper.GetChildrenCount(current) - 1; i >= 0; i--)
				{
					var child = VisualTreeHelper.GetChild(current, i);
					stack.Push(child);
				}
			}
		}

		private static DependencyObject GetVisualOrLogicalParent(this DependencyObject element)
		{
			// Visual and Visual3D elements use their visual parent; any other object, such as a
			// content element, uses its logical parent, so the walk can climb through both trees.
			return element is Visual || element is Visual3D
				? VisualTreeHelper.GetParent(element)
				: LogicalTreeHelper.GetParent(element);
		}
	}
}
