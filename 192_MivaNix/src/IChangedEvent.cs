using System;

namespace MivaNix
{
    /// <summary>
    /// An object that raises <see cref="Changed"/> when its settable data changes; the event can be
    /// suspended and resumed.
    /// </summary>
    public interface IChangedEvent
    {
        /// <summary> Occurs when the object's settable data changes. </summary>
        event EventHandler<ChangedEventArgs> Changed;

        /// <summary> The number of times the Changed event has been suspended; zero when it is not. </summary>
        int ChangedEventSuspended { get; }

        /// <summary> Resumes change event notification and raises a change event. </summary>
        void ResumeAndRaiseChangedEvent();

        /// <summary> Suspends change event notification. </summary>
        void SuspendChangedEvent();
    }
}
