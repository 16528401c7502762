using System;
using System.Windows.Input;

namespace Cognex.Designer.UI.Utils
{
    /// <summary>
    /// A command whose delegates take a parameter of type T; WPF asks again whether it can run
    /// whenever the command manager suggests it. A null parameter is passed on as T's default.
    /// </summary>
    public class RelayCommand<T> : ICommand
    {
        private readonly Action<T> execute;
        private readonly Predicate<T> canExecute;

        public RelayCommand(Action<T> execute, Predicate<T> canExecute = null)
        {
            this.execute = execute ?? throw new ArgumentNullException(nameof(execute));
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        /// <summary>True when the command has no predicate or its predicate accepts the parameter.</summary>
        public bool CanExecute(object parameter)
        {
            return this.canExecute == null || this.canExecute(Convert(parameter));
        }

        public void Execute(object parameter)
        {
            this.execute(Convert(parameter));
        }

        private static T Convert(object parameter) => parameter == null ? default(T) : (T)parameter;
    }
}
