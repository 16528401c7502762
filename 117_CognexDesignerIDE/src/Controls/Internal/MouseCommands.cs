/*
 * Runs a command when the left mouse button is released over a UIElement, attached through the
 * "Click" property. Setting a non-null command subscribes one MouseLeftButtonUp handler and
 * records the command in a static dictionary keyed by element. A later non-null value replaces
 * that entry, and null unsubscribes and removes it. On button release the handler looks up the
 * sender's command and executes it with a null parameter only when CanExecute(null) returns true.
 */
namespace Cognex.Designer.IDE.Controls.Internal
{
	using System.Windows;
	using System.Windows.Input;
	using Cognex.Designer.UI.Utils;
	using System.Collections.Generic;

	internal abstract class MouseCommands
	{
		public static readonly DependencyProperty ClickProperty = DependencyProperty.RegisterAttached("Click", typeof(ICommand), typeof(MouseCommands), new FrameworkPropertyMetadata(null, OnClickChanged));

		public static void SetClick(UIElement element, ICommand value)
		{
			element.SetValue(ClickProperty, value);
		}

		public static ICommand GetClick(UIElement element)
		{
			return (ICommand)element.GetValue(ClickProperty);
		}

		private static void OnClickChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
		{
			UIElement element = o as UIElement;
			if (element == null)
			{
				return;
			}

			ICommand newValue = e.NewValue as ICommand;
			if (e.NewValue != e.OldValue)
			{
				if (element_Commands.ContainsKey(element))
				{
					if (newValue != null)
					{
						// Only the dictionary entry is replaced, so the element keeps exactly one
						// subscribed handler.
						element_Commands[element] = newValue;
					}
					else
					{
						element.MouseLeftButtonUp -= element_MouseLeftButtonUp;
						element_Commands.Remove(element);
					}
				}
				else if (newValue != null)
				{
					element.MouseLeftButtonUp += element_MouseLeftButtonUp;
					element_Commands.Add(element, newValue);
				}
			}
		}

		private static void element_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			DependencyObject element = sender as DependencyObject;
			if (element == null)
			{
				return;
			}

			ICommand cmd = element_Commands[element];
			if (cmd.CanExecute(null))
			{
				cmd.Execute(null);
				return;
			}
		}

		/// <summary>
		/// Holds each element until its Click value is set back to null.
		/// </summary>
		private static readonly Dictionary<DependencyObject, ICommand> element_Commands = new Dictionary<DependencyObject, ICommand>();
	}
}
