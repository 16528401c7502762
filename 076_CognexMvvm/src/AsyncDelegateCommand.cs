/*
 * Adapts Task-returning delegates to ICommand, in a parameterless form and a form that takes a
 * typed parameter. Each Invoke wraps the awaited callback in the base class's start and end
 * reports. IsExecuting therefore stays true while the task is pending, and StatusChanged fires
 * once on entry and once when the task completes or fails. The ICommand entry points go through
 * ExecuteImplementation and CanExecuteImplementation, which start Invoke without awaiting it and
 * consult the optional can-execute delegate.
 */
using System;
using System.Threading.Tasks;

namespace Cognex.Mvvm
{
    public sealed class AsyncDelegateCommand : BaseDelegateCommand
    {
        private readonly Func<Task> _executeCallback;
        /// <summary>
        /// Optional; when it is null, CanInvoke reports true.
        /// </summary>
        private readonly Func<bool> _canExecuteCallback;

        public AsyncDelegateCommand(Func<Task> executeCallback)
            : this(executeCallback, null)
        {
        }

        public AsyncDelegateCommand(Func<Task> executeCallback, Func<bool> canExecuteCallback)
        {
            // Only the execute delegate is required; the can-execute delegate may be null.
            if (executeCallback == null)
                throw new ArgumentNullException("executeCallback");

            _executeCallback = executeCallback;
            _canExecuteCallback = canExecuteCallback;
        }

        public bool CanInvoke() =>
            _canExecuteCallback == null || _canExecuteCallback();

        /// <summary>
        /// The finally block runs ReportEndExecution whether the callback's task completes, faults
        /// or is cancelled, so the execution count returns to its earlier value; any exception
        /// still reaches the caller of Invoke.
        /// </summary>
        public async Task Invoke()
        {
            try
            {
                // This sits inside the try, so a callback that throws synchronously still gets a
                // matching end report.
                ReportStartExecution();
                await _executeCallback();
            }
            finally
            {
                ReportEndExecution();
            }
        }

        // The async void here is okay. As per discussions here, exceptions here are handled very differently
        // than exceptions in Task-returning async methods:
        // https://github.com/StephenCleary/AsyncEx/blob/master/doc/AsyncCommand.md#asynchronous-commands
        // https://github.com/StephenCleary/Mvvm.Async/blob/master/Source/NotifyTaskCompletion/NotifyTaskCompletion.cs
        protected override async void ExecuteImplementation(object parameter)
            => await Invoke();

        protected override bool CanExecuteImplementation(object parameter)
            => CanInvoke();
    }

    public sealed class AsyncDelegateCommand<T> : BaseDelegateCommand
    {
        private readonly Func<T, Task> _executeCallback;
        private readonly Func<T, bool> _canExecuteCallback;

        public AsyncDelegateCommand(Func<T, Task> executeCallback)
            : this(executeCallback, null)
        {
        }

        public AsyncDelegateCommand(Func<T, Task> executeCallback, Func<T, bool> canExecuteCallback)
        {
            if (executeCallback == null)
                throw new ArgumentNullException("executeCallback");

            _executeCallback = executeCallback;
            _canExecuteCallback = canExecuteCallback;
        }

        /// <summary>
        /// The parameter is passed unchanged to the can-execute delegate; with no delegate, every
        /// value is accepted.
        /// </summary>
        public bool CanInvoke(T parameter) =>
            _canExecuteCallback == null || _canExecuteCallback(parameter);

        public async Task Invoke(T parameter)
        {
            try
            {
                ReportStartExecution();
                await _executeCallback(parameter);
            }
            finally
            {
                ReportEndExecution();
            }
        }

        // The async void here is okay. As per discussions here, exceptions here are handled very differently
        // than exceptions in Task-returning async methods:
        // https://github.com/StephenCleary/AsyncEx/blob/master/doc/AsyncCommand.md#asynchronous-commands
        // https://github.com/StephenCleary/Mvvm.Async/blob/master/Source/NotifyTaskCompletion/NotifyTaskCompletion.cs
        protected override async void ExecuteImplementation(object parameter)
            => await Invoke((T)parameter);

        /// <summary>
        /// The binding's object parameter is cast to T, so an argument that is not a T throws
        /// InvalidCastException here.
        /// </summary>
        protected override bool CanExecuteImplementation(object parameter)
            => CanInvoke((T)parameter);
    }
}
