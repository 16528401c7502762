/*
 * Turns a button into a drop-down: a click opens the button's context menu directly beneath it,
 * and a flag set on opening and cleared when the menu closes stops further clicks from reopening
 * it in the meantime.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Xaml.Behaviors;

namespace Cognex.Designer.VisionPro.IDE.Internal.StartPage
{
    public class DropDownButtonBehavior : Behavior<Button>
    {
        private bool _manualMenuOpen;

        protected override void OnAttached()
        {
            base.OnAttached();
            // Passing true registers the handler even for clicks that other listeners have already
            // marked as handled.
            AssociatedObject.AddHandler(Button.ClickEvent, new RoutedEventHandler(ButtonClickEventHandler), true);
        } 

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.RemoveHandler(Button.ClickEvent, new RoutedEventHandler(ButtonClickEventHandler));
        }

        private void ButtonClickEventHandler(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            if (button == null || button.ContextMenu == null)
            {
                return;
            }

            if (_manualMenuOpen)
            {
                return;
            }

            // The Closed handler is added on each opening and removed again in ContextMenu_Closed,
            // so only one is attached per open menu.
            button.ContextMenu.AddHandler(ContextMenu.ClosedEvent, new RoutedEventHandler(ContextMenu_Closed), true);

            button.ContextMenu.PlacementTarget = button;
            button.ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;

            button.ContextMenu.IsOpen = true;

            _manualMenuOpen = true;
        }

        private void ContextMenu_Closed(object sender, RoutedEventArgs e)
        {
            // The flag is cleared before the sender check, so the button can open its menu again
            // even when the sender is not a ContextMenu.
            _manualMenuOpen = false;

            var menu = sender as ContextMenu;
            if (menu == null)
            {
                return;
            }

            menu.RemoveHandler(ContextMenu.ClosedEvent, new RoutedEventHandler(ContextMenu_Closed));
        }
    }
}
