using System.Windows;
using System.Windows.Media;

namespace Cognex.VisionProUI.Controls.Internal.Utils
{
    /// <summary>
    /// Finds a descendant of a WPF element in its visual tree (DataGridExtensions looks up a row's cells presenter);
    /// no part held it: written from its caller.
    /// </summary>
    public static class VisualChildSearch
    {
        /// <summary>The first descendant of type T, depth first; null if there is none.</summary>
        public static T FindVisualChild<T>(this DependencyObject parent) where T : DependencyObject
        {
            if (parent == null)
                return null;
            int count = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < count; i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                if (child is T found)
                    return found;
                T below = FindVisualChild<T>(child);
                if (below != null)
                    return below;
            }
            return null;
        }
    }
}
