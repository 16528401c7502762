/*
 * Generic ICommand that passes Execute and CanExecute to the supplied delegates, casting the
 * parameter to T, so a parameter of another type throws InvalidCastException.
 */
using System.Windows.Input;
using System;

namespace Cognex.Explorer.ViewModels
{
    public class RelayCommand<T> : ICommand
    {
        readonly Action<T> _execute;
        readonly Predicate<T> _canExecute;

        public RelayCommand(Action<T> execute) : this(execute, null) {}

        public RelayCommand(Action<T> execute, Predicate<T> canExecute)
        {
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }

            _execute = execute;
            _canExecute = canExecute;
        }

        public bool CanExecute(object parameter)
        {
            // Without a predicate, the command can always execute.
            return _canExecute == null ? true : _canExecute((T)parameter);
        }

        public event EventHandler CanExecuteChanged
        {
            // Change notification comes only from the WPF CommandManager requery, so bound
            // controls call CanExecute again whenever the command manager suggests it.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public void Execute(object parameter)
        {
            _execute((T)parameter);
        }
    }
}
