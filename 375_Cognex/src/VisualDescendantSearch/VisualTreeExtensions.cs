/*
 * Searches the WPF visual tree depth-first for the first descendant of type T. Each child is
 * tested before its subtree is searched, and the search stops at the first match.
 */
using System.Windows;
using System.Windows.Media;

namespace VisualDescendantSearch
{
    static class VisualTreeExtensions
    {
        public static T FindFirstDescendant<T>(this Visual parent) where T : Visual
        {
            if (parent == null) return default(T);

            T result = default;

            int childCount = VisualTreeHelper.GetChildrenCount(parent);

            for (int index = 0; index < childCount; index++)
            {
                Visual child = (Visual)VisualTreeHelper.GetChild(parent, index);

                // A child of type T wins at once. Otherwise its whole subtree is searched before
                // the next sibling, and the parent itself is never tested.
                if ((result = child as T) == null)
                {
                    result = child.FindFirstDescendant<T>();
                }
                if (result != null)
                {
                    break;
                }
            }

            return result;
        }
    }
}
