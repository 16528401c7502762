using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using JetBrains.Annotations;

namespace Cognex.Controls.Commands
{
    /// <summary>
    /// Defines a basic implementation of <see cref="ICommand" />.
    /// </summary>
    public abstract class BaseCommand : ICommand
    {
        /// <summary>Allows clients to refresh the command manually to re-trigger the <see cref="CanExecuteChanged" /> event.</summary>
        public void Refresh()
        {
            // CanExecuteChanged is raised only when Refresh is called; the base class never raises
            // it on its own.
            this.CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Defines the method that determines whether the command can execute in its current state.</summary>
        /// <param name="parameter">Data used by the command. If the command does not require data to be passed, this object can be set to null.</param>
        /// <returns>True if this command can be executed; otherwise, false.</returns>
        public bool CanExecute(object parameter)
        {
            return this.InternalCanExecute(parameter);
        }

        /// <summary>Defines the method to be called when the command is invoked.</summary>
        /// <param name="parameter">Data used by the command. If the command does not require data to be passed, this object can be set to null.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        public void Execute(object parameter)
        {
            // Execute ignores whether Invoke succeeded, so a command that is disabled or throws is
            // silently skipped.
            this.Invoke(parameter);
        }

        /// <summary>Defines the method to be called when the command is invoked.</summary>
        /// <param name="parameter">Data used by the command. If the command does not require data to be passed, this object can be set to null.</param>
        /// <returns>True if the command was able to be invoked; otherwise, false.</returns>
        public bool Invoke(object parameter)
        {
            try
            {
                // CanExecute is checked again at invoke time, so a caller cannot run a command
                // that is currently disabled.
                if (!this.CanExecute(parameter))
                {
                    return false;
                }

                this.InternalExecute(parameter);
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions from either CanExecute or the execute step are swallowed. They are
                // written only to debug output, and the method returns false.
                Debug.WriteLine(ex);
            }

            return false;
        }

        /// <summary>Defines the method that determines whether the command can execute in its current state.</summary>
        /// <param name="parameter">Data used by the command. If the command does not require data to be passed, this object can be set to null.</param>
        /// <returns>True if this command can be executed; otherwise, false.</returns>
        protected abstract bool InternalCanExecute(object parameter);

        /// <summary>Defines the method to be called when the command is invoked.</summary>
        /// <param name="parameter">Data used by the command. If the command does not require data to be passed, this object can be set to null.</param>
        protected abstract void InternalExecute(object parameter);

        /// <summary>Occurs when changes occur that affect whether or not the command should execute.</summary>
        public event EventHandler CanExecuteChanged;
    }
}
