namespace Cognex.Explorer.Internal
{
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using System.Windows.Interactivity;

	/// <summary>
	/// This behavior can be attached to a <see cref="Button" /> and will cause the button to behave like a drop down
	/// button.  Setting the ContextMenu of the button causes the context menu to drop down when the button is clicked.
	/// </summary>
	/// <remarks>
	/// This behavior makes the assuption that the button this behavior is attached to is withing the bounds of the main
	/// window.
	/// </remarks>
	public class DropDownButtonBehavior : Behavior<Button>
	{
		// Flag that indicates if the context menu was opened by the button and has not been closed yet.
		private bool openedMenu;

		/// <summary>
		/// Called after the behavior has been attached to the <see cref="Behavior{T}.AssociatedObject" />.  Derived classes
		/// can override this method to perform post-attach actions.
		/// </summary>
		protected override void OnAttached()
		{
			base.OnAttached();
			
			// The handler is registered with handledEventsToo set to true, so it still runs when
			// another handler has already marked the click as handled.
			this.AssociatedObject.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(this.ButtonClicked), true);
		}

		private void ButtonClicked(object sender, RoutedEventArgs e)
		{
			if (!(sender is Button button))
			{
				return;
			}

			if (button.ContextMenu == null)
			{
				return;
			}

			// If the context menu is still open, then we just return and let the context menu close out.
			if (this.openedMenu)
			{
				return;
			}

			// The Closed handler is added on every open and removed again on close, so only one
			// copy is attached at any time.
			button.ContextMenu.AddHandler(ContextMenu.ClosedEvent, new RoutedEventHandler(this.ContextMenuClosed), true);

			// The menu is anchored to the button's bottom edge. Without these two lines it would
			// open at the mouse position like a normal context menu.
			button.ContextMenu.PlacementTarget = button;
			button.ContextMenu.Placement = PlacementMode.Bottom;

			button.ContextMenu.IsOpen = true;

			// The flag is set only after the menu opens. A click that arrives while it is true
			// leaves the menu alone.
			this.openedMenu = true;
		}

		/// <summary>
		/// Called when the behavior is being detached from its <see cref="Behavior{T}.AssociatedObject" />.  Derived classes 
		/// can override this method to perform clean up logic.
		/// </summary>
		protected override void OnDetaching()
		{
			base.OnDetaching();

			this.AssociatedObject.RemoveHandler(ButtonBase.ClickEvent, new RoutedEventHandler(this.ButtonClicked));
		}

		// This is called when the context menu is closed.  It clears the flag so that the next click on the drop down
		// opens the context menu again.
		private void ContextMenuClosed(object sender, RoutedEventArgs e)
		{
			// The flag is cleared before the sender check, so later clicks can open the menu again
			// even if the sender is not a ContextMenu.
			this.openedMenu = false;

			if (!(sender is ContextMenu))
			{
				return;
			}

			(sender as ContextMenu).RemoveHandler(ContextMenu.ClosedEvent, new RoutedEventHandler(this.ContextMenuClosed));
		}
	}
}
