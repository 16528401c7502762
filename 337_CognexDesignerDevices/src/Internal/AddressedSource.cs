namespace Cognex.Designer.Devices.Internal
{
    using System;

    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Tags;
    using Cognex.Designer.Core.Tags.Internal;

    /// <summary>
    /// Helper class for creating a <see cref="IMemoryTagSource"/> implementation by wrapping an <see cref="IAddressableObject"/> and an 
    /// <see cref="ISubscribableObject"/>.
    /// </summary>
    public class AddressedSource : IMemoryTagSource, IDisposable
    {
        /// <summary>
        /// This is the last value set, updated or pushed by the subscription; GetValue returns it
        /// without reading the device.
        /// </summary>
        private object value;

        /// <summary>
        /// Indicates whether the object was disposed.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// The connection to the source device.
        /// </summary>
        private Reference<IApplicationComponent> connection;

        /// <summary>
        /// The subscribable object of the connected source.
        /// </summary>
        private ISubscribableObject subscribableObject;

        /// <summary>
        /// Initializes a new instance of the <see cref="AddressedSource"/> class.
        /// </summary>
        public AddressedSource()
        {
            // Assigned through the property rather than the field, so the Connected and
            // Disconnected handlers are attached.
            this.Connection = new Reference<IApplicationComponent>();
        }

        /// <inheritdoc />
        public event EventHandler<ValueChangedEventArgs> HighPriorityValueChanged;

        /// <inheritdoc />
        public event EventHandler<ValueChangedEventArgs> LowPriorityValueChanged;

        /// <inheritdoc />
        public event EventHandler SubscriptionValueUpdated;

        /// <inheritdoc />
        public event EventHandler TagValueChanged;

        /// <inheritdoc />
        public event EventHandler TagValueRequested;

        /// <summary>
        /// Gets a value indicating whether the component is connected to its underlying source.
        /// </summary>
        public bool IsConnected => this.Connection.IsConnected;

        /// <summary>
        /// Gets or sets the owner tag.
        /// </summary>
        public IMemoryTag Owner { get; set; }

        /// <summary>
        /// Gets the <see cref="IAddressableObject"/>.
        /// </summary>
        public IAddressableObject AddressableSource { get; private set; }

        /// <summary>
        /// Gets or sets the source device.
        /// </summary>
        public string SourceDevice
        {
            get => this.Connection.Address;
            set => this.Connection.Address = value;
        }

        /// <summary>
        /// Gets or sets the name of the source device leaf.
        /// </summary>
        public string SourcePath { get; set; }

        /// <summary>
        /// Gets the subscription source.
        /// </summary>
        public ISubscribableObject SubscriptionSource => this.subscriptionSource;

        /// <summary>
        /// Gets or sets the connection to the source device, keeping its event handlers attached.
        /// </summary>
        private Reference<IApplicationComponent> Connection
        {
            get => this.connection;
            set
            {
                // Assigning the same instance again returns early, so handlers are never attached
                // twice.
                if (ReferenceEquals(this.connection, value))
                {
                    return;
                }

                // Handlers are detached from the old connection before the swap, so it can no
                // longer raise events into this instance.
                if (this.connection != null)
                {
                    this.connection.Connected -= this.Connection_Connected;
                    this.connection.Disconnected -= this.Connection_Disconnected;
                }

                this.connection = value;

                if (this.connection != null)
                {
                    this.connection.Connected += this.Connection_Connected;
                    this.connection.Disconnected += this.Connection_Disconnected;
                }
            }
        }

        /// <summary>
        /// Gets or sets the subscribable object, keeping its event handler attached.
        /// </summary>
        private ISubscribableObject subscriptionSource
        {
            get => this.subscribableObject;
            set
            {
                // The same instance is ignored, and handlers are detached from the old object
                // first, so ValueChanged is never handled twice or from a replaced source.
                if (ReferenceEquals(this.subscribableObject, value))
                {
                    return;
                }

                if (this.subscribableObject != null)
                {
                    this.subscribableObject.ValueChanged -= this.subscriptionSource_ValueChanged;
                }

                this.subscribableObject = value;

                if (this.subscribableObject != null)
                {
                    this.subscribableObject.ValueChanged += this.subscriptionSource_ValueChanged;
                }
            }
        }

        /// <inheritdoc />
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <inheritdoc />
        public object GetValue()
        {
            // The request event is raised before the field is read, so a handler can store a fresh
            // value that this call then returns.
            if (this.TagValueRequested != null)
            {
                this.TagValueRequested(this, new EventArgs());
            }

            return this.value;
        }

        /// <inheritdoc />
        public void SetValue(object value)
        {
            // Unlike UpdateValue, this always notifies, even for an equal value, and it also
            // raises TagValueChanged.
            this.value = value;
            this.InvokeValueChanged(value);

            if (this.TagValueChanged != null)
            {
                this.TagValueChanged(this, new EventArgs());
            }
        }

        /// <inheritdoc />
        public void UpdateValue(object value)
        {
            // Notification is skipped only when the stored value is primitive and Equals the new
            // one. For example, a stored int 5 updated with int 5 raises nothing. A stored int 5
            // updated with long 5 notifies, because Equals fails across types. Equal strings
            // always notify, because string is not primitive.
            if (this.value == null)
            {
                this.value = value;
                this.InvokeValueChanged(value);
            }
            else if (this.value.GetType().IsPrimitive)
            {
                if (!this.value.Equals(value))
                {
                    this.value = value;
                    this.InvokeValueChanged(value);
                }
            }
            else
            {
                this.value = value;
                this.InvokeValueChanged(value);
            }
        }

        /// <summary>
        /// Releases the unmanaged resources allocated by the class and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing"><see langword="true"/> to release both managed and unmanaged resources; <see langword="false"/> to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    if (this.Connection != null)
                    {
                        this.Connection.Dispose();
                    }

                    // Setting these through the properties to null detaches every event handler.
                    this.Connection = null;
                    this.subscriptionSource = null;
                }

                this.disposed = true;
            }
        }

        private void Connection_Connected(object sender, EventArgs e)
        {
            // The `as` casts give null when the source lacks an interface, so either property may
            // be null while connected.
            this.AddressableSource = this.Connection.Source as IAddressableObject;
            this.subscriptionSource = this.Connection.Source as ISubscribableObject;
        }

        private void Connection_Disconnected(object sender, EventArgs e)
        {
            this.AddressableSource = null;
            this.subscriptionSource = null;
        }

        private void subscriptionSource_ValueChanged(object sender, SubscriptionValueChangeEventArgs e)
        {
            // Only the configured path is matched, compared ordinally and ignoring case. Updates
            // for other paths on the same device are ignored.
            if (string.Compare(e.Path, this.SourcePath, StringComparison.OrdinalIgnoreCase) == 0)
            {
                // Subscription updates always notify, without UpdateValue's equality check.
                this.value = e.Value;
                this.InvokeValueChanged(e.Value);

                if (this.SubscriptionValueUpdated != null)
                {
                    this.SubscriptionValueUpdated(this, EventArgs.Empty);
                }
            }
        }

        private void InvokeValueChanged(object tagValue)
        {
            // High-priority handlers always run before low-priority ones, and each group gets its
            // own event args instance.
            if (this.HighPriorityValueChanged != null)
            {
                this.HighPriorityValueChanged(this, new ValueChangedEventArgs(tagValue));
            }

            if (this.LowPriorityValueChanged != null)
            {
                this.LowPriorityValueChanged(this, new ValueChangedEventArgs(tagValue));
            }
        }
    }
}
