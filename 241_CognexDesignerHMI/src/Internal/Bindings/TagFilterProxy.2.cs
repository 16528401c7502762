/*
 * Wraps another tag proxy and relays its connection, disconnection and value-change events through
 * its own events, while property reads and writes pass straight through to the wrapped proxy.
 * High-priority value changes are forwarded without throttling. Low-priority ones pass only when
 * at least filterRate milliseconds have elapsed since the last one forwarded, timed by a stopwatch
 * that persists across calls. Forwarding goes through virtual raise methods, so a derived class
 * can change how each kind is delivered. The Tag setter moves the four subscriptions whenever the
 * wrapped proxy is replaced.
 */
using System;
using System.Diagnostics;
using System.Threading;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;

namespace Cognex.Designer.HMI.Internal.Bindings
{
    /// <summary>
    /// Tag proxy filters to limit updates from the source tag.
    /// </summary>
    internal class TagFilterProxy : ITagProxy 
    {
        /// <summary>
        /// Minimum gap in milliseconds between forwarded low-priority events; zero or a negative
        /// value lets every event through, since elapsed time is never below it.
        /// </summary>
        private readonly int filterRate;
        /// <summary>
        /// Started at construction, so the first low-priority event is measured from creation time:
        /// with filterRate 100, an event arriving 30 ms after construction is dropped.
        /// </summary>
        private readonly Stopwatch sw = Stopwatch.StartNew();

        private ITagProxy tag = null;
        public TagFilterProxy(ITagProxy tagToFilter, int filterRate)
        {
            // Assigning through the Tag property rather than the field is what subscribes this
            // proxy to the wrapped proxy's events.
            this.Tag = tagToFilter;
            this.filterRate = filterRate;
        }

        private System.EventHandler ConnectedEventBacking;
        /// <summary>
        /// Add and remove swap the delegate without a lock: they read the current list, build a
        /// combined or reduced one, and store it with CompareExchange only if the field still holds
        /// what was read. If another thread changed it in between, the loop retries with the new
        /// value, so concurrent subscriptions are not lost; the other three events follow the same
        /// pattern.
        /// </summary>
        public event System.EventHandler Connected
        {
            add
            {
                System.EventHandler originalValue;
                System.EventHandler comparedValue;
                do
                {
                    originalValue = ConnectedEventBacking;
                    comparedValue = Interlocked.CompareExchange(ref ConnectedEventBacking, (System.EventHandler)System.Delegate.Combine(originalValue, value), originalValue);
                }
                while (originalValue != comparedValue);
            }
            // Removing the last handler leaves the field null, which the raise methods treat as
            // having no subscribers.
            remove
            {
                System.EventHandler originalValue;
                System.EventHandler comparedValue;
                do
                {
                    originalValue = ConnectedEventBacking;
                    comparedValue = Interlocked.CompareExchange(ref ConnectedEventBacking, (System.EventHandler)System.Delegate.Remove(originalValue, value), originalValue);
                }
                while (originalValue != comparedValue);
            }
        }

        private System.EventHandler DisconnectedEventBacking;
        public event System.EventHandler Disconnected
        {
            add
            {
                System.EventHandler originalValue;
                System.EventHandler comparedValue;
                do
                {
                    originalValue = DisconnectedEventBacking;
                    comparedValue = Interlocked.CompareExchange(ref DisconnectedEventBacking, (System.EventHandler)System.Delegate.Combine(originalValue, value), originalValue);
                }
                while (originalValue != comparedValue);
            }
            remove
            {
                System.EventHandler originalValue;
                System.EventHandler comparedValue;
                do
                {
                    originalValue = DisconnectedEventBacking;
                    comparedValue = Interlocked.CompareExchange(ref DisconnectedEventBacking, (System.EventHandler)System.Delegate.Remove(originalValue, value), originalValue);
                }
                while (originalValue != comparedValue);
            }
        }


        private System.EventHandler<Cognex.Designer.Core.Tags.ValueChangedEventArgs> HighPriorityValueChangedBacking;

