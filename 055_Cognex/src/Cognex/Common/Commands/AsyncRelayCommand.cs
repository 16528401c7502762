using System;
using System.Threading.Tasks;

namespace Cognex.Common.Commands
{
    /// <summary>
    /// A command that runs a parameterless asynchronous action; like <see cref="RelayCommand"/>, its
    /// owner tells bindings to ask again whether it can run through <see cref="RaiseCanExecuteChanged"/>.
    /// </summary>
    public class AsyncRelayCommand : IAsyncCommand
    {
        private readonly Func<Task> _execute;
        private readonly Func<bool> _canExecute;

        public AsyncRelayCommand(Func<Task> execute, Func<bool> canExecute = null)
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

        /// <summary>Runs the action; the parameter is ignored.</summary>
        public Task ExecuteAsync(object parameter)
        {
            return _execute();
        }

        /// <summary>Runs the action from a binding; a failure is raised where the binding runs.</summary>
        public async void Execute(object parameter)
        {
            await ExecuteAsync(parameter);
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
