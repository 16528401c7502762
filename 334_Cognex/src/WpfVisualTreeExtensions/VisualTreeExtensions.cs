/*
 * Walks a WPF visual tree lazily. GetVisualChildren yields a node's direct visual children by
 * index, and GetDescendants builds on it to return every FrameworkElement below a root in
 * breadth-first order.
 */
namespace WpfVisualTreeExtensions
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;

    internal static class VisualTreeExtensions
    {
        internal static System.Collections.Generic.IEnumerable<DependencyObject> GetVisualChildren(this DependencyObject d)
        {
            int count = VisualTreeHelper.GetChildrenCount(d);
            for (var j = 0; j < count; j++)
            {
                yield return VisualTreeHelper.GetChild(d, j);
            }
        }

        internal static System.Collections.Generic.IEnumerable<FrameworkElement> GetDescendants(this FrameworkElement d)
        {
            var queue = new System.Collections.Generic.Queue<FrameworkElement>();

            // The root itself is never yielded. Children that are not FrameworkElement are
            // dropped, so their whole subtrees are skipped too.
            foreach (var child in d.GetVisualChildren().OfType<FrameworkElement>())
            {
                queue.Enqueue(child);
            }

            while (queue.Count > 0)
            {
                var current = queue.Dequeue();
                if (VisualTreeHelper.GetChildrenCount(current) > 0)
                {
                    foreach (var child in current.GetVisualChildren().OfType<FrameworkElement>())
                    {
                        queue.Enqueue(child);
                    }
                }

                // A node's children are queued before the node is yielded, so siblings come out
                // level by level.
                yield return current;
            }
        }
    }
}