        public event System.EventHandler<Cognex.Designer.Core.Tags.ValueChangedEventArgs> HighPriorityValueChanged
        {
            add
            {
                System.EventHandler<Cognex.Designer.Core.Tags.ValueChangedEventArgs> originalValue;
                System.EventHandler<Cognex.Designer.Core.Tags.ValueChangedEventArgs> comparedValue;
                do
                {
                    originalValue = this.HighPriorityValueChangedBacking;
                    comparedValue = Interlocked.CompareExchange(ref this.HighPriorityValueChangedBacking, (System.EventHandler<Cognex.Designer.Core.Tags.ValueChangedEventArgs>)System.Delegate.Combine(originalValue, value), originalValue);
                }
                while (originalValue != comparedValue);
            }
            remove
            {
                System.EventHandler<Cognex.Designer.Core.Tags.ValueChangedEventArgs> originalValue;
                System.EventHandler<Cognex.Designer.Core.Tags.ValueChangedEventArgs> comparedValue;
                do
                {
                    originalValue = this.HighPriorityValueChangedBacking;
                    comparedValue = Interlocked.CompareExchange(ref this.HighPriorityValueChangedBacking, (System.EventHandler<Cognex.Designer.Core.Tags.ValueChangedEventArgs>)System.Delegate.Remove(originalValue, value), originalValue);
                }
                while (originalValue != comparedValue);
            }
        }


        private System.EventHandler<Cognex.Designer.Core.Tags.ValueChangedEventArgs> LowPriorityValueChangedBacking;

