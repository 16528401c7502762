/*
 * Wraps an Action as an ICommand whose availability is a settable flag. Changing IsEnabled raises
 * CanExecuteChanged so bound controls query CanExecute again.
 */
using System;
using System.Windows.Input;
using JetBrains.Annotations;

// ReSharper disable once CheckNamespace
namespace Cognex.Designer.Sequences.IDE.Playback
{
    /// <summary>
    /// Very simple implementation of ICommand that only has an Action to do.
    /// </summary>
    [PublicAPI]
    internal class SimpleAction : ICommand
    {
        private readonly Action action;
        private bool isEnabled;

        public SimpleAction(Action action)
        {
            this.action = action;
            isEnabled = true;
        }

        public event EventHandler CanExecuteChanged;

        public bool IsEnabled
        {
            get
            {
                return isEnabled;
            }

            set
            {
                // Unchanged values return early, so listeners are notified only on real
                // transitions.
                if (value == isEnabled)
                {
                    return;
                }

                isEnabled = value;
                // A local copy keeps the handler from becoming null between the check and the
                // call.
                var handler = CanExecuteChanged;
                handler?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool CanExecute(object parameter)
        {
            return isEnabled;
        }

        public void Execute(object parameter)
        {
            // Runs even when disabled; a null action does nothing.
            action?.Invoke();
        }
    }
}
