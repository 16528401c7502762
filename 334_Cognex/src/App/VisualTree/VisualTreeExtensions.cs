/*
 * Walks the WPF visual tree lazily: direct children by index, and FrameworkElement descendants
 * breadth-first through a queue, excluding the starting element itself.
 */
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace App.VisualTree
{
    internal static class VisualTreeExtensions
    {
        internal static IEnumerable< DependencyObject > EnumerateChildren( this DependencyObject d )
        {
            int count = VisualTreeHelper.GetChildrenCount( d )
;for ( int i = 0; i < count; i++ )
{var child = VisualTreeHelper.GetChild( d, i );
yield return child;};}
        internal static IEnumerable< FrameworkElement > EnumerateDescendants( this FrameworkElement d )
        {var queue
 = new
 Queue< FrameworkElement >(d.EnumerateChildren().OfType< FrameworkElement >()
);while(queue.Count
 >
 0)
{FrameworkElement
 current = queue.Dequeue();
yield return current;
// Only FrameworkElement children are enqueued, so the subtree under any other visual is never
// visited.
foreach (var child in current.EnumerateChildren().OfType< FrameworkElement >())
queue.Enqueue
(child);}}}
}
