using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Cognex.Designer.Controls
{
  /// <summary>
  /// The framework element extensions.
  /// </summary>
  public static class FrameworkElementExtensions
  {
    /// <summary>
    /// The find first focusable child.
    /// </summary>
    /// <param name="element">
    /// The element.
    /// </param>
    /// <returns>
    /// The <see cref="UIElement"/>.
    /// </returns>
    public static UIElement FindFirstFocusableChild(this FrameworkElement element)
    {
      // Get number of children of the element
      var childrenCount = VisualTreeHelper.GetChildrenCount(element);

      // Create a container for the child elements
      var frameworkElements = new FrameworkElement[childrenCount];

      // loop through children and look for a focusable one
      for (var i = 0; i < childrenCount; i++)
      {
        // cast as framework element
        var child = VisualTreeHelper.GetChild(element, i) as FrameworkElement;

        // store child in array
        frameworkElements[i] = child;

        // return child if focusable
        if (child != null && child.Focusable)
        {
          // Every direct child is checked before any is searched, so a focusable child wins over a
          // deeper match under an earlier sibling. The element itself is never returned.
          return child;
        }
      }

      // search children recursively
      for (var i = 0; i < childrenCount; i++)
      {
        // skip children that are not framework elements
        if (frameworkElements[i] == null)
        {
          // Visuals that are not FrameworkElement are not searched, so focusable elements below
          // them are missed.
          continue;
        }

        // call again with child
        var elem = (UIElement)frameworkElements[i].FindFirstFocusableChild();

        // return found element
        if (elem != null)
        {
          // Null when nothing in the subtree is focusable.
          return elem;
        }
      }


      // return null
      return null;
    }
  }
}
