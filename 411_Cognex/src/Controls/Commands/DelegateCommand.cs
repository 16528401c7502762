using System;
using System.Windows.Input;
using JetBrains.Annotations;

namespace Cognex.Controls.Commands
{
    /// <summary>
    /// Defines an implementation of <see cref="ICommand" /> that uses <see cref="Action{T}" /> and <see cref="Func{T,TResult}" />.
    /// </summary>
    public sealed class DelegateCommand : BaseCommand

    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DelegateCommand" /> class.
        /// </summary>
        /// <param name="execute">The <see cref="Action{T}" /> to execute on <see cref="ICommand.Execute" />.</param>
        /// <param name="canExecute">The <see cref="Func{T,TResult}" /> to execute on <see cref="ICommand.CanExecute" />.</param>
        /// <exception cref="ArgumentNullException"><paramref name="execute" /> is <see langword="null" />.</exception>
        public DelegateCommand(Action<object> execute, Func<object, bool> canExecute = null)
        {
            // Only execute is required. A null canExecute means the command is always enabled.
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }

            this.mExecute = execute;
            this.mCanExecute = canExecute;
        }

        #region ICommand impl

        /// <summary>Answer with the <see cref="Func{T,TResult}" /> to execute when <see cref="ICommand.CanExecute" /> is invoked.</summary>
        /// <param name="parameter">Data used by the command. If the command does not require data to be passed, this object can be set to null.</param>
        /// <returns><see langword="true" /> if the command can be executing; otherwise, <see langword="false" />.</returns>
        protected override bool InternalCanExecute(object parameter)
        {
            if (this.mCanExecute == null)
            {
                // When no predicate is given, the command can always execute.
                return true;
            }

            return this.mCanExecute(parameter);
        }

        /// <summary>Answer with the <see cref="Action{T}" /> to execute when <see cref="ICommand.Execute" /> is invoked.</summary>
        /// <param name="parameter">Data used by the command. If the command does not require data to be passed, this object can be set to null.</param>
        protected override void InternalExecute(object parameter) { this.mExecute(parameter); }

        #endregion

        #region Private implementation

        /// <summary>
        /// The <see cref="Action{T}" /> to execute.
        /// </summary>
        private Action<object> mExecute;

        /// <summary>
        /// The <see cref="Func{T,TResult}" /> to execute.
        /// </summary>
        private Func<object, bool> mCanExecute;

        #endregion
    }
}
