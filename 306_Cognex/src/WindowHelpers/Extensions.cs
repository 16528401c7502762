/*
 * Event handlers for a ResourceDictionary that drive window chrome: title-bar icon clicks, close,
 * minimize and maximize buttons, and state-dependent border padding. Each icon and button handler
 * goes through an extension that resolves the sender's templated parent to a Window and then calls
 * SystemCommands. A window's Loaded handler subscribes to StateChanged and applies the padding
 * once straight away.
 */
using Cognex.Designer.Themes;
using AvalonDock.Themes;
using System;
using System.Windows;
using ThemeTesting.Themes;

namespace WindowHelpers
{
    internal static class WindowExtensions
    {
        public static void InvokeWithParentWindow(this Object theSender, Action<System.Windows.Window> theWindowCallback)
        {
            // The sender is cast to FrameworkElement directly, so any other sender type throws;
            // the callback runs only when the TemplatedParent is a Window, and otherwise the call
            // does nothing.
            System.Windows.Window window = ((System.Windows.FrameworkElement)theSender).TemplatedParent as System.Windows.Window;
            if (window != null)
            {
                theWindowCallback(window);
            }
        }

        /// <summary>
        /// Returns the native window handle through WindowInteropHelper, which is IntPtr.Zero
        /// before the window's source has been created.
        /// </summary>
        public static IntPtr GetWindowHandle(this System.Windows.Window theWindow)
        {
            System.Windows.Interop.WindowInteropHelper interopHelper = new System.Windows.Interop.WindowInteropHelper(theWindow);
            return interopHelper.Handle;
        }
    }
}

namespace ThemeTesting.Themes
{
    using WindowHelpers;

    public partial class ChromeStyle : ResourceDictionary
    {
        void OnIconMouseLeftButtonDown(Object theSender, System.Windows.Input.MouseButtonEventArgs theEventArgs)
        {
            // Only a double-click on the icon closes the window; a single click does nothing here.
            if (theEventArgs.ClickCount > 1)
            {
                theSender.InvokeWithParentWindow(window => SystemCommands.CloseWindow(window));
            }
        }
        void OnIconMouseUp(Object theSender, System.Windows.Input.MouseButtonEventArgs theEventArgs)
        {
            // Opens the system menu at the bottom-centre of the icon, in screen coordinates: for a
            // 16x16 icon the point is (8,16) in element space.
            Point screenPoint = (theSender as System.Windows.FrameworkElement).PointToScreen(new Point((theSender as System.Windows.FrameworkElement).ActualWidth / 2, (theSender as System.Windows.FrameworkElement).ActualHeight));
            theSender.InvokeWithParentWindow(window => SystemCommands.ShowSystemMenu(window, screenPoint));
        }

        void OnWindowLoaded(Object theSender, System.Windows.RoutedEventArgs theEventArgs)
        {
            (theSender as System.Windows.Window).StateChanged += OnWindowStateChanged;
            // Calling the handler once makes the padding match the state at load, such as a window
            // that opens maximized.
            OnWindowStateChanged(theSender, theEventArgs);
        }

        void OnWindowStateChanged(Object theSender, EventArgs theEventArgs)
        {
            System.Windows.Window window = (System.Windows.Window)theSender;
            System.Windows.Controls.Border borderMain = (System.Windows.Controls.Border)window.Template.FindName("_borderMain", window);
            // Maximized insets the _borderMain content by 7 on the left, top and right and 5 at
            // the bottom; normal and minimized reset it to zero.
            if (window.WindowState == System.Windows.WindowState.Maximized)
            {
                borderMain.Padding = new Thickness(7, 7, 7, 5);
            }
            else
            {
                borderMain.Padding = new Thickness(0);
            }
        }
        void OnCloseButtonClick(Object theSender, System.Windows.RoutedEventArgs theEventArgs)
        {
            theSender.InvokeWithParentWindow(window => SystemCommands.CloseWindow(window));
        }

        void OnMinimizeButtonClick(Object theSender, System.Windows.RoutedEventArgs theEventArgs)
        {
            theSender.InvokeWithParentWindow(window => SystemCommands.MinimizeWindow(window));
        }

        void OnMaximizeButtonClick(Object theSender, System.Windows.RoutedEventArgs theEventArgs)
        {
            theSender.InvokeWithParentWindow(window =>
            {
                // Toggles: a maximized window is restored, and any other state, minimized
                // included, is maximized.
                switch (window.WindowState)
                {
                    case System.Windows.WindowState.Maximized:
                        SystemCommands.RestoreWindow(window);
                        break;
                    default:
                        SystemCommands.MaximizeWindow(window);
                        break;
                }
            });
        }
    }
}
