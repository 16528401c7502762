/*
 * Code-behind for a window chrome resource dictionary. The close, minimize and maximize buttons,
 * and double clicks on the title bar, pass a SystemCommands call to ForWindowFromTemplate, and the
 * title bar shares the maximize handler. On load, each window subscribes to its own state changes
 * so that the template's MainBorder padding follows maximize and restore.
 */
namespace Cognex.Themes.Metro.Style
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    public partial class ChromeStyle : ResourceDictionary
    {
        private void OnTitleBarClick(object sender, MouseButtonEventArgs e)
        {
            // A single click returns here; only a double click or more goes on to maximize or
            // restore the window.
            if (e.ClickCount <= 1)
            {
                return;
            }

            Maximize_OnClick(sender, e);
        }

        private void OnTitleBarRightButtonUp(object sender, MouseButtonEventArgs e)
        {
        }

        private void OnRootWindowLoaded(object sender, RoutedEventArgs e)
        {
            var window = (Window) sender;
            window.StateChanged += OnWindowStateChanged;
            // Runs once at once because StateChanged fires only on later changes, so a window that
            // starts maximized would otherwise keep zero padding.
            OnWindowStateChanged(sender, e);
        }

        private void OnWindowStateChanged(object sender, EventArgs eventArgs)
        {
            var window = (Window) sender;
            // The applied template must contain a Border named MainBorder, or this cast fails.
            var mainBorder = (Border) window.Template.FindName("MainBorder", window);

            // A maximized window gets 7 on the left, top and right and 5 at the bottom, and any
            // other state gets none.
            mainBorder.Padding = window.WindowState == WindowState.Maximized
                ? new Thickness(7, 7, 7, 5)
                : new Thickness(0);
        }

        private void Close_OnClick(object sender, RoutedEventArgs e)
        {
            ((FrameworkElement) sender).ForWindowFromTemplate(SystemCommands.CloseWindow);
        }

        private void Minimize_OnClick(object sender, RoutedEventArgs e)
        {
            ((FrameworkElement) sender).ForWindowFromTemplate(SystemCommands.MinimizeWindow);
        }

        private void Maximize_OnClick(object sender, RoutedEventArgs e)
        {
            ((FrameworkElement) sender).ForWindowFromTemplate(w =>
            {
                // A normal or minimized window is maximized, and only a maximized one is restored.
                if (w.WindowState != WindowState.Maximized)
                {
                    SystemCommands.MaximizeWindow(w);
                }
                else
                {
                    SystemCommands.RestoreWindow(w);
                }
            });
        }

        public ChromeStyle()
        {
            InitializeComponent();
        }
    }
}
