namespace VisualTreeHelpers
{
    using System.Windows.Media;

    /// <summary>
    /// Extensions for searching the visual tree.
    /// </summary>
    internal static class VisualExtensions
    {
        /// <summary>
        /// Finds the first descendant of the given type, searching depth first.
        /// </summary>
        /// <typeparam name="T">The type of the descendant.</typeparam>
        /// <param name="visual">The visual to search below.</param>
        /// <returns>The descendant if found.</returns>
        internal static T FindDescendant<T>(this Visual visual) where T : Visual
        {
            // A null start returns null, which lets callers chain lookups without checking each
            // step.
            if (visual == null)
            {
                return default(T);
            }

            var found = default(T);
            var childCount = VisualTreeHelper.GetChildrenCount(visual);
            for (var index = 0; index < childCount; index++)
            {
                var child = (Visual)VisualTreeHelper.GetChild(visual, index);
                // Each child is tested itself before its subtree, so the result is the first match
                // in depth-first child order.
                found = child as T ?? child.FindDescendant<T>();
                if (found != null)
                {
                    // Stops at the first match and does not search the remaining siblings.
                    break;
                }
            }

            return found;
        }
    }
}
