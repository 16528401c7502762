using System.Windows;
using System.Windows.Controls;

namespace Cognex.DisplacementSensorFieldCalibrator.Views
{
    /// <summary>
    /// A small window, without buttons, that tells the user what the application is busy with.
    /// The caller shows it before a long task and closes it afterwards.
    /// </summary>
    public class PleaseWaitDialog : Window
    {
        public PleaseWaitDialog(string text) : this("Please wait", text) { }

        /// <summary>As the notification dialogs: the first text is the title, the second the message.</summary>
        public PleaseWaitDialog(string title, string text)
        {
            Title = title;
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            ShowInTaskbar = false;
            Topmost = true;
            Content = new TextBlock { Text = text, Margin = new Thickness(24), MinWidth = 240, TextWrapping = TextWrapping.Wrap };
        }
    }

    /// <summary>The about box: the application's title and version, with an OK button.</summary>
    public class AboutDialog : Window
    {
        public AboutDialog()
        {
            var assembly = typeof(AboutDialog).Assembly.GetName();
            Title = "About";
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            ShowInTaskbar = false;
            var ok = new Button { Content = "OK", IsDefault = true, IsCancel = true, MinWidth = 75, HorizontalAlignment = HorizontalAlignment.Right };
            ok.Click += (s, e) => Close();
            var panel = new StackPanel { Margin = new Thickness(16) };
            panel.Children.Add(new TextBlock { Text = "Displacement Sensor Field Calibrator", FontWeight = FontWeights.Bold });
            panel.Children.Add(new TextBlock { Text = "Version " + assembly.Version, Margin = new Thickness(0, 4, 0, 12) });
            panel.Children.Add(ok);
            Content = panel;
        }
    }
}
