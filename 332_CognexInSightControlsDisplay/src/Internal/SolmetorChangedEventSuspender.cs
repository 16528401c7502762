// Written for this project: no part holds SolmetorChangedEventSuspender, which the display's
// data-binding tree node uses. Like the tool library's changed-event suspender: it suspends the
// object's Changed event for a using block, and the end of the block resumes it (raising the
// collected changes once).
using System;

namespace Cognex.InSight.Controls.Display.Internal
{
    public sealed class SolmetorChangedEventSuspender : IDisposable
    {
        private readonly ISolmetorChangedEvent mObject;
        private bool mDisposed;

        public SolmetorChangedEventSuspender(ISolmetorChangedEvent suspendableObject)
        {
            mObject = suspendableObject;
            if (mObject != null)
                mObject.SuspendChangedEvent();
        }

        public void Dispose()
        {
            if (mDisposed || mObject == null)
                return;
            mDisposed = true;
            mObject.ResumeAndRaiseChangedEvent();
        }
    }
}
