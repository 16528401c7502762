using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Cognex.Designer.Recipes.IDE.Internal.Utils.Async
{
    /// <summary>
    /// An async version of the WPF ICommand.
    /// </summary>
    public interface IAsyncCommand : ICommand
    {
        Boolean CanExecute();

        Task ExecuteAsync();
    }

    /// <summary>
    /// Base class for async command implementations.
    /// </summary>
    public abstract class AsyncCommandBase : IAsyncCommand
    {
        public event EventHandler CanExecuteChanged
        {
            // Subscribers are handed to the WPF CommandManager, so bound controls requery
            // CanExecute whenever it suggests a requery.
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }


        public abstract Boolean CanExecute(Object parameter);
        public virtual Boolean CanExecute()
        {
            return CanExecute(null);
        }

        public abstract Task ExecuteAsync(Object parameter);
        public virtual Task ExecuteAsync()
        {
            return ExecuteAsync(null);
        }

        /// <summary>
        /// AsyncExecute is an async function called by ICommand.Execute
        /// </summary>
        public async void Execute(Object parameter)
        {
            await ExecuteAsync(parameter);
        }

        /// <summary>
        /// AsyncExecute is an async function called by IAsyncCommand
        /// </summary>
        public async void Execute()
        {
            await ExecuteAsync();
        }

        protected void RaiseCanExecuteChanged()
        {
            // Raises RequerySuggested for every command, not only this one.
            CommandManager.InvalidateRequerySuggested();
        }
    }
}
