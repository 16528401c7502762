/*
 * Provides two helpers and a per-control state tracker. MatrixAndStringExtensions inverts a 2D
 * affine Matrix and tests for a substring. ControlVisualStateBehavior hooks a control's Loaded and
 * IsEnabledChanged events and keeps pressed, mouse-over, active and captured flags, plus
 * double-click counting. A caller first calls a Try, Clear or Can method, which updates flags only
 * while the control is enabled and returns whether it was enabled. The caller then calls the
 * matching Show method, which asks the control to refresh if it implements VisualStateTarget.
 * ApplyVisualState turns the flags into visual state names taken from the index lookup.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Core.Extensions
{
    static class MatrixAndStringExtensions
    {
        /// <summary>
        /// Inverts the 2x2 linear part by dividing by the determinant, then solves the offsets so
        /// the inverse maps points back. Example: scale 2 with OffsetX 4 gives determinant 4,
        /// inverse scale 0.5 and OffsetX (0 - 4*2)/4 = -2, so (6,0) maps back to (1,0).
        /// </summary>
        public static bool TryInvert(this Matrix matrix, out Matrix inverse)
        {
            var determinant = matrix.M11 * matrix.M22 - matrix.M12 * matrix.M21;
            // Only an exactly zero determinant counts as singular. In that case the out value is
            // the unchanged input, and false is returned.
            if (determinant == 0)
            {
                inverse = matrix;
                return false;
            }

            // A snapshot is needed because M11 and the other entries are overwritten before later
            // formulas read their old values.
            var original = matrix;
            matrix.M11 = original.M22 / determinant;
            matrix.M12 = -1 * original.M12 / determinant;
            matrix.M21 = -1 * original.M21 / determinant;
            matrix.M22 = original.M11 / determinant;
            matrix.OffsetX = (original.OffsetY * original.M21 - original.OffsetX * original.M22) / determinant;
            matrix.OffsetY = (original.OffsetX * original.M12 - original.OffsetY * original.M11) / determinant;
            inverse = matrix;
            return true;
        }

        /// <summary>
        /// An empty value gives true, since IndexOf returns 0 for it.
        /// </summary>
        public static bool ContainsText(this string text, string value, StringComparison comparison)
        {
            return text.IndexOf(value, comparison) >= 0;
        }
    }
}

namespace ControlStateTracking
{
    sealed class ControlVisualStateBehavior
    {
        /// <summary>
        /// This is null when the control does not implement VisualStateTarget, and then every
        /// refresh request does nothing.
        /// </summary>
        private VisualStateTargets.VisualStateTarget visualStateTarget;
        private Control targetControl; // control

        private bool isPressed;
        private bool isMouseOver;
        private bool isActive;
        private bool isCaptured;

        /// <summary>
        ///     A counter that is incremented every time when the user clicks the button:
        ///     1 - when the user clicks the button once
        ///     2 - when the user makes a double-click.
        /// </summary>
        private int clickCount;
        /// <summary>
        /// This starts as DateTime.MinValue, so the first mouse down is always far enough apart in
        /// time to count as a single click.
        /// </summary>
        private DateTime lastClickTime;
        private Point lastClickPosition;

        public ControlVisualStateBehavior(Control control)
        {
            SetTargetControl(control);
            visualStateTarget = control as VisualStateTargets.VisualStateTarget;
            // On Loaded, state is applied without transitions, so the control first appears
            // already in its correct state.
            control.Loaded += OnLoaded;
            control.IsEnabledChanged += OnIsEnabledChanged;
        }

        #region parameters

        public Control GetTargetControl()
        {
            return targetControl;
        }

        private void SetTargetControl(Control control)
        {
            targetControl = control;
        }

        public bool GetIsPressed()
        {
            return isPressed;
        }

        private void SetIsPressed(bool value)
        {
            isPressed = value;
        }

        public bool GetIsMouseOver()
        {
            return isMouseOver;
        }

        private void SetIsMouseOver(bool value)
        {
            isMouseOver = value;
        }

        public bool GetIsActive()
        {
            return isActive;
        }

        private void SetIsActive(bool value)
        {
            isActive = value;
        }

        public bool GetIsCaptured()
        {
            return isCaptured;
        }

        private void SetIsCaptured(bool value)
        {
            isCaptured = value;
        }

        public int GetClickCount()
        {
            return clickCount;
        }

        private void SetClickCount(int value)
        {
            clickCount = value;
        }

        #endregion

        #region methods

        /// <summary>
        /// The first group is chosen by priority: disabled, then active, then captured, then mouse
        /// over, otherwise only the base state. Each array ends with the same fallback name.
        /// </summary>
        public void ApplyVisualState(bool useTransitions)
        {
            if (!GetTargetControl().IsEnabled)
                VisualStateBridge.VisualStateSwitcher.GoToStates(GetTargetControl(), useTransitions, new[] { GetLookupString(82), GetLookupString(102) });
            else if (GetIsActive())
                VisualStateBridge.VisualStateSwitcher.GoToStates(GetTargetControl(), useTransitions, new[] { GetLookupString(118), GetLookupString(102) });
            else if (GetIsCaptured())
                VisualStateBridge.VisualStateSwitcher.GoToStates(GetTargetControl(), useTransitions, new[] { GetLookupString(138), GetLookupString(156), GetLookupString(102) });
            else if (GetIsMouseOver())
                VisualStateBridge.VisualStateSwitcher.GoToStates(GetTargetControl(), useTransitions, new[] { GetLookupString(156), GetLookupString(102) });
            else
                VisualStateBridge.VisualStateSwitcher.GoToStates(GetTargetControl(), useTransitions, new[] { GetLookupString(102) });

            // The pressed group is chosen independently of the first group, so a state from each
            // group is always requested.
            if (!GetIsPressed())
                VisualStateBridge.VisualStateSwitcher.GoToStates(GetTargetControl(), useTransitions, new[] { GetLookupString(196) });
            else
                VisualStateBridge.VisualStateSwitcher.GoToStates(GetTargetControl(), useTransitions, new[] { GetLookupString(178), GetLookupString(196) });
        }

        /// <summary>
        /// The argument sets isActive, not enabled-ness. A false value also clears capture, hover
        /// and pressed, so no stale pointer state survives.
        /// </summary>
        public void HandleIsEnabledChanged(bool active)
        {
            SetIsActive(active);

            if (!active)
            {
                SetIsCaptured(false);
                SetIsMouseOver(false);
                SetIsPressed(false);
            }

            UpdateVisualState(true);
        }

        public void ResetVisualState()
        {
            UpdateVisualState(false);
        }

        /// <summary>
        /// Marks the control as pressed only while it is enabled. The return value is the enabled
        /// flag, not whether anything changed.
        /// </summary>
        public bool TryHandleClick(RoutedEventArgs args)
        {
            if (args == null)
                throw new ArgumentNullException(GetLookupString(218));

            var e = GetTargetControl().IsEnabled;

            if (e)
                SetIsPressed(true);

            return e;
        }

        public void ShowActiveVisual()
        {
            UpdateVisualState(true);
        }

        /// <summary>
        /// Clears pressed only while enabled and leaves the other flags alone.
        /// </summary>
        public bool TryCancelPress(RoutedEventArgs args)
        {
            if (args == null)
                throw new ArgumentNullException(GetLookupString(218));

            var e = GetTargetControl().IsEnabled;

            if (!e) return e;

            SetIsPressed(false);

            return e;
        }

        /// <summary>
        /// Clears only the capture flag. Pressed and mouse-over are kept.
        /// </summary>
        public void ResetState()
        {
            SetIsCaptured(false);
            UpdateVisualState(true);
        }

        public bool TrySetMouseOver(MouseEventArgs args)
        {
            if (args == null)
                throw new ArgumentNullException(GetLookupString(218));

            var e = GetTargetControl().IsEnabled;

            if (e)
                SetIsMouseOver(true);

            return e;
        }

        public void ShowHoverVisual()
        {
            UpdateVisualState(true);
        }

        public bool ClearMouseOver(MouseEventArgs args)
        {
            if (args == null)
                throw new ArgumentNullException(GetLookupString(218));

            var e = GetTargetControl().IsEnabled;

            if (e)
                SetIsMouseOver(false);

            return e;
        }

        public void ShowMouseLeaveVisual()
        {
            UpdateVisualState(true);
        }

        /// <summary>
        /// Counts clicks that follow quickly at nearly the same spot. Example: a second press 300
        /// ms later, 2 px right and 2 px down, gives distanceSquared 8, which is under 9, so the
        /// count becomes 2.
        /// </summary>
        public bool TryHandleMouseDown(MouseButtonEventArgs args)
        {
            if (args == null)
                throw new ArgumentNullException(GetLookupString(218));

            var e = GetTargetControl().IsEnabled;

            if (e)
            {
                var clickTime = DateTime.UtcNow; // mouse clicked time
                var position = args.GetPosition(GetTargetControl()); // position
                var elapsed = (clickTime - GetLastClickTime()).TotalMilliseconds; // difference
                var lastPosition = GetLastClickPosition(); // last position
                var deltaX = position.X - lastPosition.X;
                var deltaY = position.Y - lastPosition.Y;
                var distanceSquared = deltaX * deltaX + deltaY * deltaY;

                // The limit is under 500 ms and under 3 px. Exactly 3 px away gives 9, which
                // resets the count to 1.
                if (elapsed < 500 && distanceSquared < 9)
                    SetClickCount(GetClickCount() + 1);
                else
                    SetClickCount(1); // one click


                SetLastClickTime(clickTime); // remember time
                SetLastClickPosition(position); // remember position
                SetIsCaptured(true); // click true
                return e;
            }
            // A disabled control resets the count but keeps the old time and position and does not
            // capture.
            SetClickCount(1);
            return e;
        }

        public void ShowPressedVisual()
        {
            UpdateVisualState(true);
        }

        /// <summary>
        /// Releasing clears only capture. The pressed flag stays until TryCancelPress.
        /// </summary>
        public bool TryHandleMouseUp(MouseButtonEventArgs args)
        {
            if (args == null)
                throw new ArgumentNullException(GetLookupString(218));

            var e = GetTargetControl().IsEnabled;

            if (e)
                SetIsCaptured(false);

            return e;
        }

        public void ShowReleasedVisual()
        {
            UpdateVisualState(true);
        }

        /// <summary>
        /// Key handling changes no flags here; it only reports whether the control is enabled.
        /// </summary>
        public bool CanHandleKeyUp(KeyEventArgs args)
        {
            if (args == null)
                throw new ArgumentNullException(GetLookupString(218));

            return GetTargetControl().IsEnabled;
        }

        public bool CanHandleKeyDown(KeyEventArgs args)
        {
            if (args == null)
                throw new ArgumentNullException(GetLookupString(218));

            return GetTargetControl().IsEnabled;
        }

        #endregion

        #region properties

        private DateTime GetLastClickTime()
        {
            return lastClickTime;
        }

        private void SetLastClickTime(DateTime value)
        {
            lastClickTime = value;
        }

        private Point GetLastClickPosition()
        {
            return lastClickPosition;
        }

        private void SetLastClickPosition(Point value)
        {
            lastClickPosition = value;
        }

        #endregion

        #region local methods

        private void UpdateVisualState(bool useTransitions)
        {
            if (visualStateTarget != null)
                visualStateTarget.UpdateVisualState(useTransitions);
        }

        /// <summary>
        /// Every state name and exception parameter name in this class goes through this index
        /// lookup, so changing an index changes the string used.
        /// </summary>
        private static string GetLookupString(int index)
        {
            return StringLookup.ResourceLookup.mjky3PEJqI(index);
        }

        #endregion

        #region events

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            UpdateVisualState(false);
        }

        /// <summary>
        /// Like HandleIsEnabledChanged, but isActive is left untouched and only the transient flags
        /// are cleared on disable.
        /// </summary>
        private void OnIsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!(bool)e.NewValue)
            {
                SetIsCaptured(false);
                SetIsMouseOver(false);
                SetIsPressed(false);
            }

            UpdateVisualState(true);
        }

        #endregion
    }
}
