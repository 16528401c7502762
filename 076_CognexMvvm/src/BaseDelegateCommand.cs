/*
 * Supplies the shared ICommand plumbing for the delegate commands: the explicit ICommand members
 * forward to abstract implementations, and derived classes wrap each run in ReportStartExecution
 * and ReportEndExecution. Those calls adjust an interlocked counter, so overlapping runs are
 * counted. IsExecuting stays true until the last run ends, and StatusChanged is raised after every
 * change.
 */
using System;
using System.Threading;
using System.Windows.Input;

namespace Cognex.Mvvm
{
    public abstract class BaseDelegateCommand : ICommand
    {
        /// <summary>
        /// Number of runs in progress; it changes only through Interlocked, so concurrent starts
        /// and ends are not lost.
        /// </summary>
        private volatile int _executionCount;

        protected abstract bool CanExecuteImplementation(object parameter);

        protected abstract void ExecuteImplementation(object parameter);

        public event EventHandler CanExecuteChanged;

        public bool IsExecuting =>
            _executionCount > 0;

        public event EventHandler<CommandStatusChangedEventArgs> StatusChanged;

        /// <summary>
        /// Callers must invoke this when the can-execute conditions change; the class does not
        /// raise CanExecuteChanged on its own.
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            if (this.CanExecuteChanged != null)
            {
                this.CanExecuteChanged(this, EventArgs.Empty);
            }
        }

        protected void ReportStartExecution()
        {
            int executionCount = Interlocked.Increment(ref _executionCount);
            // The flag reflects the count after the increment, so it is true after any start.
            OnStatusChanged(new CommandStatusChangedEventArgs(executionCount > 0));
        }

        protected void ReportEndExecution()
        {
            int executionCount = Interlocked.Decrement(ref _executionCount);
            // After the decrement, the flag is false only when no run remains; with two
            // overlapping runs, the first end gives true and the second gives false.
            OnStatusChanged(new CommandStatusChangedEventArgs(executionCount > 0));
        }

        protected virtual void OnStatusChanged(CommandStatusChangedEventArgs args)
        {
            if (StatusChanged != null)
            {
                StatusChanged(this, args);
            }
        }

        #region Private members

        bool ICommand.CanExecute(object parameter)
            => CanExecuteImplementation(parameter);

        void ICommand.Execute(object parameter)
            => ExecuteImplementation(parameter);

        #endregion
    }

    public class CommandStatusChangedEventArgs : EventArgs
    {
        internal CommandStatusChangedEventArgs(bool wasExecuting)
            => WasExecuting = wasExecuting;

        public bool WasExecuting { get; private set; }
    }
}
