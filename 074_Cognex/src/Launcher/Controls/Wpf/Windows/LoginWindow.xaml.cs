/*
 * Presents a login dialog that collects a username and password and closes with an accept or
 * reject result. The constructor binds both close commands through one factory, so each routes to
 * the same pair of handlers. The executed handler sets DialogResult from whichever command fired
 * and then closes the window. Heading and Username turn null into an empty string, and Password is
 * read from the password box as a SecureString.
 */
using System.Security;
using System.Windows;
using System.Windows.Input;
using Cognex.Launcher.Controls.Wpf.Common;

namespace Cognex.Launcher.Controls.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for LoginWindow.xaml
    /// </summary>
    public partial class LoginWindow : Window
    {
        public LoginWindow()
        {
            InitializeComponent();

            CommandBindings.Add(CreateCommandBinding(AppCommands.CloseWithAcceptResult));
            CommandBindings.Add(CreateCommandBinding(AppCommands.CloseWithRejectResult));
        }

        public string Heading
        {
            get => Title;

            // The heading is stored as the window title.
            set => Title = value ?? string.Empty;
        }

        /// <summary>
        /// The username.
        /// </summary>
        public string Username
        {
            get => UsernameTextBox.Text;

            set => UsernameTextBox.Text = value ?? string.Empty;
        }

        /// <summary>
        /// The password.
        /// </summary>
        public SecureString Password
        {
            get => PasswordTextBox.SecurePassword;
        }

        private CommandBinding CreateCommandBinding(RoutedCommand command)
        {
            CommandBinding result = new CommandBinding();

            result.Command = command;
            result.CanExecute += OnCommandBindingCanExecute;
            result.Executed += OnCommandBindingExecuted;

            return result;
        }

        private void OnCommandBindingExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Command == AppCommands.CloseWithAcceptResult)
            {
                // DialogResult can only be set when the window was opened with ShowDialog, and it
                // becomes ShowDialog's return value.
                DialogResult = true;
                Close();
            }
            else if (e.Command == AppCommands.CloseWithRejectResult)
            {
                DialogResult = false;
                Close();
            }
        }

        private void OnCommandBindingCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Both commands are always enabled, so accepting does not depend on any field being
            // filled in.
            e.CanExecute = true;
        }
    }
}
