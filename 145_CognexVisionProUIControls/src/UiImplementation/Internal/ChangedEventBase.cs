using System.ComponentModel;
using MivaNix;

namespace Cognex.VisionProUI.Implementation.Internal
{
    /// <summary>
    /// Base of the UI library's classes that raise a Changed event with state flags.
    /// </summary>
    public class ChangedEventBase : IChangedEvent
    {
        private readonly ChangedEventImpl _changedEvent = new ChangedEventImpl();

        protected const long SfNextSf = 1L;

        public event System.EventHandler<ChangedEventArgs> Changed
        {
            add { _changedEvent.Changed += value; }
            remove { _changedEvent.Changed -= value; }
        }

        [Browsable(false)]
        public int ChangedEventSuspended
        {
            get { return _changedEvent.ChangedEventSuspended; }
        }

        public void SuspendChangedEvent()
        {
            _changedEvent.SuspendChangedEvent();
        }

        public void ResumeAndRaiseChangedEvent()
        {
            _changedEvent.ResumeAndRaiseChangedEvent(this);
        }

        protected void OnChanged(long stateFlags)
        {
            OnChanged(new ChangedEventArgs(stateFlags));
        }

        protected virtual void OnChanged(ChangedEventArgs e)
        {
            _changedEvent.OnChanged(this, e);
        }
    }
}
