/*
 * Holds the shared state of a menu action: a name, a normal and a disabled icon, and enabled,
 * checked and visible flags, each setter raising its own change event only when the value actually
 * differs. Subscribers attach through custom event accessors that replace the handler lists with a
 * compare-and-swap loop, so concurrent add or remove calls do not lose each other's handlers.
 * CurrentIcon is derived from IsEnabled and has no event of its own, so a consumer showing it
 * should refresh on EnabledChanged as well as on the two icon events. Execute is the public entry
 * point and forwards to the subclass's ExecuteAction.
 */
using System;
using System.Windows.Media;

namespace Cognex.Designer.IDE.MainMenu
{
	/// <summary>
	/// Abstract base action, responsible for the user functions
	/// </summary>
	public abstract class UserActionBase
	{
		/// <summary>
		/// Both icons stay null unless set; the constructor assigns neither.
		/// </summary>
		ImageSource icon;
		ImageSource disabledIcon;

		/// <summary>
		/// All three flags start false, so a new action is disabled, unchecked and hidden until a
		/// caller or subclass sets them.
		/// </summary>
		bool isEnabled;
		bool isChecked;
		bool isVisible;

		/// <summary>
		/// Backing delegates for the public events; the setters read them directly and the
		/// accessors below replace them as a whole.
		/// </summary>
		event EventHandler iconChanged;
		event EventHandler disabledIconChanged;
		event EventHandler enabledChanged;
		event EventHandler checkedChanged;
		event EventHandler visibilityChanged;

		string actionName;

		/// <summary>
		/// Subclasses supply the behavior here; callers go through Execute rather than this method.
		/// </summary>
		protected abstract void ExecuteAction();
		public UserActionBase()
		{
		}

		/// <summary>
		/// Icon changed event.
		/// </summary>
		public event EventHandler IconChanged
		{
			add
			{
				EventHandler initialValue, currentValue;
				// Reads the current list, builds a new combined delegate, and retries if another
				// thread replaced the field in between. For example, when two threads add at once,
				// one swap succeeds and the other sees a changed field and recombines from the new
				// list.
				do
				{
					initialValue = iconChanged;
					currentValue = (EventHandler)Delegate.Combine(initialValue, value);
				}
				while (System.Threading.Interlocked.CompareExchange(ref iconChanged, currentValue, initialValue) != initialValue);

			}
			remove
			{
				EventHandler initialValue, currentValue;
				do
				{
					initialValue = iconChanged;
					// Delegate.Remove returns null once the last handler is gone, which the
					// setters' null-conditional invoke handles.
					currentValue = (EventHandler)Delegate.Remove(initialValue, value);
				}
				while (System.Threading.Interlocked.CompareExchange(ref iconChanged, currentValue, initialValue) != initialValue);

			}
		}

		/// <summary>
		/// Disabled icon changed event.
		/// </summary>
		public event EventHandler DisabledIconChanged
		{
			add
			{
				EventHandler initialValue, currentValue;
				do
				{
					initialValue = disabledIconChanged;
					currentValue = (EventHandler)Delegate.Combine(initialValue, value);
				}
				while (System.Threading.Interlocked.CompareExchange(ref disabledIconChanged, currentValue, initialValue) != initialValue);

			}
			remove
			{
				EventHandler initialValue, currentValue;
				do
				{
					initialValue = disabledIconChanged;
					currentValue = (EventHandler)Delegate.Remove(initialValue, value);
				}
				while (System.Threading.Interlocked.CompareExchange(ref disabledIconChanged, currentValue, initialValue) != initialValue);

			}
		}

		/// <summary>
		/// Enabled changed event.
		/// </summary>
		public event EventHandler EnabledChanged
		{
			add
			{
				EventHandler initialValue, currentValue;
				do
				{
					initialValue = enabledChanged;
					currentValue = (EventHandler)Delegate.Combine(initialValue, value);
				}
				while (System.Threading.Interlocked.CompareExchange(ref enabledChanged, currentValue, initialValue) != initialValue);

			}
			remove
			{
				EventHandler initialValue, currentValue;
				do
				{
					initialValue = enabledChanged;
					currentValue = (EventHandler)Delegate.Remove(initialValue, value);
				}
				while (System.Threading.Interlocked.CompareExchange(ref enabledChanged, currentValue, initialValue) != initialValue);

			}
		}

