/*
 * Each time this tooltip receives a template, it opens itself briefly while collapsed so that its
 * hosting popup exists. It turns off that popup's transparency, then closes and becomes visible
 * again.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Controls
{
  internal class ResultSetToolTip : ToolTip
  {
    protected override void OnTemplateChanged(ControlTemplate oldTemplate, ControlTemplate newTemplate)
    {
      if (newTemplate != null)
      {
        Visibility = Visibility.Collapsed;
        IsOpen = true;
        Popup parentPopup = FindParentPopup(this);
        if (parentPopup != null)
          parentPopup.AllowsTransparency = false;
        IsOpen = false;
        Visibility = Visibility.Visible;
      }
    }

    private static Popup FindParentPopup(Visual element)
    {
      Visual visual = element;
      FrameworkElement frameworkElement = null;
      // Climbs to the root of the visual tree. The popup is the logical parent of that root when
      // the root is a FrameworkElement, and null otherwise.
      while (visual != null)
      {
        frameworkElement = visual as FrameworkElement;
        visual = VisualTreeHelper.GetParent(visual) as Visual;
      }
      if (frameworkElement != null)
        return frameworkElement.Parent as Popup;
      return null;
    }
  }
}
