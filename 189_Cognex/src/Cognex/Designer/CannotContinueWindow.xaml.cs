/*
 * Shows a message given at construction in a window whose exit button closes it.
 */
using System.Windows;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer
{
    /// <summary>
    /// Interaction logic for CannotContinueWindow.xaml
    /// </summary>
    public partial class CannotContinueWindow : Window
    {
        /// <summary>
        /// Guards LoadLayout so the exit handler is attached only once, so one click never calls
        /// Close twice.
        /// </summary>
        private bool _layoutLoaded = false;

        public CannotContinueWindow(string message)
        {
            this.InitializeComponent();

            this.MessageTextBlock.Text = message;

            // Runs after InitializeComponent, because btnExit exists only once the XAML has
            // loaded.
            this.LoadLayout();
        }

        private void LoadLayout()
        {
            if (!_layoutLoaded)
            {
                this.btnExit.Click += delegate(object exit_sender, RoutedEventArgs exit_e)
                {
                    this.Close();
                };

                _layoutLoaded = true;
            }
        }
    }
}
