using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ControlBehaviors
{
    /// <summary>
    /// A generic button behavior that tracks the button states of a <see cref="Control"/>
    /// and applies them to its visual states.
    /// </summary>
    internal sealed class ClickStateBehavior
    {
        #region Fields
        /// <summary>
        /// Holds the same object as _control when the control is a VisualStateHost, otherwise null,
        /// in which case every refresh request does nothing.
        /// </summary>
        private VisualStateHost _visualStateHost;
        private Control _control;
        /// <summary>
        /// Set by TryPress and cleared by TryRelease; it also clears when the control is disabled
        /// or the pressed state is turned off.
        /// </summary>
        private bool _isHeld;
        private bool _isHovered;
        private bool _isSelected;
        private bool _isArmed;
        /// <summary>
        /// Counts rapid clicks at nearly the same spot; reset to 1 whenever a click falls outside
        /// the time or distance window.
        /// </summary>
        private int _clickCount;
        /// <summary>
        /// Starts as DateTime.MinValue, so the first click's time gap is huge and always counts as
        /// a first click.
        /// </summary>
        private DateTime _prevClickTime;
        private Point _prevClickPoint;
        #endregion

        #region CTR
        /// <summary>
        /// Initializes a new instance of <see cref="ClickStateBehavior"/> class.
        /// </summary>
        /// <param name="control">The control that repesents a button.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClickStateBehavior(Control control)
        {
            _control = control;
            // The cast yields null rather than throwing, so non-host controls are accepted and
            // simply get no visual refreshes.
            _visualStateHost = control as VisualStateHost;

            // The Loaded handler refreshes without transitions, so the control starts in its
            // correct state without animating into it.
            control.Loaded += OnControlLoaded;
            control.IsEnabledChanged += OnControlIsEnabledChanged;
        }
        #endregion

        #region Properties
        /// <summary>
        /// These getters are the only reads ApplyVisualState and TrackClick make of the state
        /// fields.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Control GetTarget() => _control;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetIsHeld() => _isHeld;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetIsHovered() => _isHovered;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetIsSelected() => _isSelected;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetIsArmed() => _isArmed;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetClickCount() => _clickCount;
        #endregion

        #region Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ApplyVisualState(bool useTransitions)
        {
            // Only the first matching branch runs, so disabled beats selected, selected beats
            // armed, and armed beats hovered; the held check below is independent and is applied
            // in its own call.
            if (!GetTarget().IsEnabled)
            {
                StateGroupManager.GoToStates(GetTarget(), useTransitions, new string[] { LookupString(48), LookupString(68) });
            }
            else if (GetIsSelected())
            {
                StateGroupManager.GoToStates(GetTarget(), useTransitions, new string[] { LookupString(84), LookupString(68) });
            }
            else if (GetIsArmed())
            {
                StateGroupManager.GoToStates(GetTarget(), useTransitions, new string[] { LookupString(104), LookupString(122), LookupString(68) });
            }
            else if (GetIsHovered())
            {
                StateGroupManager.GoToStates(GetTarget(), useTransitions, new string[] { LookupString(122), LookupString(68) });
            }
            else
            {
                StateGroupManager.GoToStates(GetTarget(), useTransitions, new string[] { LookupString(68) });
            }

            // Runs after the first chain whatever it chose, so a held control gets this second
            // state set in addition to the first.
            if (GetIsHeld())
            {
                StateGroupManager.GoToStates(GetTarget(), useTransitions, new string[] { LookupString(144), LookupString(162) });
            }
            else
            {
                StateGroupManager.GoToStates(GetTarget(), useTransitions, new string[] { LookupString(162) });
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetPressedState(bool pressed)
        {
            // Setting pressed to true leaves the other flags as they are; only false clears armed,
            // hovered and held together.
            _isSelected = pressed;

            if (!pressed)
            {
                _isArmed = false;
                _isHovered = false;
                _isHeld = false;
            }

            UpdateVisualState(true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ResetVisualState()
        {
            // Refreshes without transitions, so the state is shown at once with no animation.
            UpdateVisualState(false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool TryPress(RoutedEventArgs e)
        {
            if (e == null)
                throw new ArgumentNullException(nameof(e));

            // While the control is disabled the flag stays unchanged and false is returned, so the
            // caller should skip ShowPressedVisual.
            var enabled = GetTarget().IsEnabled;
            if (enabled)
                _isHeld = true;

            return enabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowPressedVisual()
        {
            UpdateVisualState(true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool TryRelease(RoutedEventArgs e)
        {
            if (e == null)
                throw new ArgumentNullException(nameof(e));

            var enabled = GetTarget().IsEnabled;
            // Mirrors TryPress: a release on a disabled control leaves _isHeld unchanged.
            if (enabled)
                _isHeld = false;

            return enabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CancelArm()
        {
            // Clears the arm unconditionally, unlike TryDisarm, and refreshes straight away.
            _isArmed = false;
            UpdateVisualState(true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool TryHover(MouseEventArgs e)
        {
            if (e == null)
                throw new ArgumentNullException(nameof(e));

            var enabled = GetTarget().IsEnabled;
            // Hover enters and leaves change state only while enabled; IsEnabledChanged clears
            // hover when the control becomes disabled.
            if (enabled)
                _isHovered = true;

            return enabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowHoverVisual()
        {
            UpdateVisualState(true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool TryLeave(MouseEventArgs e)
        {
            if (e == null)
                throw new ArgumentNullException(nameof(e));

            var enabled = GetTarget().IsEnabled;
            if (enabled)
                _isHovered = false;

            return enabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowEnabledVisual()
        {
            UpdateVisualState(true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool TrackClick(MouseButtonEventArgs e)
        {
            if (e == null)
                throw new ArgumentNullException(nameof(e));

            var enabled = GetTarget().IsEnabled;
            if (enabled)
            {
                // UtcNow avoids false gaps from local clock changes when the time between clicks
                // is measured.
                var eventTime = DateTime.UtcNow;
                var eventPoint = e.GetPosition(GetTarget());

                var timeDelta = (eventTime - _prevClickTime).TotalMilliseconds;
                var prevPoint = _prevClickPoint;
                var deltaX = eventPoint.X - prevPoint.X;
                var deltaY = eventPoint.Y - prevPoint.Y;
                // Squared distance, compared with 9 below, so the click must land within 3 units
                // of the last one; for example, offsets of 2 and 2 give 8, which counts, while 3
                // and 0 give 9, which does not.
                var distance = deltaX * deltaX + deltaY * deltaY;

                // Both limits must hold: a click 400 ms later but 4 units away restarts the count
                // at 1.
                if (timeDelta < 500d && distance < 9d)
                {
                    // Double click case
                    _clickCount = GetClickCount() + 1;
                }
                else
                {
                    // First click case
                    _clickCount = 1;
                }

                // Stored only for enabled clicks, so clicks on a disabled control never seed the
                // next comparison.
                _prevClickTime = eventTime;
                _prevClickPoint = eventPoint;

                // Arming happens on every enabled click; TryDisarm or CancelArm clears it.
                _isArmed = true;
                return enabled;
            }

            // A disabled click resets the count without touching the stored time, point or arm
            // flag.
            _clickCount = 1;
            return enabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowReleasedVisual()
        {
            UpdateVisualState(true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool TryDisarm(MouseButtonEventArgs e)
        {
            if (e == null)
                throw new ArgumentNullException(nameof(e));

            bool enabled = GetTarget().IsEnabled;
            // Unlike CancelArm, this leaves the arm unchanged while disabled and requests no
            // refresh itself.
            if (enabled)
                _isArmed = false;

            return enabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowDisabledVisual()
        {
            UpdateVisualState(true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool TryKeyDown(KeyEventArgs e)
        {
            if (e == null)
                throw new ArgumentNullException(nameof(e));

            // Key events change no state; they only report whether the control is enabled.
            return GetTarget().IsEnabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool TryKeyUp(KeyEventArgs e)
        {
            if (e == null)
                throw new ArgumentNullException(nameof(e));

            return GetTarget().IsEnabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateVisualState(bool useTransitions)
        {
            // Refreshing goes through the host's own UpdateVisualState; this class never calls
            // ApplyVisualState itself.
            if (_visualStateHost != null)
            {
                _visualStateHost.UpdateVisualState(useTransitions);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string LookupString(int index)
        {
            // All visual state names used in ApplyVisualState come through this lookup by integer
            // index.
            return StringTable.IX48ik73bN(index);
        }
        #endregion

        #region Event Handlers
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnControlLoaded(object sender, RoutedEventArgs e)
        {
            UpdateVisualState(false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnControlIsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Disabling drops armed, hovered and held so that re-enabling starts from a neutral
            // state; enabling keeps the flags and only refreshes.
            if (!(bool)e.NewValue)
            {
                _isArmed = false;
                _isHovered = false;
                _isHeld = false;
            }

            UpdateVisualState(true);
        }
        #endregion
    }
}
