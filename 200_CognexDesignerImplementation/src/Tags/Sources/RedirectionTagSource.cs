using System;
using System.Collections.Generic;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;

namespace Cognex.Designer.Implementation.Tags.Sources
{
    /// <summary>
    /// Redirection Tag Source
    /// </summary>
    public class RedirectionTagSource : IMemoryTagSource, IReferencingComponent, IDisposable
    {
        private readonly string path;
        private bool disposed;
        private ITagProxy proxy;

        /// <summary>
        /// Initializes a new instance of the RedirectionTagSource class.
        /// </summary>
        /// <param name="tagPath">Path to tag</param>
        public RedirectionTagSource(string tagPath)
        {
            this.path = tagPath;
            // Subscribing goes through the TagProxy setter, which hooks the proxy's change events
            // so they are forwarded by this source.
            this.TagProxy = Host.Tags.SubscribeToTag(tagPath);
        }

        /// <summary>
        /// Occurs immediately after the value of a tag has been changed.
        /// </summary>
        public event EventHandler<Core.Tags.ValueChangedEventArgs> HighPriorityValueChanged;

        /// <summary>
        /// Occurs after the value of a tag has been changed.
        /// </summary>
        public event EventHandler<Core.Tags.ValueChangedEventArgs> LowPriorityValueChanged;

        /// <summary>
        /// Gets a value indicating whether the tag source is connected, i.e. the value can be read
        /// and be written to.
        /// </summary>
        public bool IsConnected
        {
            get { return this.TagProxy.IsConnected; }
        }

        /// <summary>
        /// Gets or sets the memory tag this tag source instance is associated with.
        /// </summary>
        public IMemoryTag Owner { get; set; }

        /// <summary>
        /// Gets or sets the tag proxy underlying this redirection
        /// </summary>
        public ITagProxy TagProxy
        {
            get { return this.proxy; }
            private set
            {
                // Assigning the current proxy again is a no-op, so handlers are never attached
                // twice. Old handlers are always detached before the new proxy is hooked.
                if (this.proxy != value)
                {
                    if (this.proxy != null)
                    {
                        this.proxy.HighPriorityValueChanged -= this.OnProxyHighPriorityValueChanged;
                        this.proxy.LowPriorityValueChanged -= this.OnProxyLowPriorityValueChanged;
                    }

                    this.proxy = value;

                    // Assigning null only detaches. This is how Dispose stops forwarding.
                    if (this.proxy == null)
                    {
                        return;
                    }

                    this.proxy.HighPriorityValueChanged += this.OnProxyHighPriorityValueChanged;
                    this.proxy.LowPriorityValueChanged += this.OnProxyLowPriorityValueChanged;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this source object references or depends on other
        /// objects.
        /// </summary>
        public IEnumerable<ReferencedComponent> References
        {
            get
            {
                // Reports the tag named by the proxy's source handle as a dependency of type ITag.
                // Needs a live proxy, so it is valid only before Dispose.
                return new[]
                {
                    new ReferencedComponent(this.TagProxy.SourceHandle.Name, typeof(ITag))
                };
            }
        }

        /// <summary>
        /// Disposes resources held in this instance
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Gets the current value from the tag source
        /// </summary>
        /// <returns>Cached value</returns>
        public virtual object GetValue()
        {
            // A disconnected proxy reads as null, not as its last Value.
            return this.TagProxy.IsConnected ? this.TagProxy.Value : null;
        }

        /// <summary>
        /// Sets the value in the tag source
        /// </summary>
        /// <param name="value">New value to set</param>
        public virtual void SetValue(object value)
        {
            // Write value into cache, if the proxied tag is connected
            if (!this.TagProxy.IsConnected)
            {
                // Writes to a disconnected proxy are dropped without raising events.
                return;
            }

            // An equal value is neither written nor announced.
            if (!Equals(this.TagProxy.Value, value))
            {
                this.TagProxy.Value = value;

                if (this.HighPriorityValueChanged != null)
                {
                    // These events carry this source as the sender. Events forwarded from the
                    // proxy keep the proxy's own sender.
                    this.HighPriorityValueChanged(this, new Core.Tags.ValueChangedEventArgs(value));
                }

                if (this.LowPriorityValueChanged != null)
                {
                    this.LowPriorityValueChanged(this, new Core.Tags.ValueChangedEventArgs(value));
                }
            }
        }

        protected string Path
        {
            get { return this.path; }
        }

        protected ITagProxy Proxy
        {
            get { return this.TagProxy; }
        }

        protected virtual void Dispose(bool disposing)
        {
            // A second Dispose call does nothing.
            if (this.disposed)
            {
                return;
            }

            if (disposing && this.TagProxy != null)
            {
                // Source and SourceHandle are cleared on the proxy before it is released. Setting
                // TagProxy to null then unhooks the forwarding handlers.
                this.TagProxy.Source = null;
                this.TagProxy.SourceHandle = null;
                this.TagProxy = null;
            }

            this.disposed = true;
        }

        private void OnProxyHighPriorityValueChanged(object sender, ValueChangedEventArgs e)
        {
            if (this.HighPriorityValueChanged != null)
            {
                // The original sender and args are passed through unchanged.
                this.HighPriorityValueChanged(sender, e);
            }
        }

        private void OnProxyLowPriorityValueChanged(object sender, ValueChangedEventArgs e)
        {
            if (this.LowPriorityValueChanged != null)
            {
                this.LowPriorityValueChanged(sender, e);
            }
        }
    }
}
