using System;
using System.Windows.Input;

namespace Cognex.Common.Commands
{
    /// <summary>
    /// A command that runs a parameterless action; its owner tells bindings to ask again whether it
    /// can run through <see cref="RaiseCanExecuteChanged"/>.
    /// </summary>
    public class RelayCommand : ICommand
    {
        private readonly Action _execute;
        private readonly Func<bool> _canExecute;

        public RelayCommand(Action execute, Func<bool> canExecute = null)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        /// <summary>True when the command has no condition or its condition holds; the parameter is ignored.</summary>
        public bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute();
        }

        public void Execute(object parameter)
        {
            _execute();
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
