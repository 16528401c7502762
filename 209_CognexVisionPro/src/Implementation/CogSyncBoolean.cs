using System;

namespace Cognex.VisionPro.Implementation
{
    /// <summary>
    /// A flag that others watch: setting it to a new value raises Toggled (the job's running state, part 235).
    /// </summary>
    public class CogSyncBoolean : ICogSyncBoolean
    {
        private bool mValue;

        public event EventHandler Toggled;

        public bool Value
        {
            get { return mValue; }
            set
            {
                if (mValue == value)
                    return;
                mValue = value;
                EventHandler handler = Toggled;
                if (handler != null)
                    handler(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// A pulse that others watch: FireSyncPulse raises SyncPulse (the job's vision tool and acquisition runs, part 235).
    /// </summary>
    public class CogSyncPulse : ICogSyncPulse
    {
        public event EventHandler SyncPulse;

        public void FireSyncPulse()
        {
            EventHandler handler = SyncPulse;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
