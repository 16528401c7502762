using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Cognex.Designer.IDE.Explorer
{
    /// <summary>
    /// Walks the visual tree (the logical tree where an element is not visual, such as a run of text).
    /// </summary>
    public static class TreeHelper
    {
        /// <summary>The nearest ancestor of type T, not counting the element itself; null when there is none.</summary>
        public static T TryFindParent<T>(this DependencyObject child) where T : DependencyObject
        {
            return child == null ? null : TryFindParentOrSelf<T>(GetParent(child));
        }

        /// <summary>The element itself when it is a T, else its nearest ancestor of type T; null when there is none.</summary>
        public static T TryFindParentOrSelf<T>(DependencyObject child) where T : DependencyObject
        {
            for (var current = child; current != null; current = GetParent(current))
            {
                if (current is T found)
                {
                    return found;
                }
            }

            return null;
        }

        /// <summary>The descendants of type T, parents before their children.</summary>
        public static IEnumerable<T> FindChildren<T>(DependencyObject parent) where T : DependencyObject
        {
            if (parent == null)
            {
                yield break;
            }

            var count = VisualTreeHelper.GetChildrenCount(parent);
            for (var i = 0; i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                if (child is T found)
                {
                    yield return found;
                }

                foreach (var descendant in FindChildren<T>(child))
                {
                    yield return descendant;
                }
            }
        }

        private static DependencyObject GetParent(DependencyObject child)
        {
            if (child is Visual || child is System.Windows.Media.Media3D.Visual3D)
            {
                return VisualTreeHelper.GetParent(child) ?? LogicalTreeHelper.GetParent(child);
            }

            return (child as FrameworkContentElement)?.Parent ?? LogicalTreeHelper.GetParent(child);
        }
    }
}
