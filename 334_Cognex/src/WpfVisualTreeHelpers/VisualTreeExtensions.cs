/*
 * Extension methods that walk the WPF visual tree: one yields a node's direct visual children in
 * index order, and the other yields the FrameworkElement nodes below a node, breadth-first and
 * lazily.
 */
namespace WpfVisualTreeHelpers
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;

    internal static class VisualTreeExtensions
    {
        internal static IEnumerable<DependencyObject> GetVisualChildren(this DependencyObject d)
        {
            var children = VisualTreeHelper.GetChildrenCount(d);
            for (var i = 0; i < children; i++)
            {
                var child = VisualTreeHelper.GetChild(d, i);
                yield return child;
            }
        }

        internal static IEnumerable<FrameworkElement> GetFrameworkDescendants(this FrameworkElement d)
        {
            // Only direct children seed the queue, so d itself is never yielded.
            var queue = new Queue<FrameworkElement>(d.GetVisualChildren().OfType<FrameworkElement>());
            FrameworkElement element;
            while (queue.Count > 0)
            {
                element = queue.Dequeue();
                yield return element;
                // Children that are not FrameworkElement are dropped, so their whole subtrees are
                // never visited.
                foreach(var child in element.GetVisualChildren().OfType<FrameworkElement>()) {
                    queue.Enqueue(child);
                }
                element = null;
            }
        }
    }
}
