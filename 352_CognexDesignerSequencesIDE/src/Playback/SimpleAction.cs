/*
 * ICommand that runs a fixed Action, with enablement taken from the IsEnabled flag rather than the
 * parameter. CanExecute returns the flag, and changing the flag raises CanExecuteChanged so bound
 * controls re-query it. Execute ignores its parameter and does nothing when the action is null.
 */
using System;
using System.Threading;
using System.Windows.Input;

namespace Cognex.Designer.Sequences.IDE.Playback
{
    internal class SimpleAction : ICommand
    {
        private readonly Action _action;
        private bool _isEnabled = true;
        private EventHandler _isEnabledChanged;

        public SimpleAction(Action action)
        {
            _action = action;
        }

        public event EventHandler CanExecuteChanged
        {
            // Compare-and-swap loop: the delegate is combined with a snapshot and retried until no
            // other thread has replaced the field in between.
            add
            {
                EventHandler staticDelegate;
                var current = _isEnabledChanged;
                do
                {
                    staticDelegate = current;
                    var value2 = (EventHandler) Delegate.Combine(staticDelegate, value);
                    current = Interlocked.CompareExchange(ref _isEnabledChanged, value2, staticDelegate);
                } while (current != staticDelegate);
            }
            // Mirror of add, using Delegate.Remove.
            remove
            {
                EventHandler staticDelegate;
                var current = _isEnabledChanged;
                do
                {
                    staticDelegate = current;
                    var value2 = (EventHandler) Delegate.Remove(staticDelegate, value);
                    current = Interlocked.CompareExchange(ref _isEnabledChanged, value2, staticDelegate);
                } while (current != staticDelegate);
            }
        }

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                // Assigning the current value raises no notification.
                if (value == _isEnabled)
                    return;

                _isEnabled = value;

                // The local copy keeps a concurrent unsubscribe from nulling the handler between
                // the check and the call.
                var handler = _isEnabledChanged;
                if (handler == null)
                    return;

                handler(this, EventArgs.Empty);
            }
        }

        public bool CanExecute(object parameter)
        {
            return _isEnabled;
        }

        public void Execute(object parameter)
        {
            // Execute does not consult IsEnabled itself; only CanExecute reports the flag.
            var action = _action;
            if (action == null)
                return;

            action();
        }
    }
}