		/// <summary>
		/// Checked changed event.
		/// </summary>
		public event EventHandler CheckedChanged
		{
			add
			{
				EventHandler initialValue, currentValue;
				do
				{
					initialValue = checkedChanged;
					currentValue = (EventHandler)Delegate.Combine(initialValue, value);
				}
				while (System.Threading.Interlocked.CompareExchange(ref checkedChanged, currentValue, initialValue) != initialValue);

			}
			remove
			{
				EventHandler initialValue, currentValue;
				do
				{
					initialValue = checkedChanged;
					currentValue = (EventHandler)Delegate.Remove(initialValue, value);
				}
				while (System.Threading.Interlocked.CompareExchange(ref checkedChanged, currentValue, initialValue) != initialValue);

			}
		}

		/// <summary>
		/// Visible changed event.
		/// </summary>
		public event EventHandler VisibilityChanged
		{
			add
			{
				EventHandler initialValue, currentValue;
				do
				{
					initialValue = visibilityChanged;
					currentValue = (EventHandler)Delegate.Combine(initialValue, value);
				}
				while (System.Threading.Interlocked.CompareExchange(ref visibilityChanged, currentValue, initialValue) != initialValue);
			}
			remove
			{
				EventHandler initialValue, currentValue;
				do
				{
					initialValue = visibilityChanged;
					currentValue = (EventHandler)Delegate.Remove(initialValue, value);
				}
				while (System.Threading.Interlocked.CompareExchange(ref visibilityChanged, currentValue, initialValue) != initialValue);

			}
		}

		/// <summary>
		/// Gets or sets name of action.
		/// </summary>
		public string ActionName
		{
			get { return actionName; }
			set { actionName = value; }
		}

		/// <summary>
		/// Gets combination of actual icon and enabled state.
		/// </summary>
		public ImageSource CurrentIcon
		{
			get
			{
				// Returns DisabledIcon whenever the action is disabled, even if DisabledIcon is
				// null; a new action with only Icon set therefore yields null here until IsEnabled
				// becomes true.
				return !IsEnabled ? DisabledIcon : Icon;
			}
		}

		/// <summary>
		/// Gets or sets the normal icon.
		/// </summary>
		public ImageSource Icon
		{
			get
			{
				return icon;
			}
			set
			{
				// Setting the same instance again raises no event.
				if (icon != value)
				{
					icon = value;
					// The event fires after the field is stored, so handlers reading Icon or
					// CurrentIcon see the new value.
					iconChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Gets or sets the disabled icon.
		/// </summary>
		public ImageSource DisabledIcon
		{
			get
			{
				return disabledIcon;
			}
			set
			{
				if (disabledIcon != value)
				{
					disabledIcon = value;
					disabledIconChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Gets and sets the current enabled state.
		/// </summary>
		public bool IsEnabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled != value)
				{
					isEnabled = value;
					// Because CurrentIcon depends on this flag, this event is also the signal that
					// the displayed icon may have changed.
					enabledChanged?.Invoke(this, new EventArgs());
				}
			}
		}

		/// <summary>
		/// Gets and sets the current visible state.
		/// </summary>
		public bool IsVisible
		{
			get { return isVisible; }
			set
			{
				// Only a real change raises VisibilityChanged, so callers can set the flag
				// repeatedly, for example on each mode change, without duplicate notifications.
				if (isVisible != value)
				{
					isVisible = value;
					visibilityChanged?.Invoke(this, new EventArgs());
				}
			}
		}

		/// <summary>
		/// Gets and sets the current checked state.
		/// </summary>
		public bool IsChecked
		{
			get { return isChecked; }
			set
			{
				if (isChecked != value)
				{
					isChecked = value;
					checkedChanged?.Invoke(this, new EventArgs());
				}
			}
		}

		/// <summary>
		/// Runs the subclass's action synchronously without checking IsEnabled or IsVisible; any
		/// gating is left to the caller.
		/// </summary>
		public void Execute()
		{
			ExecuteAction();
		}
	}
}
