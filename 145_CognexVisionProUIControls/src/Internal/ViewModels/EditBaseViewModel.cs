using System;
using System.Reflection;
using Vision = MivaNix;

namespace Cognex.VisionProUI.Controls.Internal.ViewModels
{
    using MivaNix;
    using System.Windows.Threading;

    /// <summary>Base view model for Tool edit controls.</summary>
    public class EditBaseViewModel<T> : MultiThreadedViewModel, ISubjectEventListener
                where T: class, IChangedEvent
    {
        #region Fields
        private readonly object _setSubjectLock = new object();
        private T _subject;
        #endregion

        /// <summary>
        /// The tool's subject of interest.
        /// </summary>
        public T Subject
        {
            get 
            { 
                return _subject; 
            }
            set 
            {
                SetSubject(value);
            }
        }

        /// <summary>
        /// Set a new Tool subject on this view model.
        /// </summary>
        protected virtual void SetSubject(T newSubject)
        {
            // An equal subject returns early, with no resubscription or notifications.
            if (object.Equals(this._subject, newSubject))
            {
                return;
            }

            // Serializes concurrent SetSubject calls, so unhook, store and hook happen as one
            // step.
            lock (_setSubjectLock)
            {
                // Remove the subscription
                if (this._subject != null)
                {
                    // Unhook first, so the old subject no longer drives this view model.
                    this._subject.Changed -= _subject_Changed;
                }

                // Keep the new value
                this._subject = newSubject;

                // Tell everybody that we have a new subject
                this.OnPropertyChanged("Subject");
                // Runs before the new subject is hooked, so overrides see the new subject but none
                // of its Changed events yet.
                this.OnSubjectChanged();

                // Subscribe for change events from the tool
                if (this._subject != null)
                {
                    this._subject.Changed += _subject_Changed;
                }
            }
        }

        /// <summary>
        /// Figure out how to get to a tool's Subject property, if any.
        /// </summary>
        protected PropertyInfo GetSubjectPropertyInfo()
        {
            return GetSubjectPropertyInfo(this.GetType());
        }

        /// <summary>
        /// Figure out how to get to a tool's Subject property, if any.
        /// </summary>
        protected PropertyInfo GetSubjectPropertyInfo(System.Type type)
        {
            // Declared-only comes first so a Subject redeclared on this type wins. Then inherited
            // public, then non-public; null if none is found.
            PropertyInfo pi = type.GetProperty("Subject", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (pi == null)
            {
                pi = type.GetProperty("Subject", BindingFlags.Public | BindingFlags.Instance);
            }
            if (pi == null)
            {
                pi = type.GetProperty("Subject", BindingFlags.NonPublic | BindingFlags.Instance);
            }
            return pi;
        }

        /// <summary>
        /// Called when tool's subject properties have changed.
        /// </summary>
        protected virtual void OnSubjectValuesChanged(object sender, Vision.ChangedEventArgs e) {  }

        /// <summary>
        /// Event handler for tool's subject property changes.
        /// </summary>
        private void _subject_Changed(object sender, System.EventArgs e)
        {
            // Changed may arrive on any thread, so the handler is queued on the dispatcher and
            // runs later. Event args that are not a ChangedEventArgs throw in the queued call.
            this.CurrentDispatcher.BeginInvoke((Action)(() => this.OnSubjectValuesChanged(sender, (Vision.ChangedEventArgs)e)), DispatcherPriority.Normal);
        }

        /// <summary>
        /// Tool's Subject property was re-assigned.
        /// </summary>
        protected virtual void OnSubjectChanged() { }

        /// <summary>
        /// This resumes the tool change notifications to the GUI.
        /// </summary>
        public virtual void ResumeEvents()
        {
            // Check if the subscription has been unadvertently removed
            if (this._subject != null)
            {
                // Remove-then-add leaves exactly one handler, however often this is called.
                this._subject.Changed -= _subject_Changed;
                this._subject.Changed += _subject_Changed;
            }
        }

        /// <summary>
        /// This tries to suspend tool change notification from flooding the GUI.
        /// </summary>
        public virtual void SuspendEvents()
        {
            if (this._subject != null)
            {
                // Changes made while detached are not replayed by ResumeEvents.
                this._subject.Changed -= _subject_Changed;
            }
        }
    }
}
