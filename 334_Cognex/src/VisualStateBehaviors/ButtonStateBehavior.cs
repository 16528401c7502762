/*
 * Tracks a WPF control's pointer, mouse and enabled flags and turns them into visual-state
 * changes. The Handle methods check that the host is enabled and change flags only then. The Show,
 * Activate and event-handler paths refresh the look by calling UpdateVisualState on the host when
 * it is a VisualStateControl. ApplyStateTransitions maps the current flags to named states through
 * VisualStateService.
 */
using ButtonStateTargets;
using molc8R5xfG3mKOgdE7;
using VisualStateServices;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace VisualStateBehaviors
{
	internal sealed class ButtonStateBehavior
	{
		private VisualStateControl visualStateControl;

		public ButtonStateBehavior(Control control)
		{
			HostControl = control;
			// Null when the control is not a VisualStateControl; UpdateState then does nothing,
			// though the flags are still tracked.
			visualStateControl = control as VisualStateControl;
			control.Loaded += OnLoaded;
			// Disabling the control clears the interaction flags in OnIsEnabledChanged, so
			// re-enabling starts from a neutral look.
			AddIsEnabledChangedHandler(control, new DependencyPropertyChangedEventHandler(OnIsEnabledChanged));
		}

		public Control HostControl { get; private set; }

		public bool IsCaptured { get; private set; }

		public bool IsHovered { get; private set; }

		public bool IsPointerInside { get; private set; }

		public bool IsFocused { get; private set; }

		public int ClickCount { get; private set; }

		/// <summary>
		/// Starts as DateTime.MinValue, so the first press has a huge elapsed time and its
		/// ClickCount is 1.
		/// </summary>
		private DateTime LastClickTime { get; set; }

		private Point LastClickPosition { get; set; }

		public void ApplyStateTransitions(bool useTransitions)
		{
			// Priority order is disabled, then IsPointerInside, IsFocused and IsHovered, and only
			// the first match applies; for example, with the pointer inside and hovered both true
			// the second branch runs. Every branch also passes the entry at index 102.
			if (!IsElementEnabled(HostControl))
			{
				VisualStateService.GoToStates(HostControl, useTransitions, new string[2]
				{
					(string)GetResourceString(82),
					(string)GetResourceString(102)
				});
			}
			else if (IsPointerInside)
			{
				VisualStateService.GoToStates(HostControl, useTransitions, new string[2]
				{
					ResourceLookup.Q2ti6YM3lr(118),
					(string)GetResourceString(102)
				});
			}
			else if (IsFocused)
			{
				VisualStateService.GoToStates(HostControl, useTransitions, new string[3]
				{
					(string)GetResourceString(138),
					ResourceLookup.Q2ti6YM3lr(156),
					(string)GetResourceString(102)
				});
			}
			else if (IsHovered)
			{
				VisualStateService.GoToStates(HostControl, useTransitions, new string[2]
				{
					(string)GetResourceString(156),
					(string)GetResourceString(102)
				});
			}
			else
			{
				VisualStateService.GoToStates(HostControl, useTransitions, new string[1]
				{
					(string)GetResourceString(102)
				});
			}
			// This second group depends only on IsCaptured and is applied after the first group
			// whichever branch ran.
			if (IsCaptured)
			{
				VisualStateService.GoToStates(HostControl, useTransitions, new string[2]
				{
					(string)GetResourceString(178),
					(string)GetResourceString(196)
				});
			}
			else
			{
				VisualStateService.GoToStates(HostControl, useTransitions, new string[1]
				{
					ResourceLookup.Q2ti6YM3lr(196)
				});
			}
		}

		public void ApplyHoverState(bool isPointerInside)
		{
			IsPointerInside = isPointerInside;
			// Leaving clears the other three flags so no focused, hovered or captured look
			// remains.
			if (!isPointerInside)
			{
				IsFocused = false;
				IsHovered = false;
				IsCaptured = false;
			}
			UpdateState(true);
		}

		public void ClearVisualState()
		{
			UpdateState(false);
		}

		public bool HandleEnterEvent(RoutedEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException(ResourceLookup.Q2ti6YM3lr(218));
			}
			// When the host is disabled, IsCaptured is left unchanged and false is returned so the
			// caller can skip further handling.
			bool flag = IsElementEnabled(HostControl);
			if (flag)
			{
				IsCaptured = true;
			}
			return flag;
		}

		public void ActivateVisualState()
		{
			UpdateState(true);
		}

		public bool HandleLeaveEvent(RoutedEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException(ResourceLookup.Q2ti6YM3lr(218));
			}
			bool flag = IsElementEnabled(HostControl);
			if (flag)
			{
				IsCaptured = false;
			}
			return flag;
		}

		public void ResetFocusAndActivate()
		{
			IsFocused = false;
			UpdateState(true);
		}

		public bool HandleMouseEnter(MouseEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException((string)GetResourceString(218));
			}
			bool flag = IsElementEnabled(HostControl);
			if (flag)
			{
				IsHovered = true;
			}
			return flag;
		}

		public void ShowPressedState()
		{
			UpdateState(true);
		}

		public bool HandleMouseLeave(MouseEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException(ResourceLookup.Q2ti6YM3lr(218));
			}
			bool flag = IsElementEnabled(HostControl);
			if (flag)
			{
				IsHovered = false;
			}
			return flag;
		}

		public void ShowEnabledState()
		{
			UpdateState(true);
		}

		public bool HandleMouseDown(MouseButtonEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException(ResourceLookup.Q2ti6YM3lr(218));
			}
			// Reads IsEnabled directly, which gives the same value as IsElementEnabled.
			bool isEnabled = HostControl.IsEnabled;
			if (isEnabled)
			{
				DateTime utcNow = GetUtcNow();
				Point position = GetRelativePosition(e, HostControl);
				double elapsedMilliseconds = GetElapsed(utcNow, LastClickTime).TotalMilliseconds;
				Point lastPosition = LastClickPosition;
				double deltaX = position.X - lastPosition.X;
				double deltaY = position.Y - lastPosition.Y;
				double distanceSquared = deltaX * deltaX + deltaY * deltaY;
				// A press counts as a repeat only within 500 ms and less than 3 units away
				// (squared distance below 9). For example, with the last press at (10,10) 200 ms
				// ago, a press at (11,12) gives 1+4=5, so ClickCount goes from 1 to 2. A press at
				// (13,10) gives exactly 9 and resets the count to 1.
				if (elapsedMilliseconds < 500.0 && distanceSquared < 9.0)
				{
					int clickCount = ClickCount;
					ClickCount = clickCount + 1;
				}
				else
				{
					ClickCount = 1;
				}
				// Stored after the comparison so the next press is measured from this one.
				LastClickTime = utcNow;
				LastClickPosition = position;
				IsFocused = true;
				return isEnabled;
			}
			// A press on a disabled control resets the count but records neither time nor
			// position.
			ClickCount = 1;
			return isEnabled;
		}

		public void ShowMouseOverState()
		{
			UpdateState(true);
		}

		public bool HandleMouseUp(MouseButtonEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException((string)GetResourceString(218));
			}
			bool flag = IsElementEnabled(HostControl);
			if (flag)
			{
				// Mouse up ends the IsFocused state that HandleMouseDown set.
				IsFocused = false;
			}
			return flag;
		}

		public void ShowFocusedState()
		{
			UpdateState(true);
		}

		/// <summary>
		/// The key methods only report whether the host is enabled and change no flags.
		/// </summary>
		public bool CanHandleKey(KeyEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException((string)GetResourceString(218));
			}
			return HostControl.IsEnabled;
		}

		public bool IsKeyEnabled(KeyEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException((string)GetResourceString(218));
			}
			return IsElementEnabled(HostControl);
		}

		private void UpdateState(bool useTransitions)
		{
			if (visualStateControl != null)
			{
				ApplyVisualState(visualStateControl, useTransitions);
			}
		}

		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			// The initial state is applied without transitions, so nothing animates on first
			// display.
			UpdateState(false);
		}

		private void OnIsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (!(bool)e.NewValue)
			{
				IsFocused = false;
				IsHovered = false;
				IsCaptured = false;
			}
			UpdateState(true);
		}

		/// <summary>
		/// These helpers take object and cast it, so a wrong argument type throws
		/// InvalidCastException.
		/// </summary>
		internal static void AddIsEnabledChangedHandler(object element, object handler)
		{
			((UIElement)element).IsEnabledChanged += (DependencyPropertyChangedEventHandler)handler;
		}

		internal static bool IsElementEnabled(object element)
		{
			return ((UIElement)element).IsEnabled;
		}

		internal static object GetResourceString(int index)
		{
			return ResourceLookup.Q2ti6YM3lr(index);
		}

		internal static DateTime GetUtcNow()
		{
			return DateTime.UtcNow;
		}

		internal static Point GetRelativePosition(object e, object relativeTo)
		{
			return ((MouseEventArgs)e).GetPosition((IInputElement)relativeTo);
		}

		internal static TimeSpan GetElapsed(DateTime end, DateTime start)
		{
			return end - start;
		}

		internal static void ApplyVisualState(object control, bool useTransitions)
		{
			((VisualStateControl)control).UpdateVisualState(useTransitions);
		}
	}
}
