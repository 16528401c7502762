/*
 * Depth-first search of the WPF visual tree for the first descendant of a requested type.
 */
using System.Windows;
using System.Windows.Media;

namespace VisualTreeHelpers
{
  internal static class VisualTreeExtensions
  {
    internal static TControl FindVisualChild<TControl>(this Visual a) where TControl : Visual
    {
      // A null start, such as an unrealized cell from GetCell, yields null.
      if (a == null)
        return default (TControl);
      TControl visual1;
      visual1 = default (TControl);
      int childrenCount = VisualTreeHelper.GetChildrenCount((DependencyObject) a);
      for (int index = 0; index < childrenCount; ++index)
      {
        Visual visual2 = (Visual) VisualTreeHelper.GetChild((DependencyObject) a, index);
        TControl visual3 = visual2 as TControl;
        // If this child is not a match, its subtree is searched before the next sibling, so the
        // result is the first match in depth-first order.
        if ((object) visual3 == null)
          visual3 = visual2.FindVisualChild<TControl>();
        visual1 = visual3;
        // The loop stops at the first match found.
        if ((object) visual1 != null)
          break;
      }
      return visual1;
    }
  }
}
