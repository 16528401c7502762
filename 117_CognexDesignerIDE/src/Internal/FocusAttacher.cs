namespace Cognex.Designer.IDE.Internal
{
    using System;
    using System.Windows;

    /// <summary>
    /// Contains the helper to set the <see cref="FocusProperty"/>.
    /// </summary>
    public class FocusAttacher
    {
        /// <summary>
        /// Register the <see cref="FocusProperty"/>.
        /// </summary>
        public static readonly DependencyProperty FocusProperty =
            DependencyProperty.RegisterAttached(
                "Focus", typeof(bool),
                typeof(FocusAttacher), new PropertyMetadata(false, OnFocusPropertyChanged));

        /// <summary>
        /// Gets if the target should get focus.
        /// </summary>
        /// <param name="d">the target.</param>
        /// <returns>true, if the target needs to get focus.</returns>
        public static bool GetFocus(DependencyObject d)
        {
            return Convert.ToBoolean(d.GetValue(FocusProperty));
        }

        /// <summary>
        /// Sets if the target should get focus.
        /// </summary>
        /// <param name="d">the target.</param>
        /// <param name="value">If true, the target will get focus.</param>
        public static void SetFocus(DependencyObject d, bool value)
        {
            d.SetValue(FocusProperty, value);
        }

        /// <summary>
        /// WPF calls this only when the value changes, so an element already set to true must be
        /// set back to false before it can be focused again. The sender must be a UIElement, or the
        /// cast throws.
        /// </summary>
        private static void OnFocusPropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Setting false does not remove focus.
            if (!Convert.ToBoolean(e.NewValue))
            {
                return;
            }

            ((UIElement)sender).Focus();
        }
    }
}