        public event System.EventHandler<Cognex.Designer.Core.Tags.ValueChangedEventArgs> LowPriorityValueChanged
        {
            add
            {
                System.EventHandler<Cognex.Designer.Core.Tags.ValueChangedEventArgs> originalValue;
                System.EventHandler<Cognex.Designer.Core.Tags.ValueChangedEventArgs> comparedValue;
                do
                {
                    originalValue = this.LowPriorityValueChangedBacking;
                    comparedValue = Interlocked.CompareExchange(ref this.LowPriorityValueChangedBacking, (System.EventHandler<Cognex.Designer.Core.Tags.ValueChangedEventArgs>)System.Delegate.Combine(originalValue, value), originalValue);
                }
                while (originalValue != comparedValue);
            }
            remove
            {
                System.EventHandler<Cognex.Designer.Core.Tags.ValueChangedEventArgs> originalValue;
                System.EventHandler<Cognex.Designer.Core.Tags.ValueChangedEventArgs> comparedValue;
                do
                {
                    originalValue = this.LowPriorityValueChangedBacking;
                    comparedValue = Interlocked.CompareExchange(ref this.LowPriorityValueChangedBacking, (System.EventHandler<Cognex.Designer.Core.Tags.ValueChangedEventArgs>)System.Delegate.Remove(originalValue, value), originalValue);
                }
                while (originalValue != comparedValue);
            }
        }
        /// <summary>
        /// These properties delegate to the wrapped proxy and so need one to be set.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                return this.tag.IsConnected;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return this.tag.IsReadOnly;
            }
        }

        public ITag Source
        {
            get
            {
                return this.tag.Source;
            }
            set
            {
                this.tag.Source = value;
            }
        }

        public Handle SourceHandle
        {
            get
            {
                return this.tag.SourceHandle;
            }
            set
            {
            }
        }

        public Type Type
        {
            get
            {
                return this.tag.Type;
            }
        }

        public object Value
        {
            get
            {
                return this.tag.Value;
            }
            set
            {
                this.tag.Value = value;
            }
        }
        /// <summary>
        /// Reads the backing field once into a local, so a handler removed concurrently cannot turn
        /// the invocation into a call on null after the check.
        /// </summary>
        protected void RaiseEventHigh(object sender, Cognex.Designer.Core.Tags.ValueChangedEventArgs e)
        {
            System.EventHandler<Cognex.Designer.Core.Tags.ValueChangedEventArgs> eventHandler = this.HighPriorityValueChangedBacking;
            if (eventHandler == null)
            {
                return;
            }
            eventHandler(sender, e);
        }

        /// <summary>
        /// Invokes LowPriorityValueChanged subscribers directly; the throttle is applied earlier,
        /// in OnLowPriorityValueChanged, and a derived class can hand this method to a deferred
        /// caller, as UIUpdateProxy does.
        /// </summary>
        protected void RaiseEventLow(object sender, Cognex.Designer.Core.Tags.ValueChangedEventArgs e)
        {
            System.EventHandler<Cognex.Designer.Core.Tags.ValueChangedEventArgs> eventHandler = this.LowPriorityValueChangedBacking;
            if (eventHandler == null)
            {
                return;
            }
            eventHandler(sender, e);
        }


        /// <summary>
        /// Hooks between the wrapped proxy's events and this proxy's subscribers; by default they
        /// raise immediately on whichever thread the wrapped proxy raised on.
        /// </summary>
        protected virtual void RaiseHighPriorityEvent(object sender, Cognex.Designer.Core.Tags.ValueChangedEventArgs e)
        {
            RaiseEventHigh(sender, e);
        }

        protected virtual void RaiseLowPriorityEvent(object sender, Cognex.Designer.Core.Tags.ValueChangedEventArgs e)
        {
            RaiseEventLow(sender, e);
        }

        ITagProxy Tag
        {
            get 
            { 
                return this.tag; 
            }
            set
            {
                // Comparing references means reassigning the same proxy leaves its subscriptions
                // untouched.
                if (this.tag != value)
                {
                    // Handlers are detached from the old proxy before the field changes, so events
                    // it raises afterwards no longer reach this proxy's subscribers. Null is
                    // skipped on either side, so assigning null only detaches.
                    if (this.tag != null)
                    {
                        this.tag.Connected -= this.OnSourceConnected;
                        this.tag.Disconnected -= this.OnSourceDisconnected;
                        this.tag.HighPriorityValueChanged -= this.OnHighPriorityValueChanged;
                        this.tag.LowPriorityValueChanged -= this.OnLowPriorityValueChanged;
                    }

                    this.tag = value;

                    if (this.tag != null)
                    {
                        this.tag.Connected += OnSourceConnected;
                        this.tag.Disconnected += this.OnSourceDisconnected;
                        this.tag.HighPriorityValueChanged += OnHighPriorityValueChanged;
                        this.tag.LowPriorityValueChanged += this.OnLowPriorityValueChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Relays the original sender, so subscribers see the wrapped proxy's sender rather than
        /// this proxy.
        /// </summary>
        private void OnSourceConnected(object sender, EventArgs e)
        {
            // The field is read once into a local, so the null check and the invocation see the
            // same delegate when handlers change concurrently.
            System.EventHandler eventHandler = this.ConnectedEventBacking;
            if (eventHandler == null)
            {
                return;
            }

            eventHandler(sender, e);
        }

        private void OnSourceDisconnected(object sender, EventArgs e)
        {
            System.EventHandler eventHandler = this.DisconnectedEventBacking;
            if (eventHandler == null)
            {
                return;
            }

            eventHandler(sender, e);
        }

        /// <summary>
        /// Every high-priority change goes straight to the virtual raise method, with no
        /// throttling.
        /// </summary>
        private void OnHighPriorityValueChanged(object sender, Cognex.Designer.Core.Tags.ValueChangedEventArgs e)
        {
            RaiseHighPriorityEvent(sender, e);
        }

        private void OnLowPriorityValueChanged(object sender, Cognex.Designer.Core.Tags.ValueChangedEventArgs e)
        {
            // Drops the event when less than filterRate ms has passed since the last forwarded
            // one, and dropped values are not kept or replayed. With filterRate 100 and the timer
            // at 0, an event at 120 ms passes and restarts the timer, one at 150 ms (30 since
            // restart) is dropped, and one at 230 ms (110) passes.
            if (this.sw.Elapsed.TotalMilliseconds < this.filterRate)
            {
                return;
            }

            // Restarting before raising measures the next gap from when forwarding began, not from
            // when subscribers finish.
            this.sw.Restart();
            RaiseLowPriorityEvent(sender, e);
        }
    }
}
