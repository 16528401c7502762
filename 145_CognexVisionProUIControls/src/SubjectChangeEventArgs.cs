using System;

namespace Cognex.VisionProUI.Controls
{
/// <summary>
/// Passed as an argument in events related to subject modification
/// </summary>
public class SubjectChangeEventArgs : EventArgs
{
    /// <summary>
    /// Possible reasons that the subject can change.
    /// </summary>
    public enum SubjectChangeTriggerConstants
    {
        /// <summary>
        /// The subject was changed externally from the custom control
        /// </summary>
        External,
        /// <summary>
        /// The custom control is responding to either a Reset button click
        /// or the the control's Reset method
        /// </summary>
        Reset,
        /// <summary>
        /// The custom control is responding to either a Persistence button click
        /// or the the control's Persist method
        /// </summary>
        Persistence,
        /// <summary>
        /// The custom control is responding to a type of event that
        /// is not defined in this enumeration. The event precipitating
        /// this call can be found in the control's documentation.
        /// </summary>
        UserDefined,
    }
    /// <summary>
    /// Construct the event class
    /// </summary>
    /// <param name="cause">Cause of event</param>
    /// <param name="oldSubject">Old subject</param>
    /// <param name="newSubject">New subject</param>
    public SubjectChangeEventArgs(SubjectChangeTriggerConstants cause, Object oldSubject, Object newSubject)
            : base()
        {
            // These readonly fields are assigned only here, so handlers cannot alter them. Either
            // subject may be null, because no argument is checked. OldSubject is the value before
            // the change and NewSubject the value after it.
            Cause = cause;
            OldSubject = oldSubject;
            NewSubject = newSubject;
        }
    /// <summary>
    /// Cause of this event.
    /// </summary>
    public readonly SubjectChangeTriggerConstants Cause;
    /// <summary>
    /// Reference to the passed new subject.
    /// </summary>
    public readonly Object NewSubject;
    /// <summary>
    /// Reference to the old (current) subject.
    /// </summary>
    public readonly Object OldSubject;
}
}
