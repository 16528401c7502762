using Cognex.Designer.Core.Tags;
using System;
using System.Linq;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core;

namespace Cognex.Designer.Devices.Internal
{
    /// <summary>
    /// This tag is used in Cognex Devices as the proxy for the actual tag in the hardware device.
    /// </summary>
    internal class RedirectTag : ApplicationComponent, ITag, IApplicationComponent
    {
        #region Private Members

        // The actual tag in the hardware device
        private ITagProxy deviceTagProxy;

        #endregion

        /// <summary>
        /// CTOR
        /// </summary>
        public RedirectTag(ITag tag)
        {
            // Holds a proxy created from the given tag rather than the tag itself; assigning
            // through the property attaches the event forwarding.
            this.DeviceTagProxy = tag.CreateProxy();
        }

        /// <summary>
        /// This is the tag on the hardware device we use to read/write for this tag instance.
        /// </summary>
        /// <remarks>Changes are linked to us (ValueChanged, Disconnected, etc)</remarks>
        private ITagProxy DeviceTagProxy
        {
            get { return this.deviceTagProxy; }
            set
            {
                // Assigning the same proxy again returns here, so handlers are never attached
                // twice to one proxy.
                if(this.deviceTagProxy == value)
                    return;

                if(this.deviceTagProxy != null)
                {
                    // Detach from the old proxy before replacing it; otherwise its value changes
                    // and disconnects would still be forwarded as ours.
                    this.deviceTagProxy.HighPriorityValueChanged -= this.OnHighPriorityDeviceTagValueChanged;
                    this.deviceTagProxy.LowPriorityValueChanged -= this.OnLowPriorityDeviceTagValueChanged;
                    this.deviceTagProxy.Disconnected -= this.OnDeviceTagDisconnected;
                }
                this.deviceTagProxy = value;
                if(this.deviceTagProxy != null)
                {
                    this.deviceTagProxy.HighPriorityValueChanged += OnHighPriorityDeviceTagValueChanged;
                    this.deviceTagProxy.LowPriorityValueChanged += OnLowPriorityDeviceTagValueChanged;
                    this.deviceTagProxy.Disconnected += this.OnDeviceTagDisconnected;
                }
            }
        }

        private void OnDeviceTagDisconnected(object sender, EventArgs e)
        {
            // Subscribers see this tag as sender, not the device proxy.
            var handler = this.Disconnected;
            if(handler != null)
                handler(this, new EventArgs());
        }

        #region ITag

        public TagCategory Category
        {
            get { return TagCategory.Undefined; }
            // Assignments are ignored; the category always reads as Undefined.
            set { }
        }

        // we don't actually know the type until the device tag is connected, which can be later... it's ok since
        // data types don't change
        public Type DataType
        {
            // Taken from the proxy on every read, so it reflects the device tag once it connects.
            get { return this.DeviceTagProxy.Type; }
        }

        /// <summary>
        /// We pass through the Disconnected event from the device tag.
        /// </summary>
        public event EventHandler Disconnected;

        public bool IsConnected
        {
            get { return this.DeviceTagProxy.IsConnected; }
        }

        public bool IsObsolete
        {
            get { return false; }
        }

        public string ObsoleteInfo
        {
            get { return String.Empty; }
        }

        public bool IsReadOnly
        {
            get { return this.DeviceTagProxy.IsReadOnly; }
        }

        /// <summary>
        /// The owner of the device tag, if it is connected.
        /// </summary>
        public new IApplicationComponent Owner
        {
            get
            {
                // Source is only read when connected; otherwise Owner is null. This hides the
                // inherited Owner.
                if(this.DeviceTagProxy.IsConnected)
                    return this.DeviceTagProxy.Source.Owner;
                return null;
            }
        }

        private void OnHighPriorityDeviceTagValueChanged(object sender, ValueChangedEventArgs e)
        {
            // Re-raised with this tag as sender; the device's event arguments are passed on
            // unchanged.
            var handler = this.HighPriorityValueChanged;
            if(handler != null)
                handler(this, e);
        }

        /// <summary>
        /// We pass through the HighPriorityValueChanged event from the device tag.
        /// </summary>
        public event EventHandler<ValueChangedEventArgs> HighPriorityValueChanged;

        private void OnLowPriorityDeviceTagValueChanged(object sender, ValueChangedEventArgs e)
        {
            var handler = LowPriorityValueChanged;
            if(handler != null)
                handler(this, e);
        }

        /// <summary>
        /// We pass through the LowPriorityValueChanged event from the device tag.
        /// </summary>
        public event EventHandler<ValueChangedEventArgs> LowPriorityValueChanged;

        /// <summary>
        /// This tag can be shared (registered on a different proxy), so we have to return information that makes
        /// it possible to do that and expose the correct data.
        /// </summary>
        public ITagProxy CreateProxy()
        {
            TagProxy tagProxy = new TagProxy();
            // Sharers get a proxy whose source is this redirect, so their reads and writes pass
            // through it to the device tag.
            tagProxy.Source = this;
            return tagProxy;
        }

        /// <summary>
        /// Simply redirect
        /// </summary>
        public object GetValue()
        {
            return this.DeviceTagProxy.Value;
        }

        /// <summary>
        /// Simply redirect
        /// </summary>
        public void SetValue(object value)
        {
            this.DeviceTagProxy.Value = value;
        }
        #endregion
    }
}
