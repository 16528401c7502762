/*
 * Adds path-based reading, writing and subscriptions to a scriptable device. Subclasses implement
 * Read, Write, Subscribe, Unsubscribe, Start and Stop. The parameter-object overloads unwrap Path
 * and Value and call the string versions, and group reads and writes go to AddressableObjectHelper
 * along with this device. Subclasses report new values by calling RaiseValueChange, which raises
 * ValueChanged.
 */
using System;
using Cognex.Designer.Devices.Internal;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Devices
{
    /// <summary>
    /// Type represents a device with scriptable behavior.
    /// </summary>
    public abstract class SubscriptionDevice : ScriptableDevice, ISubscribableObject
    {
        private static readonly ILogger logger = LogManager.GetLogger(typeof(SubscriptionDevice));

        public abstract object Read(string path);
        public abstract void Write(string path, object value);

        public abstract void Subscribe(string path, int updateRate);
        public abstract void Unsubscribe(string path);

        public abstract void Start();
        public abstract void Stop();
        
        public bool IsConnected { get { return base.IsConnected; } }        
        /// <summary>
        /// Returns the same private object for the whole life of the device.
        /// </summary>
        public object SyncObject { get { return syncObject; } }

        readonly object syncObject = new object();
        public event EventHandler<SubscriptionValueChangeEventArgs> ValueChanged;

        public virtual ReadWriteResult[] GroupRead(ReadParameter[] readParameters)
        {
            return AddressableObjectHelper.IndividualGroupRead(readParameters, this);
        }

        public virtual ReadWriteResult[] GroupWrite(WriteParameter[] writeParameters)
        {
            return AddressableObjectHelper.IndividualGroupWrite(writeParameters, this);
        }

        public virtual object Read(ReadParameter readParameter)
        {
            return Read(readParameter.Path);
        }

        public virtual void Write(WriteParameter writeParameter)
        {
            Write(writeParameter.Path, writeParameter.Value);
        }

        protected void RaiseValueChange(string path, object value)
        {
            // Copying the delegate first means a handler removed on another thread cannot leave
            // null between the check and the call.
            var valueChanged = ValueChanged;
            if (valueChanged != null)
            {
                valueChanged(this, new SubscriptionValueChangeEventArgs(path, value));
            }
        }
    }
}
