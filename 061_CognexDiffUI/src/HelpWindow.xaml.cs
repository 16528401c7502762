/*
 * Code-behind for a help window that opens centred on the screen and closes when OK is clicked.
 */
using System.Windows;

namespace Cognex.Diff.UI
{
    public partial class HelpWindow : Window
    {
        public HelpWindow()
        {
            InitializeComponent();
            base.WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }
        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            base.Close();
        }
    }
}
