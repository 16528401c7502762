/*
 * Wraps an existing tag so that callers see a separate tag with the Internal category. Its value,
 * data type, connection state and read-only flag all come from a proxy of the wrapped tag. The
 * constructor assigns that proxy through the Source property, which hooks the proxy's three
 * events. Each hook re-raises its event from this wrapper, with the wrapper as sender. The
 * wrapper's own subscriber lists live in private delegate fields that are updated lock-free with
 * compare-and-exchange loops.
 */
using System;
using System.Threading;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;

namespace Cognex.Designer.Devices.Internal
{
    internal class RedirectTag : ApplicationComponent, ITag
    {
        /// <summary>
        /// Assigning through the Source property rather than the field is what subscribes the
        /// forwarding handlers.
        /// </summary>
        public RedirectTag(ITag tag)
        {
            Source = tag.CreateProxy();
        }
        
        public event EventHandler Disconnected
        {
            add
            {
                // The add accessor takes a snapshot, builds a combined delegate and publishes it
                // only if the field still holds the snapshot. If another thread changed the field
                // in between, CompareExchange returns the newer value and the loop retries with
                // it.
                var handler0 = disconnected;
                EventHandler handler1;
                do
                {
                    handler1 = handler0;
                    var handler2 = (EventHandler)Delegate.Combine(handler1, value);
                    handler0 = Interlocked.CompareExchange(ref disconnected, handler2, handler1);
                } while (handler0 != handler1);
            }
            remove
            {
                // This uses the same retry loop as add. Removing a handler that was never added
                // leaves the delegate unchanged, so the exchange succeeds on the first pass.
                var handler0 = disconnected;
                EventHandler handler1;
                do
                {
                    handler1 = handler0;
                    var handler2 = (EventHandler)Delegate.Remove(handler1, value);
                    handler0 = Interlocked.CompareExchange(ref disconnected, handler2, handler1);
                } while (handler0 != handler1);
            }
        }

        public event EventHandler<ValueChangedEventArgs> HighPriorityValueChanged
        {
            add
            {
                var handler0 = highPriorityValueChanged;
                EventHandler<ValueChangedEventArgs> handler1;
                do
                {
                    handler1 = handler0;
                    var handler2 = (EventHandler<ValueChangedEventArgs>)Delegate.Combine(handler1, value);
                    handler0 = Interlocked.CompareExchange(ref highPriorityValueChanged, handler2, handler1);
                } while (handler0 != handler1);
            }
            remove
            {
                var handler0 = highPriorityValueChanged;
                EventHandler<ValueChangedEventArgs> handler1;
                do
                {
                    handler1 = handler0;
                    var handler2 = (EventHandler<ValueChangedEventArgs>)Delegate.Remove(handler1, value);
                    handler0 = Interlocked.CompareExchange(ref highPriorityValueChanged, handler2, handler1);
                } while (handler0 != handler1);
            }
        }

        public event EventHandler<ValueChangedEventArgs> LowPriorityValueChanged
        {
            add
            {
                var handler0 = lowPriorityValueChanged;
                EventHandler<ValueChangedEventArgs> handler1;
                do
                {
                    handler1 = handler0;
                    var handler2 = (EventHandler<ValueChangedEventArgs>)Delegate.Combine(handler1, value);
                    handler0 = Interlocked.CompareExchange(ref lowPriorityValueChanged, handler2, handler1);
                } while (handler0 != handler1);
            }
            remove
            {
                var handler0 = lowPriorityValueChanged;
                EventHandler<ValueChangedEventArgs> handler1;
                do
                {
                    handler1 = handler0;
                    var handler2 = (EventHandler<ValueChangedEventArgs>)Delegate.Remove(handler1, value);
                    handler0 = Interlocked.CompareExchange(ref lowPriorityValueChanged, handler2, handler1);
                } while (handler0 != handler1);
            }
        }

        /// <summary>
        /// The category is always reported as Internal whatever the wrapped tag's category is, and
        /// the setter discards any value assigned to it.
        /// </summary>
        public TagCategory Category
        {
            get
            {
                return TagCategory.Internal;
            }
            set
            {
            }
        }

        public Type DataType => Source.Type;

        public bool IsConnected => Source.IsConnected;

        public bool IsObsolete => false;

        public string ObsoleteInfo => string.Empty;

        public bool IsReadOnly => Source.IsReadOnly;

        /// <summary>
        /// This reaches through the proxy to the underlying tag's owner only while the proxy
        /// reports a connection; otherwise it returns null.
        /// </summary>
        public IApplicationComponent Owner => Source.IsConnected ? Source.Source.Owner : null;
        
        /// <summary>
        /// The new proxy wraps this wrapper, not the original tag, so its consumers see the
        /// Internal category.
        /// </summary>
        public ITagProxy CreateProxy()
        {
            return new TagProxy()
            {
                Source = this
            };
        }

        public object GetValue()
        {
            return Source.Value;
        }

        public void SetValue(Object value)
        {
            Source.Value = value;
        }
        
        private ITagProxy Source
        {
            get
            {
                return source;
            }
            set
            {
                // Reassigning the same proxy returns early, which keeps the forwarding handlers
                // from being subscribed twice.
                if (source == value)
                {
                    return;
                }

                // Handlers are detached from the old proxy before it is replaced, so it stops
                // forwarding into this wrapper.
                if (source != null)
                {
                    source.Disconnected -= OnSourceDisconnected;
                    source.HighPriorityValueChanged -= OnSourceHighPriorityValueChanged;
                    source.LowPriorityValueChanged -= OnSourceLowPriorityValueChanged;
                }

                source = value;
                if (source == null)
                {
                    return;
                }

                source.Disconnected += new EventHandler(OnSourceDisconnected);
                source.HighPriorityValueChanged += new EventHandler<ValueChangedEventArgs>(OnSourceHighPriorityValueChanged);
                source.LowPriorityValueChanged += new EventHandler<ValueChangedEventArgs>(OnSourceLowPriorityValueChanged);
            }
        }

        private void OnSourceDisconnected(object sender, EventArgs e)
        {
            // The field is copied to a local first, so an unsubscribe on another thread between
            // the null check and the call cannot cause a null invocation.
            var handler = disconnected;
            if (handler == null)
            {
                return;
            }
            // A fresh EventArgs is raised with this wrapper as sender, so listeners never see the
            // inner proxy.
            handler(this, new EventArgs());
        }

        private void OnSourceHighPriorityValueChanged(object sender, ValueChangedEventArgs e)
        {
            var handler = highPriorityValueChanged;
            if (handler == null)
            {
                return;
            }
            // The value-change arguments are passed on unchanged; only the sender is replaced.
            handler(this, e);
        }

        private void OnSourceLowPriorityValueChanged(object sender, ValueChangedEventArgs e)
        {
            var handler = lowPriorityValueChanged;
            if (handler == null)
            {
                return;
            }
            handler(this, e);
        }

        /// <summary>
        /// This field holds the proxy created in the constructor and is written only by the Source
        /// setter, which keeps the event subscriptions matched to it.
        /// </summary>
        private ITagProxy source;
        /// <summary>
        /// These are the delegate fields behind the custom event accessors, and they are read into
        /// locals whenever an event is raised.
        /// </summary>
        private EventHandler disconnected;
        private EventHandler<ValueChangedEventArgs> highPriorityValueChanged;
        private EventHandler<ValueChangedEventArgs> lowPriorityValueChanged;
    }
}
