using System.Windows.Input;

namespace Cognex.Extensions
{
    /// <summary>
    /// Runs a command only where it can run (part 042's cell name panel and acquire dialog call it; no part held it).
    /// </summary>
    public static class CommandExtensions
    {
        /// <summary>
        /// Executes the command with the parameter when the command is set and its CanExecute allows it; otherwise
        /// does nothing.
        /// </summary>
        public static void SafeExecute(this ICommand command, object parameter = null)
        {
            if (command != null && command.CanExecute(parameter))
            {
                command.Execute(parameter);
            }
        }
    }
}
