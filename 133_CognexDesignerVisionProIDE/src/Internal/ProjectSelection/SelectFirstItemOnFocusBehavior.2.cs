using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Microsoft.Xaml.Behaviors;

namespace Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection
{
    /// <summary>
    /// Forces the selection of the first item, if the control receives focus.
    /// </summary>
    public class SelectFirstItemOnFocusBehavior : Behavior<Selector>
    {
        protected override void OnAttached()
        {
            base.OnAttached();

            this.AssociatedObject.GotFocus += this.GotFocus;

            //if the controls has focus while the logic is attached, (it gets a focus-panter)
            //it wil never receive a focus again.
            //thus we need to manually check if the control has focus.
            if (this.AssociatedObject.IsFocused)
            {
                this.GotFocus(null, null);
            }
        }

        /// <summary>
        /// Selects the first item only if there are items and nothing is selected yet, so an
        /// existing choice is kept. It is also called with null arguments, so it must not use them.
        /// </summary>
        private void GotFocus(object sender, RoutedEventArgs e)
        {
            if (!this.AssociatedObject.HasItems)
            {
                return;
            }

            if (this.AssociatedObject.SelectedIndex != -1)
            {
                return;
            }

            this.AssociatedObject.SelectedIndex = 0;
        }
    }
}
