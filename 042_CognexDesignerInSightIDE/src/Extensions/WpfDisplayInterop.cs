using System.Windows;
using System.Windows.Input;

namespace Cognex.InSight.Controls.Display
{
    /// <summary>
    /// Carries key presses of the Windows Forms sheet display into the WPF element that hosts it (part 042's
    /// designer display interop calls it; no part held it).
    /// </summary>
    public static class WpfDisplayInterop
    {
        /// <summary>
        /// Raises the Windows Forms key-down as a WPF KeyDown on the element, from the given presentation source;
        /// without a source there is nothing to raise it from, and the key is dropped.
        /// </summary>
        public static void PlumbKeyDownEvent(System.Windows.Forms.KeyEventArgs self, FrameworkElement visualItem, PresentationSource source)
        {
            if (self == null || visualItem == null || source == null)
            {
                return;
            }

            var args = new KeyEventArgs(Keyboard.PrimaryDevice, source, 0, KeyInterop.KeyFromVirtualKey(self.KeyValue))
            {
                RoutedEvent = UIElement.KeyDownEvent
            };
            visualItem.RaiseEvent(args);
        }
    }
}
