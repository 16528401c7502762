/*
 * Confirmation window whose cancel and delete buttons report false or true through DialogResult,
 * then close it.
 */
using System.Windows;
namespace Cognex.VisionProUI.Controls.Internal.Controls {
    /// <summary>
    /// Interaction logic for ConfirmationDialog.xaml
    /// </summary>
    public partial class ConfirmationDialog : Window {
        public ConfirmationDialog() {
            InitializeComponent();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e) {
            // WPF throws on this assignment unless the window was opened with ShowDialog.
            DialogResult = false;
            Close();
        }

        private void DeleteButton_Click(object sender, RoutedEventArgs e) {
            DialogResult = true;
            Close();
        }
    }
}
