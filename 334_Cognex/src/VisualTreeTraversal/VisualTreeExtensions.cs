/*
 * Extension methods that walk a WPF visual tree lazily: GetDescendants builds on GetVisualChildren
 * to return FrameworkElement descendants breadth-first.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace VisualTreeTraversal
{
    internal static class VisualTreeExtensions
    {
        internal static IEnumerable<DependencyObject> GetVisualChildren(this DependencyObject d)
        {
            DependencyObject parent = d;
            int count = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < count; i++)
            {
                yield return VisualTreeHelper.GetChild(parent, i) as DependencyObject;
            }
            yield break;
        }

        internal static IEnumerable<FrameworkElement> GetDescendants(this FrameworkElement d)
        {
            // Seeding the queue with the direct children leaves d itself out of the results;
            // non-FrameworkElement children are dropped here and below, so their subtrees are
            // never visited. For a root with children A and B, where A holds C, the order is A, B,
            // C.
            Queue<FrameworkElement> q = new Queue<FrameworkElement>(d.GetVisualChildren().OfType<FrameworkElement>());
            while (q.Count > 0)
            {
                FrameworkElement child = q.Dequeue();
                yield return child;
                foreach (FrameworkElement item in child.GetVisualChildren().OfType<FrameworkElement>())
                {
                    q.Enqueue(item);
                }
            }
            yield break;
        }
    }
}
