using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Iceberg.Utils.Commands
{
    /// <summary>A command that runs an action, enabled while its condition holds (re-queried by WPF).</summary>
    public class RelayCommand : ICommand
    {
        private readonly Action _execute;
        private readonly Func<bool> _canExecute;

        public RelayCommand(Action execute, Func<bool> canExecute = null)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }

        public bool CanExecute(object parameter) => _canExecute?.Invoke() ?? true;

        public void Execute(object parameter) => _execute();
    }

    /// <summary>
    /// A command that runs asynchronous work and keeps its result; it is disabled while the work runs, and
    /// <see cref="Cancel"/> cancels the token the work was given.
    /// </summary>
    public class AsyncCommand<TResult> : ICommand
    {
        private readonly Func<CancellationToken, Task<TResult>> _execute;
        private CancellationTokenSource _cancellation;

        public AsyncCommand(Func<CancellationToken, Task<TResult>> execute)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
        }

        public bool IsExecuting => _cancellation != null;

        public TResult Result { get; private set; }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) => !IsExecuting;

        public async void Execute(object parameter) => await ExecuteAsync();

        public async Task<TResult> ExecuteAsync()
        {
            _cancellation = new CancellationTokenSource();
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
            try
            {
                Result = await _execute(_cancellation.Token);
                return Result;
            }
            finally
            {
                _cancellation.Dispose();
                _cancellation = null;
                CanExecuteChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void Cancel() => _cancellation?.Cancel();
    }
}
