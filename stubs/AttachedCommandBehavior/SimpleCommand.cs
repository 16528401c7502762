// Stands in for AttachedCommandBehavior.SimpleCommand: an ICommand whose Execute and CanExecute are delegates that
// the caller sets; without a CanExecuteDelegate the command can always run.
using System;
using System.Windows.Input;

namespace AttachedCommandBehavior
{
    public class SimpleCommand : ICommand
    {
        public Predicate<object> CanExecuteDelegate { get; set; }

        public Action<object> ExecuteDelegate { get; set; }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return CanExecuteDelegate == null || CanExecuteDelegate(parameter);
        }

        public void Execute(object parameter)
        {
            ExecuteDelegate?.Invoke(parameter);
        }
    }
}
