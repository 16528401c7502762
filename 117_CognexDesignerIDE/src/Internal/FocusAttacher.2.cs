/*
 * Attached bool property that moves keyboard focus to the element it is set on when its value
 * changes to true, so XAML or a binding can ask for focus.
 */
using System;
using System.Windows;

namespace Cognex.Designer.IDE.Internal;

public class FocusAttacher
{
    public static readonly DependencyProperty FocusProperty = DependencyProperty.RegisterAttached(
        "Focus",
        typeof(bool),
        typeof(FocusAttacher),
        new PropertyMetadata(
            false,
            delegate (DependencyObject sender, DependencyPropertyChangedEventArgs args)
            {
                // The callback runs only when the value changes, so it must go back to false
                // before another true can move focus again; setting false does nothing.
                if (Convert.ToBoolean(args.NewValue))
                {
                    UIElement element = (UIElement)sender;
                    element.Focus();
                }
            }
        )
    );

    public static bool GetFocus(DependencyObject d)
    {
        return Convert.ToBoolean(d.GetValue(FocusProperty));
    }

    public static void SetFocus(DependencyObject d, bool value)
    {
        d.SetValue(FocusProperty, value);
    }
}
