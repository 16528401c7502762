using System.Windows;
using System.Windows.Controls;

namespace Cognex.DisplacementSensorFieldCalibrator.Views
{
    /// <summary>
    /// A small modeless window showing a message, and optionally the step under way, while a long step runs; the
    /// caller closes it.
    /// </summary>
    public class PleaseWaitDialog : Window
    {
        public PleaseWaitDialog(string message)
            : this(message, null)
        {
        }

        public PleaseWaitDialog(string message, string detail)
        {
            Title = "Please wait";
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            Topmost = true;
            if (Application.Current != null && Application.Current.MainWindow != this)
            {
                Owner = Application.Current.MainWindow;
            }
            StackPanel panel = new StackPanel { Margin = new Thickness(24) };
            panel.Children.Add(new TextBlock { Text = message });
            if (!string.IsNullOrEmpty(detail))
            {
                panel.Children.Add(new TextBlock { Text = detail, Margin = new Thickness(0, 8, 0, 0) });
            }
            Content = panel;
        }
    }
}
