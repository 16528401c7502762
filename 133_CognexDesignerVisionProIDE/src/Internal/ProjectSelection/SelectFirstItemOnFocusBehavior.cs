/*
 * Selects a Selector's first item when it gets focus, but only if it has items and nothing is
 * selected yet, so an existing selection is kept.
 */
using System.Windows.Controls.Primitives;
using Microsoft.Xaml.Behaviors;
using System.Windows;

namespace Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection
{
    public class SelectFirstItemOnFocusBehavior : Behavior<Selector>
    {
        private void AssociatedObject_GotFocus(object sender, RoutedEventArgs e)
        {
            if (!this.AssociatedObject.HasItems)
                return;
            if (this.AssociatedObject.SelectedIndex != -1)
                return;

            this.AssociatedObject.SelectedIndex = 0;
        }

        protected override void OnAttached()
        {
            base.OnAttached();

            this.AssociatedObject.GotFocus += this.AssociatedObject_GotFocus;

            // If focus is already on the control when this is attached, no GotFocus will come, so
            // the handler runs directly and ignores its null arguments.
            if (this.AssociatedObject.IsFocused)
            {
                this.AssociatedObject_GotFocus(null, null);
            }
        }
    }
}
