// ReSharper disable once CheckNamespace
namespace InteractionBehaviors
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    /// <summary>
    /// Tracks enabled, focus, hover, press and armed state for one Control and turns it into visual
    /// state names. The Try and Handle methods only update flags and return IsEnabled; they never
    /// refresh visuals themselves, so a caller is expected to follow a true result with the
    /// matching Show method, which calls NotifyVisualState.
    /// </summary>
    internal sealed class InteractionStateController
    {
        /// <summary>
        /// Null when the control is not a VisualStateControl; NotifyVisualState then does nothing
        /// and the flags change without any visual effect.
        /// </summary>
        private VisualStateControl visualStateControl;
        private Control control;
        private bool armed;
        private bool hovered;
        private bool focused;
        private bool pressed;

        /// <summary>
        /// Consecutive presses close together in time and position; HandleMouseDown increments it
        /// or resets it to 1.
        /// </summary>
        private int clickCount;

        /// <summary>
        /// Starts as DateTime.MinValue, so the first press is far more than 500 ms after it and
        /// always starts a new count of 1.
        /// </summary>
        private DateTime lastClickTime;
        /// <summary>
        /// Starts at (0,0); a first press near the origin still resets, because the time test fails
        /// first.
        /// </summary>
        private Point lastClickPosition;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public InteractionStateController(Control control)
        {
            // The control must be non-null, because it is dereferenced immediately to subscribe to
            // its events.
            SetControl(control);
            visualStateControl = control as VisualStateControl;
            control.Loaded += new RoutedEventHandler(OnLoaded);
            control.IsEnabledChanged += new DependencyPropertyChangedEventHandler(OnIsEnabledChanged);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public Control GetControl()
        {
            return control;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        private void SetControl(Control value)
        {
            control = value;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public bool GetArmed()
        {
            return armed;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        private void SetArmed(bool value)
        {
            armed = value;
        }
       
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public bool GetHovered()
        {
            return hovered;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        private void SetHovered(bool value)
        {
            hovered = value;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public bool GetFocused()
        {
            return focused;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        private void SetFocused(bool value)
        {
            focused = value;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public bool GetPressed()
        {
            return pressed;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        private void SetPressed(bool value)
        {
            pressed = value;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public int GetClickCount()
        {
            return clickCount;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        private void SetClickCount(int value)
        {
            clickCount = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ApplyVisualState(bool useTransitions)
        {
            // The first state group is chosen by precedence: disabled, then focused, then pressed,
            // then hovered, then the plain case; every array in this group ends with the same
            // entry, table index 102.
            if (!GetControl().IsEnabled)
            {
                VisualStateManagerHelper.GoToStates(GetControl(), useTransitions, new[] { StringTable.Psn1OvD2Xx(82), StringTable.Psn1OvD2Xx(102) });
            }
            else
            {
                // Focus is checked before pressed and hovered, so a focused control being pressed
                // still shows the focused set, not the pressed one.
                if (GetFocused())
                {
                    VisualStateManagerHelper.GoToStates(GetControl(), useTransitions, new[] { StringTable.Psn1OvD2Xx(118), StringTable.Psn1OvD2Xx(102) });
                }
                else if (GetPressed())
                {
                    VisualStateManagerHelper.GoToStates(GetControl(), useTransitions, new[] { StringTable.Psn1OvD2Xx(138), StringTable.Psn1OvD2Xx(156), StringTable.Psn1OvD2Xx(102) });
                }
                else if (GetHovered())
                {
                    VisualStateManagerHelper.GoToStates(GetControl(), useTransitions, new[] { StringTable.Psn1OvD2Xx(156), StringTable.Psn1OvD2Xx(102) });
                }
                else
                {
                    VisualStateManagerHelper.GoToStates(GetControl(), useTransitions, new[] { StringTable.Psn1OvD2Xx(102) });
                }
            }
            // Armed is applied as a second, independent group after the first, and regardless of
            // IsEnabled, although disabling clears the armed flag.
            if (GetArmed())
            {
                VisualStateManagerHelper.GoToStates(GetControl(), useTransitions, new[] { StringTable.Psn1OvD2Xx(178), StringTable.Psn1OvD2Xx(196) });
            }
            else
            {
                VisualStateManagerHelper.GoToStates(GetControl(), useTransitions, new[] { StringTable.Psn1OvD2Xx(196) });
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateFocus(bool isFocused)
        {
            // Losing focus clears pressed, hovered and armed so no stale press or hover survives;
            // gaining focus leaves them as they were.
            SetFocused(isFocused);
            if (!isFocused)
            {
                SetPressed(false);
                SetHovered(false);
                SetArmed(false);
            }
            NotifyVisualState(true);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearVisualState()
        {
            // Refreshes without transitions, so the change appears immediately.
            NotifyVisualState(false);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool TryArm(RoutedEventArgs args)
        {
            // Same pattern as the other Try methods: throws on null args, changes the flag only
            // when enabled, and reports enabled so the caller knows whether to follow with a Show
            // method.
            if ((object)args == null)
            {
                throw new ArgumentNullException(StringTable.Psn1OvD2Xx(218));
            }
            bool isEnabled = GetControl().IsEnabled;
            if (isEnabled == true)
            {
                SetArmed(true);
            }
            return isEnabled;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowActiveVisual()
        {
            NotifyVisualState(true);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool TryDisarm(RoutedEventArgs args)
        {
            if ((object)args == null)
            {
                throw new ArgumentNullException(StringTable.Psn1OvD2Xx(218));
            }
            bool isEnabled = GetControl().IsEnabled;
            if (isEnabled == true)
            {
                SetArmed(false);
            }
            return isEnabled;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ResetPressAndShow()
        {
            SetPressed(false);
            NotifyVisualState(true);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool TryHoverEnter(MouseEventArgs args)
        {
            if ((object)args == null)
            {
                throw new ArgumentNullException(StringTable.Psn1OvD2Xx(218));
            }
            bool isEnabled = GetControl().IsEnabled;
            if (isEnabled == true)
            {
                SetHovered(true);
            }
            return isEnabled;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowHover()
        {
            NotifyVisualState(true);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool TryHoverLeave(MouseEventArgs args)
        {
            if ((object)args == null)
            {
                throw new ArgumentNullException(StringTable.Psn1OvD2Xx(218));
            }
            bool isEnabled = GetControl().IsEnabled;
            if (isEnabled == true)
            {
                SetHovered(false);
            }
            return isEnabled;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowPressed()
        {
            NotifyVisualState(true);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool HandleMouseDown(MouseButtonEventArgs args)
        {
            if (args == null)
            {
                throw new ArgumentNullException(StringTable.Psn1OvD2Xx(218));
            }
            bool isEnabled = GetControl().IsEnabled;
            if (isEnabled)
            {
                // UTC time keeps the 500 ms comparison unaffected by local clock adjustments.
                DateTime now = DateTime.UtcNow;
                // Position is taken relative to the control, so the distance test compares control
                // coordinates.
                Point position = args.GetPosition(GetControl());

                TimeSpan timeSpan = now - GetLastClickTime();
                double elapsedMilliseconds = timeSpan.TotalMilliseconds;

                Point lastPosition = GetLastClickPosition();

                double dx = position.X - lastPosition.X;
                double dy = position.Y - lastPosition.Y;
                double distanceSquared = (dx * dx) + (dy * dy);

                // Counts as a repeat only within 500 ms and within a radius of 3 (distance squared
                // under 9). Example: a second press 200 ms later offset by (2,2) gives 8 and the
                // count becomes 2; an offset of (3,0) gives 9, so the count resets to 1.
                if (elapsedMilliseconds < 500 && distanceSquared < 9)
                {
                    int count = GetClickCount();
                    SetClickCount(count + 1);
                }
                else
                {
                    SetClickCount(1);
                }
                // Time and position are recorded only on enabled presses, so presses while
                // disabled never become the reference for the next repeat.
                SetLastClickTime(now);
                SetLastClickPosition(position);

                // Pressed is set without refreshing visuals; ShowPressed or another Show call must
                // follow.
                SetPressed(true);
                return isEnabled;
            }
            // A press while disabled resets the count but keeps the last time and position and
            // leaves pressed untouched.
            SetClickCount(1);
            return isEnabled;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowFocused()
        {
            NotifyVisualState(true);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool HandleMouseUp(MouseButtonEventArgs args)
        {
            if ((object)args == null)
            {
                throw new ArgumentNullException(StringTable.Psn1OvD2Xx(218));
            }
            bool isEnabled = GetControl().IsEnabled;
            if (isEnabled == true)
            {
                // Release clears pressed only when enabled; if the control was disabled meanwhile,
                // OnIsEnabledChanged has already cleared it.
                SetPressed(false);
            }
            return isEnabled;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowDisabled()
        {
            NotifyVisualState(true);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CanHandleKeyDown(KeyEventArgs args)
        {
            if ((object)args == null)
            {
                throw new ArgumentNullException(StringTable.Psn1OvD2Xx(218));
            }
            // Only validates args and reports IsEnabled; no state changes.
            return GetControl().IsEnabled;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsEnabledForKey(KeyEventArgs args)
        {
            if ((object)args == null)
            {
                throw new ArgumentNullException(StringTable.Psn1OvD2Xx(218));
            }
            // Same check as CanHandleKeyDown: validates args and returns IsEnabled without
            // touching any flag.
            return GetControl().IsEnabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        private DateTime GetLastClickTime()
        {
            return lastClickTime;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        private void SetLastClickTime(DateTime value)
        {
            lastClickTime = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        private Point GetLastClickPosition()
        {
            return lastClickPosition;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        private void SetLastClickPosition(Point value)
        {
            lastClickPosition = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NotifyVisualState(bool useTransitions)
        {
            // Forwards to the control's own UpdateVisualState; this class never calls
            // ApplyVisualState itself.
            if (visualStateControl != null)
            {
                visualStateControl.UpdateVisualState(useTransitions);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // The first refresh after loading uses no transitions, so the initial look appears
            // without animation.
            NotifyVisualState(false);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnIsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Disabling clears pressed, hovered and armed, like losing focus; re-enabling leaves
            // them false until new input sets them.
            if (!(bool)e.NewValue)
            {
                SetPressed(false);
                SetHovered(false);
                SetArmed(false);
            }
            NotifyVisualState(true);
        }
    }
}
