using System;
using System.Windows.Input;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

namespace Cognex.Explorer.ViewModels
{
    /// <summary>
    /// Runs an async delegate and reports itself unavailable while a previous run is still in
    /// progress, so a second click cannot start overlapping work.
    /// </summary>
    public class AsyncCommand : ICommand
    {
        #region Fields
        private readonly Func<bool> _canExecute;
        private bool _isExecuting;
        private readonly Func<Task> _execute;
        #endregion
        public AsyncCommand(Func<Task> execute, Func<bool> canExecute)
        {
            _execute = execute;
            _canExecute = canExecute;
        }
        public bool CanExecute(object parameter)
        {
            // Both conditions must hold; _canExecute is called on every requery, so it should be
            // cheap.
            return !_isExecuting && _canExecute();
        }
        public event EventHandler CanExecuteChanged
        {
            add
            {
                // Subscribers rely on WPF's global requery, so button state refreshes on input or
                // focus changes rather than only through OnCanExecuteChanged.
                CommandManager.RequerySuggested += value;
            }

            remove
            {
                CommandManager.RequerySuggested -= value;
            }
        }
        /// <summary>
        /// Exceptions from the task propagate out of this async void method after the finally block
        /// has reset the flag.
        /// </summary>
        public async void Execute(object parameter)
        {
            _isExecuting = true;
            OnCanExecuteChanged();
            try
            {
                await _execute();
            }
            finally
            {
                // Resetting in finally keeps the command usable after _execute throws.
                _isExecuting = false;
                OnCanExecuteChanged();
            }
        }
        /// This provides a virtual method allowing for modification of the behavior when 
        /// this command's CanExecute triggers actions in the UI.
        /// 
        /// The default behavior of this class is to do nothing. Derived types should override
        /// this method if they intend for the CanExecute triggers to cause actions in the UI.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void OnCanExecuteChanged()
        {
        }
    }
}
