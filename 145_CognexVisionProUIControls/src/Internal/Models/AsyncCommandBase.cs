/*
 * Base for WPF commands whose work is asynchronous. Subclasses supply CanExecute and ExecuteAsync,
 * and the synchronous ICommand.Execute forwards to them. CanExecuteChanged is tied to
 * CommandManager.RequerySuggested, so RaiseCanExecuteChanged requeries every such command, not
 * only this one.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Cognex.VisionProUI.Controls.Internal.Models
{
    public abstract class AsyncCommandBase : IAsyncCommand
    {
        public abstract bool CanExecute(object parameter);
        public abstract Task ExecuteAsync(object parameter);

        public event EventHandler CanExecuteChanged
        {
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }

        public virtual bool CanExecute()
        {
            return CanExecute(null);
        }

        public virtual Task ExecuteAsync()
        {
            return ExecuteAsync(null);
        }

        /// <summary>
        /// As async void, this returns to the caller at the first incomplete await, and no task is
        /// handed back to observe.
        /// </summary>
        public async void Execute(object parameter)
        {
            await ExecuteAsync(parameter);
        }

        public async void Execute()
        {
            await ExecuteAsync(null);
        }

        protected void RaiseCanExecuteChanged()
        {
            CommandManager.InvalidateRequerySuggested();
        }
    }
}
