using System;
using MivaNix;

namespace Cognex.VisionProUI.Implementation.Internal
{
    /// <summary>
    /// Suspends an object's Changed event while it lives; disposing resumes it, which raises the changes collected meanwhile once.
    /// </summary>
    public sealed class ChangedEventSuspender : IDisposable
    {
        private IChangedEvent _suspended;

        public ChangedEventSuspender(IChangedEvent suspendableObject)
        {
            if (suspendableObject == null)
                throw new System.ArgumentNullException("suspendableObject");
            suspendableObject.SuspendChangedEvent();
            _suspended = suspendableObject;
        }

        public void Dispose()
        {
            IChangedEvent suspended = _suspended;
            _suspended = null;
            if (suspended != null)
                suspended.ResumeAndRaiseChangedEvent();
        }
    }
}
