namespace Cognex.Designer.Sequences.Internal
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;
    using Cognex.Designer.Core.Internal;
    using Cognex.Diagnostics;

    /// <summary>
    /// Exposes callers to generate tasks based on events.
    /// </summary>
    [DataContract(Name = "TaskStartGenerator")]
    [KnownType(typeof(MultiEventGenerator))]
    [KnownType(typeof(TimerGenerator))]
    [KnownType(typeof(ContinuousEventGenerator))]
    [KnownType(typeof(SingleEventGenerator))]
    public class TaskStartGenerator
    {
        /// <summary>
        /// The event has been triggered.
        /// </summary>
        private EventHandler triggered;

        /// <summary>
        /// The event trigger cannot be initalized.
        /// </summary>
        private EventHandler triggerError;

        /// <summary>
        /// Indicates whether the generator is running.
        /// </summary>
        private bool enabled;

        /// <summary>
        /// Occurs when the event has triggered sequence execution.
        /// </summary>
        public event EventHandler Triggered
        {
            // Lock-free add: the new delegate list is built from a snapshot and written back only
            // if the field still holds that snapshot, otherwise the loop retries with the value
            // another thread just stored.
            add
            {
                EventHandler assumed;
                EventHandler handler = this.triggered;
                do
                {
                    assumed = handler;
                    EventHandler newHandler = (EventHandler) Delegate.Combine(assumed, value);
                    // CompareExchange returns the value that was in the field; when it differs
                    // from the snapshot another thread won the race and the combine must be
                    // redone.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.triggered, newHandler, assumed);
                }
                while (handler != assumed);
            }

            // Same compare-and-swap loop as add, so a concurrent add or remove is never lost.
            remove
            {
                EventHandler assumed;
                EventHandler handler = this.triggered;
                do
                {
                    assumed = handler;
                    EventHandler newHandler = (EventHandler) Delegate.Remove(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.triggered, newHandler, assumed);
                }
                while (assumed != handler);
            }
        }

        /// <summary>
        /// Occurs when the event trigger cannot be initalized.
        /// </summary>
        public event EventHandler TriggerError
        {
            // Same lock-free pattern as Triggered, applied to the error event's own field.
            add
            {
                EventHandler assumed;
                EventHandler handler = this.triggerError;
                do
                {
                    assumed = handler;
                    EventHandler newHandler = (EventHandler)Delegate.Combine(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.triggerError, newHandler, assumed);
                }
                while (handler != assumed);
            }

            remove
            {
                EventHandler assumed;
                EventHandler handler = this.triggerError;
                do
                {
                    assumed = handler;
                    EventHandler newHandler = (EventHandler)Delegate.Remove(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.triggerError, newHandler, assumed);
                }
                while (assumed != handler);
            }
        }

        /// <summary>
        /// Gets or sets whether the task generator is running.
        /// </summary>
        [DataMember(Order = 1)]
        public bool Enabled
        {
            get
            {
                return this.enabled;
            }

            set
            {
                // The hook runs on every set, even when the value does not change, and also while
                // a deserializer assigns the saved value.
                this.enabled = value;
                this.OnEnabledChanged();
            }
        }

        /// <summary>
        /// Triggers the generation of a new task.
        /// </summary>
        protected void NotifyTrigger()
        {
            // The field is read once into a local, so the check and the call use the same delegate.
            EventHandler handler = this.triggered;
            if (handler != null)
            {
                // Handlers run on the thread that called this method; in MultiEventGenerator that
                // is the thread that completed the set of events.
                handler(this, new EventArgs());
            }
        }

        /// <summary>
        /// Indicate to the caller that the generator cannot be initalized.
        /// </summary>
        protected void NotifyTriggerError()
        {
            // The field is read twice here, once for the check and once for the call.
            if (this.triggerError != null)
            {
                this.triggerError(this, new EventArgs());
            }
        }

        /// <summary>
        /// Called when the enabled status changed.
        /// </summary>
        protected virtual void OnEnabledChanged()
        {
        }
    }
}
