using System;
using System.Threading;
using System.Threading.Tasks;

namespace Cognex.VisionProUI.Controls.Internal.Models
{
    /// <summary>
    /// A command that runs asynchronous work with a cancellation token and keeps its result; it can run while its
    /// condition holds and it is not already running. No part held it: written from its callers (284's edit view
    /// model) on this folder's AsyncCommandBase.
    /// </summary>
    public class AsyncCommand<TResult> : AsyncCommandBase
    {
        private readonly Func<CancellationToken, Task<TResult>> _command;
        private readonly Func<bool> _canExecute;
        private CancellationTokenSource _cancellation;

        public AsyncCommand(Func<CancellationToken, Task<TResult>> command, Func<bool> canExecute = null)
        {
            _command = command ?? throw new ArgumentNullException(nameof(command));
            _canExecute = canExecute;
        }

        public bool IsExecuting => _cancellation != null;

        public TResult Result { get; private set; }

        public override bool CanExecute(object parameter)
        {
            return !IsExecuting && (_canExecute == null || _canExecute());
        }

        public override async Task ExecuteAsync(object parameter)
        {
            _cancellation = new CancellationTokenSource();
            RaiseCanExecuteChanged();
            try
            {
                Result = await _command(_cancellation.Token);
            }
            finally
            {
                _cancellation.Dispose();
                _cancellation = null;
                RaiseCanExecuteChanged();
            }
        }

        /// <summary>Cancels the token of the running work.</summary>
        public void Cancel()
        {
            _cancellation?.Cancel();
        }
    }
}
