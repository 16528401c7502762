namespace Cognex.DisplacementSensorFieldCalibrator.Views
{
    using System.Windows;
    using Cognex.DisplacementSensorFieldCalibrator.ViewModels;

    /// <summary>
    /// Interaction logic for TestPluginDialog.xaml
    /// </summary>
    public partial class TestPluginDialog : System.Windows.Window
    {
        public TestPluginDialog()
        {
            InitializeComponent();
            this.DataContext = new TestPluginDialogViewModel();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        private void btnMoveToStartPosition_Click(object sender, RoutedEventArgs e)
        {
            labelFocus.Focus();
        }

        private void btnMoveToStopPosition_Click(object sender, RoutedEventArgs e)
        {
            labelFocus.Focus();
        }
    }

}
