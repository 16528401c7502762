/*
 * A templated control that runs its Command when it is clicked with the left mouse button or when
 * Return or Space is pressed while it has keyboard focus. Its default style is looked up by its
 * own type. The mouse and key handlers are attached only while Command is non-null, and
 * OnCommandChanged keeps them attached at most once. Both input paths end in OnBeginEdit, which
 * runs the command only if CanExecute allows it for the same CommandParameter.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Cognex.Designer.IDE.Controls.Internal
{
	internal sealed class PropertyBindControl : System.Windows.Controls.Control
	{
		public static readonly DependencyProperty PropertyInfoProperty;

		public static readonly DependencyProperty CommandProperty;

		static PropertyBindControl()
		{
			PropertyInfoProperty = DependencyProperty.Register("PropertyInfo", typeof(PropertyItemViewModel), typeof(PropertyBindControl), new PropertyMetadata(null));
			CommandProperty = DependencyProperty.Register("Command", typeof(ICommand), typeof(PropertyBindControl), new PropertyMetadata(null, OnCommandChanged));
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(PropertyBindControl), new FrameworkPropertyMetadata(typeof(PropertyBindControl)));
		}

		public PropertyItemViewModel PropertyInfo
		{
			get
			{
				return (PropertyItemViewModel)GetValue(PropertyInfoProperty);
			}
			set
			{
				SetValue(PropertyInfoProperty, value);
			}
		}

		public ICommand Command
		{
			get
			{
				return (ICommand)GetValue(CommandProperty);
			}
			set
			{
				SetValue(CommandProperty, value);
			}
		}

		/// <summary>
		/// This is a plain CLR property, so it cannot be the target of a binding, and it holds null
		/// until code sets it.
		/// </summary>
		public object CommandParameter { get; set; }

		private static void OnCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			PropertyBindControl propertyBindControl = d as PropertyBindControl;
			if (propertyBindControl != null)
			{
				// Replacing one command with another first removes the handlers and then adds them
				// again, so they are never attached twice. Setting Command to null leaves them
				// removed.
				if (e.OldValue != e.NewValue)
				{
					object oldValue = e.OldValue;
					if (null != oldValue)
					{
						propertyBindControl.MouseLeftButtonDown -= propertyBindControl.HandleMouseLeftButtonDown;
						propertyBindControl.KeyDown -= propertyBindControl.HandleKeyDown;
					}
					if (e.NewValue != null)
					{
						propertyBindControl.MouseLeftButtonDown += propertyBindControl.HandleMouseLeftButtonDown;
						propertyBindControl.KeyDown += propertyBindControl.HandleKeyDown;
					}
				}
			}
		}

		private void HandleKeyDown(object sender, KeyEventArgs e)
		{
			// Other keys are ignored. The event is not marked handled, so it still reaches other
			// listeners.
			if (e.Key == Key.Return || e.Key == Key.Space)
			{
				OnBeginEdit();
			}
		}

		private void HandleMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			OnBeginEdit();
		}

		private void OnBeginEdit()
		{
			// Command is non-null here because the handlers that call this method exist only while
			// it is set.
			if (Command.CanExecute(CommandParameter))
			{
				Command.Execute(CommandParameter);
			}
		}
	}
}
