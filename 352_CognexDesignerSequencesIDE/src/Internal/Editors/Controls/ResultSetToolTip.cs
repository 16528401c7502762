/*
 * A ToolTip that, each time it receives a non-null template, opens itself briefly while collapsed
 * so that its hosting popup exists. It then sets that popup's AllowsTransparency to false and
 * closes again.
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
                // Collapsing first hides the brief open; visibility is restored after the close.
                this.Visibility = System.Windows.Visibility.Collapsed;
                this.IsOpen = true;
                Popup popup = FindParentPopup(this);
                if (popup != null)
                {
                    popup.AllowsTransparency = false;
                }
                this.IsOpen = false;
                this.Visibility = System.Windows.Visibility.Visible;
            }
        }

        private static Popup FindParentPopup(Visual v)
        {
            Visual visual = v;
            FrameworkElement frameworkElement = null;
            // Climbs to the visual root. frameworkElement ends as that root cast to
            // FrameworkElement, or null if the root is not one. Its logical Parent is returned if
            // that parent is a Popup.
            while (visual != null)
            {
                frameworkElement = visual as FrameworkElement;
                visual = VisualTreeHelper.GetParent(visual) as Visual;
            }
            return frameworkElement == null ? null : frameworkElement.Parent as Popup;
        }
    }
}
