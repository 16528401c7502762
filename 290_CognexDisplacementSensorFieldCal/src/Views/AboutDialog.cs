using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.DisplacementSensorFieldCalibrator.Views
{
    /// <summary>The about box: the application's name and version, closed with its button.</summary>
    public class AboutDialog : Window
    {
        public AboutDialog()
        {
            Title = "About";
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            if (Application.Current != null && Application.Current.MainWindow != this)
            {
                Owner = Application.Current.MainWindow;
            }
            AssemblyName name = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName();
            Button close = new Button { Content = "Close", Margin = new Thickness(12), HorizontalAlignment = HorizontalAlignment.Right, IsDefault = true, IsCancel = true };
            close.Click += (sender, e) => Close();
            StackPanel panel = new StackPanel();
            panel.Children.Add(new TextBlock { Text = "Displacement Sensor Field Calibrator", Margin = new Thickness(12, 12, 12, 0), FontWeight = FontWeights.Bold });
            panel.Children.Add(new TextBlock { Text = "Version " + name.Version, Margin = new Thickness(12, 4, 12, 0) });
            panel.Children.Add(close);
            Content = panel;
        }
    }
}
