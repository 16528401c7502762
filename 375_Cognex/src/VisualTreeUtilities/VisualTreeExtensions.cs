/*
 * Searches a WPF visual tree depth-first for the first descendant of type T. Each child is tested
 * before its own subtree is searched, and only then does the search move to the next sibling.
 */
using System.Runtime.CompilerServices;
using System.Windows.Media;

namespace VisualTreeUtilities
{
    internal static class VisualTreeExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static T FindDescendant<T>(this Visual visual) where T : Visual
        {
            // A null input gives null instead of throwing.
            if (visual == null)
                return default(T);

            T found = default(T);
            int childCount = VisualTreeHelper.GetChildrenCount(visual);

            for (int index = 0; index < childCount; index++)
            {
                var child = (Visual) VisualTreeHelper.GetChild(visual, index);

                var candidate = child as T;

                if (candidate == null)
                    candidate = child.FindDescendant<T>();

                // The search stops at the first match; if no child or subtree matches, found stays
                // null.
                if ((found = candidate) != null)
                    break;
            }

            return found;
        }
    }
}
