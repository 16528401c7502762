/*
 * Walks WPF element trees. Ancestor searches climb one parent at a time, taking the visual parent
 * for Visual and Visual3D nodes and the logical parent for all others. The child search walks
 * visual descendants depth-first.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace Cognex.Extensions
{
	public static class LauncherVisualTreeExtensions
	{
		public static T? FindAncestor<T>([System.Annotations.NotNull] this DependencyObject child) where T : DependencyObject
		{
			return FindAncestor(child, (DependencyObject it) => it is T) as T;
		}

		public static DependencyObject? FindAncestor(this DependencyObject child, Predicate<DependencyObject> predicate)
		{
			// Starts at the parent, so the child itself never matches, and gives null once the
			// root is passed.
			for (DependencyObject? parent = child.TreeParent(); parent != null; parent = parent.TreeParent())
			{
				if (predicate(parent))
				{
					return parent;
				}
			}
			return null;
		}

		public static bool HasAncestor(this DependencyObject descendant, DependencyObject ancestor)
		{
			return FindAncestor(descendant, (DependencyObject its) => its == ancestor) != null;
		}

		public static IEnumerable<T> FindChildrenPreorder<T>(this DependencyObject parent) where T : DependencyObject
		{
			Stack<DependencyObject> stack = new Stack<DependencyObject>();
			stack.Push(parent);
			while (stack.Count > 0)
			{
				DependencyObject current = stack.Pop();
				T item = current as T;
				if (item != null)
				{
					yield return item;
				}
				// Children are pushed last-to-first so they pop in index order, which gives
				// preorder. The starting element is yielded too if it is a T.
				for (int i = VisualTreeHelper.GetChildrenCount(current) - 1; i >= 0; i--)
				{
					DependencyObject child = VisualTreeHelper.GetChild(current, i);
					stack.Push(child);
				}
			}
		}

		/// <summary>
		/// Content elements and other non-visual nodes have no visual parent, so they fall back to
		/// the logical tree.
		/// </summary>
		private static DependencyObject? TreeParent(this DependencyObject child)
		{
			if (child is Visual || child is Visual3D)
			{
				return VisualTreeHelper.GetParent(child);
			}
			return LogicalTreeHelper.GetParent(child);
		}
	}
}
