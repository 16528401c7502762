/*
 * Shows a modal password prompt and tells its caller whether the user accepted or rejected it. The
 * constructor binds two app commands to one shared pair of handlers: accept sets DialogResult to
 * true and reject sets it to false, and each then closes the window. The entered password is
 * exposed as a SecureString taken from the password box.
 */
using System.Security;
using System.Windows;
using System.Windows.Input;
using Cognex.Launcher.Controls.Wpf.Common;

namespace Cognex.Launcher.Controls.Wpf.Windows
{
    public partial class PasswordPromptWindow : Window
    {
        public PasswordPromptWindow()
        {
            this.InitializeComponent();
            // Both bindings share the same handlers, so Executed must tell the commands apart by
            // e.Command.
            this.CommandBindings.Add(this.CreateCommandBinding(AppCommands.CloseWithAcceptResult));
            this.CommandBindings.Add(this.CreateCommandBinding(AppCommands.CloseWithRejectResult));
        }

        public SecureString Password { get { return this.PasswordTextBox.SecurePassword; } }

        private CommandBinding CreateCommandBinding(RoutedCommand command)
        {
            var binding = new CommandBinding();
            binding.Command = command;
            binding.CanExecute += this.PasswordPromptWindow_CanExecute;
            binding.Executed += this.PasswordPromptWindow_Executed;

            return binding;
        }

        private void PasswordPromptWindow_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // since this is a modal window, the DialogResult needs to be set in order
            // to have "ShowDialog()" return a value.
            if (e.Command == AppCommands.CloseWithAcceptResult)
            {
                this.DialogResult = true;
                this.Close();
            }
            else if (e.Command == AppCommands.CloseWithRejectResult)
            {
                this.DialogResult = false;
                this.Close();
            }
        }

        private void PasswordPromptWindow_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Always true, so this window never disables either command.
            e.CanExecute = true;
        }
    }
}
