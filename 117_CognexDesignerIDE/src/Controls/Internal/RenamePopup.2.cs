/*
 * Shows a small text box popup for renaming an application component. CreateNew builds and opens
 * it with the component's short name selected, and the constructor hooks keyboard, focus and text
 * events through the Textbox setter. Each text change asks ObjectRegister.IsRenameValid and shows
 * the returned message as the tooltip, switching to the error brush when the name fails. Return
 * commits through the rename function when the name is valid, Escape closes, and losing focus
 * commits if valid and closes either way.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Themes.DarkStyle;
using Cognex.ServiceLocator;

namespace Cognex.Designer.IDE.Controls.Internal
{
	public class RenamePopup : Popup
	{
		/// <summary>
		/// With no register given, the one from Locator is used; it only feeds the validity check,
		/// while the default rename function looks up its own.
		/// </summary>
		public RenamePopup(IRegister register = null)
		{
			m_register = register ?? Locator.Current.GetInstance<IRegister>();
			m_grid = new Grid { Background = ColorConstants.TagNameBoxEditingBrush };
			Textbox = new TextBox();
			m_grid.Children.Add(Textbox);
			Child = m_grid;
			// The 2-pixel margin lets the grid's background show as a border around the box, so
			// the normal or error brush stays visible.
			Textbox.SetValue(FrameworkElement.MarginProperty, new Thickness(2));
			Textbox.Focus();
			AttachOpenedHandler();
		}

		public IApplicationComponent Component
		{
			get { return m_component; }
			set { m_component = value; }
		}

		public string Text
		{ 
			get { return Textbox.Text; }
			set
			{
				Textbox.Text = value;
				Textbox.SelectAll();
			}
		}		

		public static RenamePopup CreateNew(UIElement owner, IApplicationComponent component, Action<IApplicationComponent, string> renameFunction = null)
		{
			return CreateNew(owner, component, PlacementMode.RelativePoint, null, renameFunction);
		}

		public static RenamePopup CreateNew(UIElement owner, IApplicationComponent component, CustomPopupPlacementCallback callback, Action<IApplicationComponent, string> renameFunction = null)
		{
			return CreateNew(owner, component, PlacementMode.Custom, callback, renameFunction);
		}

		/// <summary>
		/// Both public overloads end here; the RelativePoint overload passes a null callback
		/// because only Custom placement uses one.
		/// </summary>
		private static RenamePopup CreateNew(UIElement owner, IApplicationComponent component, PlacementMode placementMode, CustomPopupPlacementCallback callback, Action<IApplicationComponent, string> renameFunction = null)
		{
			var popup = new RenamePopup();
			popup.Component = component;
			// Without a caller-supplied function, renaming goes to the located IRegister's
			// ChangeComponentName.
			popup.m_renameFunction = renameFunction ?? RenameFunction;
			// Set after the events are attached, so a non-empty name fires TextChanged and is
			// validated and tinted at once; SelectAll lets typing replace it.
			popup.Text = component.Handle.ShortName;
			popup.Width = 150;
			popup.Height = 30;
			popup.PlacementTarget = owner;
			popup.PopupAnimation = PopupAnimation.Scroll;
			popup.Placement = placementMode;
			popup.CustomPopupPlacementCallback = callback;
			// Opening raises Opened, whose handler moves focus into the text box.
			popup.IsOpen = true;
			return popup;
		}

		private TextBox m_textBox;
		private Action<IApplicationComponent, string> m_renameFunction;
		/// <summary>
		/// Swapping the text box moves all four handlers, including the popup's own
		/// LostKeyboardFocus, from the old box to the new one; assigning null only detaches.
		/// </summary>
		private TextBox Textbox
		{
			get { return m_textBox; }
			set
			{
				if (m_textBox == value)
					return;
				if(m_textBox != null)
					DetachEvents();
				m_textBox = value;
				if(m_textBox == null)
					return;
				AttachEvents();				
			}
		}

		private bool TryGetNewName(out string newName)
		{
			return ObjectRegister.IsRenameValid(m_register, Component.Handle, Textbox.Text, out newName);
		}

		private bool m_initialized;
		private readonly Grid m_grid;
		private IRegister m_register;
		private IApplicationComponent m_component;

		private static void RenameFunction(IApplicationComponent component, string newName)
		{
			Locator.Current.GetInstance<IRegister>().ChangeComponentName(component, newName);
		}

		private void HandleKeyDown(object sender, KeyEventArgs e)
		{
			// Space is swallowed so the text box never receives it, keeping spaces out of names
			// typed here.
			if (e.Key == Key.Space)
			{
				e.Handled = true;
			}
			else if (e.Key == Key.Escape)
			{
				IsOpen = false;
			}
			else if (e.Key == Key.Return)
			{
				string newName;
				// An invalid name leaves the popup open, with the tooltip already showing the
				// message.
				if (!TryGetNewName(out newName))
					return;
				m_renameFunction(Component, Textbox.Text);
				IsOpen = false;
			}
		}

		private void HandleLostFocus(object sender, RoutedEventArgs e)
		{
			// LostFocus and LostKeyboardFocus both route here; once the first event or Return has
			// closed the popup, later ones return early instead of renaming again.
			if (!IsOpen)
				return;
			string newName;
			if (TryGetNewName(out newName))
			{
				m_renameFunction(Component, Textbox.Text);
				IsOpen = false;
			}
			else
				IsOpen = false;
		}

		private void HandleOpened(object sender, EventArgs e)
		{
			Textbox.Focus();
		}

		private void HandleTextChanged(object sender, TextChangedEventArgs e)
		{
			string tooltip;
			if (TryGetNewName(out tooltip))
			{
				m_grid.ToolTip = tooltip;
				Textbox.ToolTip = tooltip;
				m_grid.Background = ColorConstants.TagNameBoxEditingBrush;
			}
			else
			{
				m_grid.Background = ColorConstants.TagNameBoxEditingWithErrorBrush;
				m_grid.ToolTip = tooltip;
				Textbox.ToolTip = tooltip;
			}
		}

		private void AttachOpenedHandler()
		{
			// The flag keeps Opened from being subscribed more than once.
			if (!m_initialized)
			{
				m_initialized = true;
				Opened += HandleOpened;
			}
		}

		private void AttachEvents()
		{
			Textbox.LostFocus += HandleLostFocus;
			Textbox.KeyDown += HandleKeyDown;
			Textbox.TextChanged += HandleTextChanged;
			LostKeyboardFocus += HandleLostFocus;
		}

		private void DetachEvents()
		{
			Textbox.LostFocus -= HandleLostFocus;
			Textbox.KeyDown -= HandleKeyDown;
			Textbox.TextChanged -= HandleTextChanged;
			LostKeyboardFocus -= HandleLostFocus;
		}
	}
}
