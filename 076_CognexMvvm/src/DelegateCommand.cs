/*
 * Synchronous counterparts of the async commands, wrapping an Action and an optional can-execute
 * predicate as an ICommand in parameterless and typed-parameter forms. Invoke runs the action
 * between the base class's start and end reports. IsExecuting is therefore true only while the
 * call runs, and StatusChanged fires twice per run.
 */
using System;

namespace Cognex.Mvvm
{
    public sealed class DelegateCommand : BaseDelegateCommand
    {
        private readonly Action _executeCallback;

        /// <summary>
        /// Optional; null means the command can always execute.
        /// </summary>
        private readonly Func<bool> _canExecuteCallback;

        public DelegateCommand(Action executeCallback)
            : this(executeCallback, null)
        {
        }

        public DelegateCommand(Action executeCallback, Func<bool> canExecuteCallback)
        {
            if (executeCallback == null)
                throw new ArgumentNullException("executeCallback");

            _executeCallback = executeCallback;
            _canExecuteCallback = canExecuteCallback;
        }

        public bool CanInvoke() =>
            _canExecuteCallback == null || _canExecuteCallback();

        /// <summary>
        /// The finally block decrements the execution count even when the action throws, and the
        /// exception then propagates to the caller.
        /// </summary>
        public void Invoke()
        {
            try
            {
                ReportStartExecution();
                _executeCallback();
            }
            finally
            {
                ReportEndExecution();
            }
        }

        /// <summary>
        /// Reached through the explicit ICommand.Execute; the parameter is ignored in this form.
        /// </summary>
        protected override void ExecuteImplementation(object parameter) =>
            Invoke();

        protected override bool CanExecuteImplementation(object parameter) =>
            CanInvoke();
    }

    public sealed class DelegateCommand<T> : BaseDelegateCommand
    {
        private readonly Action<T> _executeCallback;
        private readonly Func<T, bool> _canExecuteCallback;

        public DelegateCommand(Action<T> executeCallback)
            : this(executeCallback, null)
        {
        }

        public DelegateCommand(Action<T> executeCallback, Func<T, bool> canExecuteCallback)
        {
            if (executeCallback == null)
                throw new ArgumentNullException("executeCallback");

            _executeCallback = executeCallback;
            _canExecuteCallback = canExecuteCallback;
        }

        public bool CanInvoke(T parameter)
            => _canExecuteCallback == null || _canExecuteCallback(parameter);

        public void Invoke(T parameter)
        {
            try
            {
                ReportStartExecution();
                _executeCallback(parameter);
            }
            finally
            {
                ReportEndExecution();
            }
        }

        /// <summary>
        /// The bound object is cast to T; an argument of another type throws InvalidCastException
        /// before any status is reported.
        /// </summary>
        protected override void ExecuteImplementation(object parameter)
            => Invoke((T)parameter);

        protected override bool CanExecuteImplementation(object parameter)
            => CanInvoke((T)parameter);
    }
}
