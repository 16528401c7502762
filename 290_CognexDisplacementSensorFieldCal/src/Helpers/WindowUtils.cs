/*
 * Provides two bool attached properties for Window elements. One disables the Close button, and
 * the other clears the maximize and minimize bits, both through Win32Helper. Each change callback
 * first checks that the target is a Window. It then applies the new value at once if the window is
 * loaded, or else defers it to the Loaded event, because the native handle the Win32 calls need
 * may not exist yet.
 */
using System;
using System.Security.Permissions;
using System.Windows;

namespace Cognex.DisplacementSensorFieldCalibrator.Helpers
{
    public static class WindowUtils
    {
        #region DisableCloseButton Attached Property
        /// <summary>
        /// The default is false and the callback runs only on a change, so setting false on a new
        /// window calls nothing.
        /// </summary>
        public static readonly DependencyProperty DisableCloseButtonProperty = DependencyProperty.RegisterAttached(
            "DisableCloseButton", typeof(bool), typeof(WindowUtils), new FrameworkPropertyMetadata(OnDisableCloseButtonChanged));

        public static bool GetDisableCloseButton(DependencyObject obj)
        {
            return (bool)obj.GetValue(DisableCloseButtonProperty);
        }

        public static void SetDisableCloseButton(DependencyObject obj, bool value)
        {
            obj.SetValue(DisableCloseButtonProperty, value);
        }

        private static void OnDisableCloseButtonChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var target = d as Window;

            if (target == null)
            {
                // Attaching the property to any other element type fails here instead of being
                // silently ignored.
                throw new InvalidOperationException("Property is only valid on a Window.");
            }
            // The new value is captured now, so a deferred handler applies the value as it was at
            // this change.
            bool disableCloseButton = (bool)e.NewValue;
            if (!target.IsLoaded)
            {
                // Each change made before loading adds one more handler, and none is removed. At
                // Loaded the handlers run in subscription order, so the last value set wins.
                target.Loaded += (sender, args) =>
                {
                    var window = sender as Window;

                    if (window == null)
                    {
                        return;
                    }

                    if (disableCloseButton)
                    {
                        Win32Helper.DisableCloseButton(window);
                    }
                    else
                    {
                        Win32Helper.EnableCloseButton(window);
                    }
                };
            }
            else
            {
                // A loaded window already has its native handle, so the change is applied
                // immediately.
                if (disableCloseButton)
                {
                    Win32Helper.DisableCloseButton(target);
                }
                else
                {
                    Win32Helper.EnableCloseButton(target);
                }
            }
        }

        #endregion

        #region HideMaxMinButtons Attached Property
        /// <summary>
        /// This follows the same pattern as DisableCloseButton, but one flag drives the maximize
        /// and minimize bits together.
        /// </summary>
        public static readonly DependencyProperty HideMaxMinButtonsProperty = DependencyProperty.RegisterAttached(
            "HideMaxMinButtons", typeof(bool), typeof(WindowUtils), new FrameworkPropertyMetadata(OnMaxMinButtonsChanged));

        public static bool GetHideMaxMinButtons(DependencyObject obj)
        {
            return (bool)obj.GetValue(HideMaxMinButtonsProperty);
        }

        public static void SetHideMaxMinButtons(DependencyObject obj, bool value)
        {
            obj.SetValue(HideMaxMinButtonsProperty, value);
        }

        private static void OnMaxMinButtonsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var target = d as Window;

            if (target == null)
            {
                throw new InvalidOperationException("Property is only valid on a Window.");
            }
            bool hideMaxMinButtons = (bool)e.NewValue;
            if (!target.IsLoaded)
            {
                target.Loaded += (sender, args) =>
                {
                    var window = sender as Window;

                    if (window == null)
                    {
                        return;
                    }

                    if (hideMaxMinButtons)
                    {
                        // Each call rereads the style word, so the second call keeps the bit the
                        // first one cleared.
                        Win32Helper.DisableMaximize(window);
                        Win32Helper.DisableMinimize(window);
                    }
                    else
                    {
                        Win32Helper.EnableMaximize(window);
                        Win32Helper.EnableMinimize(window);
                    }
                };
            }   
            else
            {
                if (hideMaxMinButtons)
                {
                    Win32Helper.DisableMaximize(target);
                    Win32Helper.DisableMinimize(target);
                }
                else
                {
                    Win32Helper.EnableMaximize(target);
                    Win32Helper.EnableMinimize(target);
                }
            }
        }
        #endregion
    }
}
