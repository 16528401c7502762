using MivaNix;

namespace Cognex.VisionProUI.Implementation.Internal
{
    /// <summary>
    /// Holds a Changed event for a class that raises it: suspending collects the state flags, resuming raises them once.
    /// </summary>
    public sealed class ChangedEventImpl
    {
        public event System.EventHandler<ChangedEventArgs> Changed;

        private int _changedEventSuspended;
        private long _changedStateFlags;

        public int ChangedEventSuspended
        {
            get { return _changedEventSuspended; }
        }

        public void SuspendChangedEvent()
        {
            _changedEventSuspended++;
        }

        public void ResumeAndRaiseChangedEvent(object sender)
        {
            if (_changedEventSuspended < 1)
                return;
            --_changedEventSuspended;
            if (_changedEventSuspended == 0 && _changedStateFlags != 0)
            {
                long flags = _changedStateFlags;
                _changedStateFlags = 0;
                System.EventHandler<ChangedEventArgs> handler = Changed;
                if (handler != null)
                    handler(sender, new ChangedEventArgs(flags));
            }
        }

        public void OnChanged(object sender, long stateFlags)
        {
            OnChanged(sender, new ChangedEventArgs(stateFlags));
        }

        public void OnChanged(object sender, ChangedEventArgs e)
        {
            if (_changedEventSuspended == 0)
            {
                System.EventHandler<ChangedEventArgs> handler = Changed;
                if (handler != null)
                    handler(sender, e);
            }
            else
                _changedStateFlags |= e.StateFlags;
        }
    }
}
