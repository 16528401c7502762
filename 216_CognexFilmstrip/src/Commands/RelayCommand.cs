namespace Cognex.Filmstrip.Commands
{
    using System;
    using System.Diagnostics;
    using System.Windows.Input;

    /// <summary>
    /// An class that contains a method to be called when the corresponding ICommand 
    /// is invoked with a parameter passed in
    /// </summary>
    public sealed class RelayCommand<T> : ICommand
    {
        private readonly Action<T> _executeMethod;
        private readonly Predicate<T> _canExecuteMethod;

        /// <summary>
        /// Initializes a new instance of the <see cref="RelayCommand{T}"/> class.
        /// </summary>
        /// <param name="executeMethod">The execute method.</param>
        public RelayCommand(Action<T> executeMethod)
            : this(executeMethod, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RelayCommand{T}"/> class.
        /// </summary>
        /// <param name="executeMethod">The execute method.</param>
        /// <param name="canExecuteMethod">The can execute method.</param>
        /// <exception cref="ArgumentNullException">The 'executeMethod' is null.</exception>
        public RelayCommand(Action<T> executeMethod, Predicate<T> canExecuteMethod)
        {
            _executeMethod = executeMethod ?? throw new ArgumentNullException(nameof(executeMethod), @"Delegate commands can not be null");
            _canExecuteMethod = canExecuteMethod;
        }

        /// <summary>
        /// Occurs when [can execute changed].
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add
            {
                // Without a predicate CanExecute is always true, so no requery subscription is
                // needed and handlers are silently ignored.
                if (_canExecuteMethod != null)
                {
                    // CommandManager holds RequerySuggested handlers weakly, so callers must keep
                    // their own reference to the delegate for it to keep firing.
                    CommandManager.RequerySuggested += value;
                }
            }

            remove
            {
                if (_canExecuteMethod != null)
                {
                    CommandManager.RequerySuggested -= value;
                }
            }
        }

        /// <summary>
        /// Determine if the specified parameter can execute.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns></returns>
        [DebuggerStepThrough]
        public bool CanExecute(object parameter = null)
        {
            // The cast throws InvalidCastException if the parameter is not a T; a null parameter
            // becomes default(T) for reference types but throws for value types.
            return _canExecuteMethod == null || _canExecuteMethod((T)parameter);
        }

        /// <summary>
        /// Executes the specified parameter.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        public void Execute(object parameter = null)
        {
            // Same cast rule as CanExecute: a null parameter with a value-type T throws.
            _executeMethod((T)parameter);
        }
    }
}
