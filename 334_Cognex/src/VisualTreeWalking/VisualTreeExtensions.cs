/*
 * Extension methods for walking the WPF visual tree: a parent's direct children are enumerated
 * lazily in index order, and its FrameworkElement descendants are visited breadth-first through a
 * queue.
 */
namespace VisualTreeWalking
{
  using System.Collections.Generic;
  using System.Linq;
  using System.Windows;
  using System.Windows.Media;

  internal static class VisualTreeExtensions
  {
    internal static IEnumerable<DependencyObject> GetVisualChildren(this DependencyObject parent)
    {
      var count = VisualTreeHelper.GetChildrenCount(parent);
      for (var childIndex = 0; childIndex < count; childIndex++)
      {
        yield return VisualTreeHelper.GetChild(parent, childIndex);
      }
    }

    internal static IEnumerable<FrameworkElement> GetFrameworkDescendants(this FrameworkElement parent)
    {
      // The parent itself is never yielded, and a child that is not a FrameworkElement is skipped
      // together with its whole subtree.
      var queueChildren = new Queue<FrameworkElement>(parent.GetVisualChildren().OfType<FrameworkElement>());
      while (queueChildren.Count > 0)
      {
        var currentChild = queueChildren.Dequeue();
        yield return currentChild;

        foreach (var child in currentChild.GetVisualChildren().OfType<FrameworkElement>())
        {
          queueChildren.Enqueue(child);
        }
      }
    }
  }
}
