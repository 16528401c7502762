/*
 * WPF window code-behind that exposes its username box, password box and auto-login check box as
 * properties. The apply button closes the window with a true result only when a username has been
 * entered.
 */
using System.Windows;

namespace Cognex.Designer.Remote.IDE.Windows
{
    public partial class AutoLoginDialog : Window
    {
        public string Password
        {
            get { return PasswordTextBox.Password; }
            set { PasswordTextBox.Password = value; }
        }
        public string Username
        {
            get { return UsernameTextBox.Text; }
            set { UsernameTextBox.Text = value; }
        }
        public bool? EnableAutoLogin
        {
            get { return EnableAutoLoginCheckBox.IsChecked; }
            set { EnableAutoLoginCheckBox.IsChecked = value; }            
        }
        public AutoLoginDialog()
        {
            InitializeComponent();
        }

        private void ApplyButton_Click(object sender, RoutedEventArgs e)
        {
            // With an empty username the window stays open; setting DialogResult closes a window
            // shown with ShowDialog.
            if (!string.IsNullOrEmpty(Username))
                DialogResult = true;
        }
    }
}
