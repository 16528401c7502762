using System.ComponentModel;

namespace Cognex.VisionPro.Implementation
{
    /// <summary>
    /// A Component that raises the Changed event with state flags, in the same way as
    /// CogChangedEventBase does for plain objects.
    /// </summary>
    public class CogChangedEventComponentBase : Component, ICogChangedEvent
    {
        private CogChangedEventImpl _ChangedEvent = new CogChangedEventImpl();

        public event CogChangedEventHandler Changed
        {
            add { _ChangedEvent.Changed += value; }
            remove { _ChangedEvent.Changed -= value; }
        }

        protected const long SfNextSf = 1 << 0;

        public void SuspendChangedEvent()
        {
            _ChangedEvent.SuspendChangedEvent();
        }

        public void ResumeAndRaiseChangedEvent()
        {
            _ChangedEvent.ResumeAndRaiseChangedEvent(this);
        }

        [Browsable(false)]
        public int ChangedEventSuspended
        {
            get { return _ChangedEvent.ChangedEventSuspended; }
        }

        [Browsable(false)]
        public StateFlagsCollection StateFlags
        {
            get { return _ChangedEvent.StateFlags; }
        }

        protected void OnChanged(long stateFlags)
        {
            OnChanged(new CogChangedEventArgs(stateFlags));
        }

        protected virtual void OnChanged(CogChangedEventArgs eventArgs)
        {
            _ChangedEvent.OnChanged(this, eventArgs);
        }
    }
}
