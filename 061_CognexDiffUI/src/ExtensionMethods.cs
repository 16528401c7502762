/*
 * Depth-first search of the WPF visual tree for the first descendant of a requested type. The
 * side-by-side view uses it to reach the ScrollViewer inside each document viewer.
 */
using System.Windows;
using System.Windows.Media;

namespace Cognex.Diff.UI
{
    public static class ExtensionMethods
    {
        public static T GetChildOfType<T>(this DependencyObject depObj) where T : DependencyObject
        {
            if (depObj == null)
            {
                return null;
            }
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(depObj, i);
                // The search is pre-order: each child is checked, then its whole subtree, before
                // the next sibling. A deep match under an earlier child therefore wins over a
                // direct later child. The method returns null for a null start or when nothing
                // matches.
                T t = child as T ?? GetChildOfType<T>(child);
                if (t != null)
                {
                    return t;
                }
            }
            return null;
        }
    }
}
