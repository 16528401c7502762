using System;
using Cognex.Designer.Core.Tags.Internal;

namespace Cognex.Designer.Implementation.Tags.Sources
{
    /// <summary>
    /// Tag source serving a local value
    /// </summary>
    internal class LocalTagSource : IMemoryTagSource
    {
        /// <summary>
        /// Guards the compare-and-store in SetValue so that two writers of the same new value
        /// cannot both see a change and both raise events.
        /// </summary>
        private readonly object syncRoot = new object();
        private object value;

        /// <summary>
        /// Initializes a new instance of the LocalTagSource class.
        /// </summary>
        /// <param name="defaultValue">Default value to use</param>
        public LocalTagSource(object defaultValue)
        {
            this.value = defaultValue;
        }

        /// <summary>
        /// Occurs immediately after the value of a tag has been changed.
        /// </summary>
        public event EventHandler<Designer.Core.Tags.ValueChangedEventArgs> HighPriorityValueChanged;

        /// <summary>
        /// Occurs after the value of a tag has been changed.
        /// </summary>
        public event EventHandler<Designer.Core.Tags.ValueChangedEventArgs> LowPriorityValueChanged;

        /// <summary>
        /// Gets a value indicating whether the tag source is connected, i.e. the value can be read
        /// and be written to.
        /// </summary>
        public bool IsConnected
        {
            // The value is held in memory, so the source is always readable and writable.
            get { return true; }
        }

        /// <summary>
        /// Gets or sets the memory tag this tag source instance is associated with.
        /// </summary>
        public IMemoryTag Owner { get; set; }

        /// <summary>
        /// Gets the current value from the tag source
        /// </summary>
        /// <returns>Current tag value</returns>
        public object GetValue()
        {
            return this.value;
        }

        /// <summary>
        /// Sets the value in the tag source
        /// </summary>
        /// <param name="value">New value to set</param>
        public void SetValue(object value)
        {
            // The value is compared and stored under the lock. Events are raised only after the
            // lock is released, so handlers never run while it is held.
            lock (this.syncRoot)
            {
                // Equals handles null on either side. Setting an equal value changes nothing and
                // raises no events.
                if (Equals(this.value, value))
                {
                    return;
                }

                this.value = value;
            }

            // Both events share one args instance. High-priority handlers always run before
            // low-priority ones.
            var args = new Designer.Core.Tags.ValueChangedEventArgs(value);
            this.OnHighPriorityValueChanged(args);
            this.OnLowPriorityValueChanged(args);
        }

        /// <summary>
        /// Raises the <see cref="HighPriorityValueChanged"/> event.
        /// </summary>
        /// <param name="e">Event arguments passed along with the event.</param>
        protected virtual void OnHighPriorityValueChanged(Designer.Core.Tags.ValueChangedEventArgs e)
        {
            this.HighPriorityValueChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Raises the <see cref="LowPriorityValueChanged"/> event.
        /// </summary>
        /// <param name="e">Event arguments passed along with the event</param>
        protected virtual void OnLowPriorityValueChanged(Designer.Core.Tags.ValueChangedEventArgs e)
        {
            this.LowPriorityValueChanged?.Invoke(this, e);
        }
    }
}
