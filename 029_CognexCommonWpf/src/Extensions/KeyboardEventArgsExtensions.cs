namespace Cognex.Common.Wpf.Extensions
{
    /// <summary>
    /// Extension class for the KeyboardEventArgs (Windows Forms or WPF) class.
    /// </summary>
    public static class KeyboardEventArgsExtensions
    {
        /// <summary>
        /// Converts a WinForms KeyEventArgs instance that was created to handle a graphic event
        /// into a KeyEventArgs instance suitable for use in a WPF platform action.
        /// </summary>
        /// <param name="self">The Windows forms keyboard element converted.</param>
        /// <param name="visualItem">The item in which the event occurred.</param>
        /// <param name="routedEvent">The graphic item routed event.</param>
        /// <returns>A new WPF-based key event argument.</returns>
        public static System.Windows.Input.KeyEventArgs ToWpfKeyEventArgs(
            this System.Windows.Forms.KeyEventArgs self, 
            System.Windows.Media.Visual visualItem, 
            System.Windows.RoutedEvent routedEvent)
        {
            // PresentationSource.FromVisual returns null when the visual is not connected to a
            // presentation source, so the event then has no input source. The timestamp is 0
            // rather than a real tick count. KeyValue is the Windows Forms virtual-key code
            // without modifier flags, so KeyInterop maps it directly to the WPF Key.
            var keyArgs = new System.Windows.Input.KeyEventArgs(System.Windows.Input.Keyboard.PrimaryDevice,
                                                                 System.Windows.PresentationSource.FromVisual(visualItem), 
                                                                 0, 
                                                                 System.Windows.Input.KeyInterop.KeyFromVirtualKey(self.KeyValue))
                                  {
                                      RoutedEvent = routedEvent
                                  };
            // The caller must still raise the returned arguments on an element; RoutedEvent only
            // names which event they belong to.
            return keyArgs;
        }
    }
}
