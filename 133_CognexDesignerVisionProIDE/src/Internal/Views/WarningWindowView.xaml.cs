/*
 * Brings the warning window to the foreground once it has loaded, so it is not hidden behind other
 * windows.
 */
using System.Windows;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.VisionPro.IDE.Internal.Views
{
    /// <summary>
    /// Interaction logic for WarningWindowView.xaml
    /// </summary>
    public partial class WarningWindowView
    {
        public WarningWindowView()
        {
            this.InitializeComponent();
            // Waiting for Loaded means the window exists on screen before it is raised.
            this.Loaded += new RoutedEventHandler(this.Window_Loaded);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            WindowHelper.SetWindowToForeground(this);
        }
    }
}
