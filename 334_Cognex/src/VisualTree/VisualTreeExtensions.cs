/*
 * Walks a WPF visual tree: one extension yields a node's immediate children, and the other uses it
 * to list FrameworkElements below a root, level by level, excluding the root.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace VisualTree
{
    internal static class VisualTreeExtensions
    {
        internal static IEnumerable<DependencyObject> GetDescendants(this DependencyObject d)
        {
            // Only direct children are yielded; a leaf yields nothing.
            int count = VisualTreeHelper.GetChildrenCount(d);
            for (int i = 0; i < count; i++)
            {
                yield return VisualTreeHelper.GetChild(d, i);
            }
        }

        internal static IEnumerable<FrameworkElement> GetDescendants(this FrameworkElement d)
        {
            // Breadth-first search
            Queue<FrameworkElement> q = new Queue<FrameworkElement>(((DependencyObject)d).GetDescendants().OfType<FrameworkElement>());
            while (q.Count > 0)
            {
                var current = q.Dequeue();
                yield return current;
                // The cast selects the children overload. Non-FrameworkElement children are
                // dropped, so their subtrees are never visited.
                foreach (var child in ((DependencyObject)current).GetDescendants().OfType<FrameworkElement>())
                {
                    q.Enqueue(child);
                }
            }
        }
    }
}
