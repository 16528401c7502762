using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

/// <summary>
///     Extension methods for the DependencyObject class
/// </summary>
internal static class VisualTreeExtensions
{
    /// <summary>
    ///     Enumerates the DependencyObject's visual children.
    /// </summary>
    /// <param name="d">The DependencyObject for which to enumerate the visual children.</param>
    /// <returns>An enumeration of the DependencyObject's visual children.</returns>
    internal static IEnumerable<DependencyObject> GetVisualChildren(this DependencyObject d)
    {
        var parent = d;
        // The count is read once, before enumeration starts; children added or removed while
        // enumerating are not seen.
        var count = VisualTreeHelper.GetChildrenCount(parent);
        for (var i = 0; i < count; ++i)
        {
            yield return VisualTreeHelper.GetChild(parent, i);
        }
    }

    /// <summary>
    ///     Enumerates the FrameworkElement's visual descendents.
    /// </summary>
    /// <param name="d">The FrameworkElement for which to enumerate the visual descendents.</param>
    /// <returns>An enumeration of the FrameworkElement's visual descendents.</returns>
    internal static IEnumerable<FrameworkElement> VisualDescendents(this FrameworkElement d)
    {
        // Breadth-first: all direct children come out before any grandchildren.
        var queue = new Queue<FrameworkElement>(d.GetVisualChildren().OfType<FrameworkElement>());
        while (queue.Count > 0)
        {
            var child = queue.Dequeue();
            yield return child;

            // Only FrameworkElement children are queued, so anything below a non-FrameworkElement
            // visual is never reached.
            foreach (var visualChild in child.GetVisualChildren().OfType<FrameworkElement>())
            {
                queue.Enqueue(visualChild);
            }
        }
    }
}
