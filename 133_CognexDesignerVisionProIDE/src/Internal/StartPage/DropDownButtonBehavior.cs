using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Microsoft.Xaml.Behaviors;

namespace Cognex.Designer.VisionPro.IDE.Internal.StartPage
{
    /// <summary>
    /// Effectively combines a button with a ContextMenu attached.
    /// The ContextMenu is directly linked to the button.
    /// </summary>
    public class DropDownButtonBehavior : Behavior<Button>
    {
        #region Fields

        private bool _contextMenuIsOpen;

        #endregion //Fields

        #region Protected Methods

        protected override void OnAttached()
        {
            base.OnAttached();
            // Passing true for handledEventsToo means the menu still opens when a command or other
            // handler has already marked the click handled.
            AssociatedObject.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(OnClick), true);
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.RemoveHandler(ButtonBase.ClickEvent, new RoutedEventHandler(OnClick));
        }

        #endregion //Protected Methods

        #region Private Methods

        private void OnClick(object sender, RoutedEventArgs e)
        {
            Button button = sender as Button;
            if (button != null)
            {
                // if there is a context menu
                if (button.ContextMenu != null)
                {
                    // Clicking again while the menu is open does nothing. The flag is cleared only
                    // when the menu raises Closed.
                    if (!_contextMenuIsOpen)
                    {
                        // add handler so we know when the menu closed
                        button.ContextMenu.AddHandler(ContextMenu.ClosedEvent, new RoutedEventHandler(OnContextMenuClosed), true);

                        // set its placement target to the control to which it is attached (i.e. the button)
                        button.ContextMenu.PlacementTarget = button;

                        // set its placement direction
                        button.ContextMenu.Placement = PlacementMode.Bottom;

                        // open the menu
                        button.ContextMenu.IsOpen = true;
                        _contextMenuIsOpen = true;
                    }
                }
            }
        }

        #region Context Menu

        private void OnContextMenuClosed(object sender, RoutedEventArgs e)
        {
            // Clearing the flag here lets the next click open the menu again.
            _contextMenuIsOpen = false;

            ContextMenu menu = sender as ContextMenu;
            if (menu != null)
            {
                // The handler is added on every open, so removing it here keeps exactly one
                // attached per open. A new delegate matches the added one because both use the
                // same target and method.
                menu.RemoveHandler(ContextMenu.ClosedEvent, new RoutedEventHandler(OnContextMenuClosed));
            }
        }

        #endregion //Context Menu

        #endregion //Private Methods
    }
}
