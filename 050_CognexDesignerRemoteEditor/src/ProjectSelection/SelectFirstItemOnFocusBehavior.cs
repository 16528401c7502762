using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Interactivity;

namespace Cognex.Designer.Remote.Editor.ProjectSelection {   
    /// <summary>
    /// Set's the selected item on the first item if the user is using the keyboard to focus on the Selector.
    /// </summary>
    public class SelectFirstItemOnFocusBehavior : Behavior<Selector> {
        protected override void OnAttached() {
            base.OnAttached();
            // Subscribing catches later focus; the check below handles focus that arrived before
            // attach.
            AssociatedObject.GotFocus += OnFocus;
            if (AssociatedObject.IsFocused) {
                // This could be the case if the user is tabbing through the controls.
                // For example: if the user tabbed into the window and the first thing that has tab index set is the Selector and it is next to the OK button.
                // This means they will need to press an arrow key or click on an item in the Selector if this if statement is removed.
                OnFocus(null, null);
            }
        }
        
        void OnFocus(object sender, RoutedEventArgs e) {
            // Only fills an empty selection, so focusing again never overrides a choice the user
            // already made.
            if (AssociatedObject.HasItems && AssociatedObject.SelectedIndex == -1) {
                AssociatedObject.SelectedIndex = 0;
            }
        }
    }
}
