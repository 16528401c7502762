/*
 * Closes a window through an attached bool? property, so setting or binding that property closes
 * the window.
 */
using System.Windows;
namespace Cognex.DisplacementSensorFieldCalibrator.Helpers
{
    public static class DialogCloser
    {
        public static readonly DependencyProperty DialogResultProperty =
          DependencyProperty.RegisterAttached(
            "DialogResult",
            typeof(bool?),
            typeof(DialogCloser),
            new PropertyMetadata(DialogResultChanged));

        private static void DialogResultChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Any change closes the window whatever the new value is, and that value is not copied
            // to Window.DialogResult; setting an equal value again raises no change.
            var window = d as Window;
            if (window != null)
                window.Close();
        }
        public static void SetDialogResult(Window target, bool? value)
        {
            target.SetValue(DialogResultProperty, value);
        }
    }
}
