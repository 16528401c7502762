/*
 * Adds a depth-first, pre-order search of a WPF visual tree that returns the first descendant of a
 * requested type, or null when the start visual is null or nothing matches.
 */
using System.Windows;
using System.Windows.Media;

namespace Ui.TreeSearch
{
    internal static class VisualTreeExtensions
    {
        internal static T FindDescendant<T>(this Visual parentVisual) where T : Visual
        {
            if (parentVisual == null)
            {
                return null;
            }

            T firstChildOfType = null;

            var childrenCount = VisualTreeHelper.GetChildrenCount(parentVisual);

            for (var index = 0; index < childrenCount; index++)
            {
                var vis = (Visual)VisualTreeHelper.GetChild(parentVisual, index);

                // A matching child is returned before its own subtree is searched. If child 0 has
                // a matching grandchild and child 1 matches directly, the grandchild is returned.
                if (vis is T firstChild)
                {
                    firstChildOfType = firstChild;
                    break;
                }

                firstChildOfType = vis.FindDescendant<T>();
                if (firstChildOfType != null)
                {
                    break;
                }
            }

            return firstChildOfType;
        }
    }
}
