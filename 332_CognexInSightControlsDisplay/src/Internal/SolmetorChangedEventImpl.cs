using System;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Holds the Changed event of a class that implements ISolmetorChangedEvent: while suspended the state
    /// flags of the changes are collected, and the last resume raises them once.
    /// </summary>
    public sealed class SolmetorChangedEventImpl
    {
        private int mChangedEventSuspended;
        private long mChangedStateFlags;
        private Type mOwnerType = typeof(object);

        public event SolmetorChangedEventHandler Changed;

        public int ChangedEventSuspended
        {
            get { return mChangedEventSuspended; }
        }

        /// <summary>The state flag names and values of the class that raised the last change.</summary>
        public StateFlagsCollection StateFlags
        {
            get { return new StateFlagsCollection(mOwnerType); }
        }

        public void SuspendChangedEvent()
        {
            mChangedEventSuspended++;
        }

        public void ResumeAndRaiseChangedEvent(object sender)
        {
            if (mChangedEventSuspended < 1)
                return;
            if (--mChangedEventSuspended == 0 && mChangedStateFlags != 0)
            {
                long flags = mChangedStateFlags;
                mChangedStateFlags = 0;
                Raise(sender, flags);
            }
        }

        public void OnChanged(object sender, long stateFlags)
        {
            if (mChangedEventSuspended == 0)
                Raise(sender, stateFlags);
            else
                mChangedStateFlags |= stateFlags;
        }

        private void Raise(object sender, long stateFlags)
        {
            if (sender != null)
                mOwnerType = sender.GetType();
            SolmetorChangedEventHandler handler = Changed;
            if (handler != null)
                handler(sender, new SolmetorChangedEventArgs(stateFlags));
        }
    }
}
