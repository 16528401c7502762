using System;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.UI.Utils
{
    /// <summary>
    /// A modal window that reports an exception: the caller's message, the exception's message and,
    /// below, the full exception text that the user may copy.
    /// </summary>
    public class ExceptionMessageBox : Window
    {
        public ExceptionMessageBox(Exception exception, string message)
        {
            Exception = exception;
            Title = message;
            Width = 560;
            Height = 360;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            ResizeMode = ResizeMode.CanResizeWithGrip;
            if (Application.Current != null && Application.Current.MainWindow != null && Application.Current.MainWindow != this && Application.Current.MainWindow.IsVisible)
                Owner = Application.Current.MainWindow;

            var panel = new DockPanel { Margin = new Thickness(10) };
            var header = new TextBlock { Text = message + Environment.NewLine + (exception?.Message ?? string.Empty), TextWrapping = TextWrapping.Wrap, Margin = new Thickness(0, 0, 0, 8) };
            DockPanel.SetDock(header, Dock.Top);
            var ok = new Button { Content = "OK", Width = 80, IsDefault = true, IsCancel = true, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(0, 8, 0, 0) };
            ok.Click += (s, e) => Close();
            DockPanel.SetDock(ok, Dock.Bottom);
            var details = new TextBox { Text = exception?.ToString() ?? string.Empty, IsReadOnly = true, TextWrapping = TextWrapping.NoWrap, VerticalScrollBarVisibility = ScrollBarVisibility.Auto, HorizontalScrollBarVisibility = ScrollBarVisibility.Auto };
            panel.Children.Add(header);
            panel.Children.Add(ok);
            panel.Children.Add(details);
            Content = panel;
        }

        public Exception Exception { get; }
    }
}
