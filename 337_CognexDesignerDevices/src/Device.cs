/*
 * Defines the abstract base for devices in a project: it tracks the enabled flag, name, unique
 * identifier and parent container, and passes connection work to subclasses through protected
 * Internal* hooks. Connect and Disconnect run those hooks under a per-instance lock, and the
 * default hooks only raise the notifications. Reconnect holds that same lock while it disconnects,
 * applies new property values by reflection and connects again. Each event is stored in a delegate
 * field that is updated without locks. Parameter dictionaries can be checked against the type's
 * declared parameters before SetProperties writes them.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Devices.Properties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Designer.Devices
{
    using Resources = Cognex.Designer.Devices.Properties.Resources;
    [ParameterAttribute(typeof(Resources), -99f, "Name", "Name", typeof(string), "", "Name")]
    public abstract class Device : ApplicationComponent, IDevice, IApplicationComponent, IProjectComponent
    {
        /// <summary>
        /// Backing field for Enabled, with no default set, so a new device starts disabled until
        /// Enabled is set.
        /// </summary>
        private bool enabled;
        /// <summary>
        /// Only returned by Name while Handle is null.
        /// </summary>
        private string name;
        /// <summary>
        /// Stored identifier, used by UID only while the device is disconnected and the value is
        /// non-empty.
        /// </summary>
        private string uid;
        /// <summary>
        /// Guards Connect, Disconnect and Reconnect; it is protected so subclasses can take the
        /// same lock around their own connection work.
        /// </summary>
        protected object DeviceConnectionLock;
        private EventHandler connected;
        private EventHandler disconnected;
        private EventHandler uniqueIdentifierChanged;
        private IProjectComponentContainer parent;
        private EventHandler enabledChanged;

        /// <summary>
        /// The value comes from the subclass; NotifyConnected and NotifyDisconnected raise
        /// PropertyChanged for this name so bound views re-read it.
        /// </summary>
        [Published]
        public bool IsConnected => this.InternalIsConnected();

        [Published("VisionProFunctions")]
        public bool IsSimulation => this.InternalIsSimulation();

        public bool IsCorrectModel => this.InternalIsCorrectModel();

        /// <summary>
        /// Called by UID whenever the device is connected or no identifier has been stored.
        /// </summary>
        protected abstract string GetUID();

        protected abstract bool InternalCheck();

        protected abstract bool InternalIsConnected();

        public event EventHandler Connected
        {
            add
            {
                // Lock-free add: take a snapshot of the current list, build a new combined list,
                // and publish it only if the field still holds the snapshot.
                EventHandler eventHandler1 = this.connected;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler1;
                    EventHandler eventHandler3 = (EventHandler)Delegate.Combine((Delegate)eventHandler2, (Delegate)value);
                    // CompareExchange returns the value it found; if another thread changed the
                    // field in the meantime, that value differs from the snapshot and the loop
                    // retries on top of it, so no handler is lost.
                    eventHandler1 = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.connected, eventHandler3, eventHandler2);
                }
                while (eventHandler1 != eventHandler2);
            }
            remove
            {
                // Same retry loop as add; removing a handler that is not in the list leaves the
                // list unchanged.
                EventHandler eventHandler1 = this.connected;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler1;
                    EventHandler eventHandler3 = (EventHandler)Delegate.Remove((Delegate)eventHandler2, (Delegate)value);
                    eventHandler1 = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.connected, eventHandler3, eventHandler2);
                }
                while (eventHandler1 != eventHandler2);
            }
        }

        public event EventHandler Disconnected
        {
            add
            {
                // Same lock-free add and remove as Connected, on the disconnected field.
                EventHandler eventHandler1 = this.disconnected;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler1;
                    EventHandler eventHandler3 = (EventHandler)Delegate.Combine((Delegate)eventHandler2, (Delegate)value);
                    eventHandler1 = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.disconnected, eventHandler3, eventHandler2);
                }
                while (eventHandler1 != eventHandler2);
            }
            remove
            {
                EventHandler eventHandler1 = this.disconnected;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler1;
                    EventHandler eventHandler3 = (EventHandler)Delegate.Remove((Delegate)eventHandler2, (Delegate)value);
                    eventHandler1 = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.disconnected, eventHandler3, eventHandler2);
                }
                while (eventHandler1 != eventHandler2);
            }
        }

        public event EventHandler UniqueIdentifierChanged
        {
            add
            {
                // Same lock-free pattern, on the uniqueIdentifierChanged field.
                EventHandler eventHandler1 = this.uniqueIdentifierChanged;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler1;
                    EventHandler eventHandler3 = (EventHandler)Delegate.Combine((Delegate)eventHandler2, (Delegate)value);
                    eventHandler1 = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.uniqueIdentifierChanged, eventHandler3, eventHandler2);
                }
                while (eventHandler1 != eventHandler2);
            }
            remove
            {
                EventHandler eventHandler1 = this.uniqueIdentifierChanged;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler1;
                    EventHandler eventHandler3 = (EventHandler)Delegate.Remove((Delegate)eventHandler2, (Delegate)value);
                    eventHandler1 = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.uniqueIdentifierChanged, eventHandler3, eventHandler2);
                }
                while (eventHandler1 != eventHandler2);
            }
        }

        public bool Enabled
        {
            get => this.enabled;
            set
            {
                // The value is stored before handlers run, so they read the new state; the event
                // fires on every set, even when the value does not change.
                this.enabled = value;
                EventHandler enabledChanged = this.enabledChanged;
                if (enabledChanged == null)
                    return;
                enabledChanged((object)this, new EventArgs());
            }
        }

        public string Name
        {
            get
            {
                // Once a Handle exists its ShortName wins, and values given to the setter are kept
                // but not returned.
                if (this.Handle == null)
                    return this.name;
                else
                    return (string)(object)this.Handle.ShortName;
            }
            set => this.name = value;
        }

        public IProjectComponentContainer Parent
        {
            get => this.parent;
            set => this.parent = value;
        }

        public Type SimulationType => this.InternalGetSimulationType();

        public string UID
        {
            get
            {
                // A connected device always reports the live identifier. When disconnected, the
                // stored uid is used if it is non-empty. For example, with uid "" and no
                // connection, GetUID is still called.
                if (this.IsConnected)
                    return this.GetUID();
                if (string.IsNullOrEmpty(this.uid))
                    return this.GetUID();
                return this.uid;
            }
            // Storing a value here does not raise UniqueIdentifierChanged.
            set => this.uid = value;
        }

        protected Device()
        {
            // The lock is created here, so it exists before any subclass code can call Connect.
            this.DeviceConnectionLock = new object();
        }

        public virtual bool CanExport() => true;

        public bool Check() => this.InternalCheck();

        public void Connect()
        {
            // Serialises connect attempts on this instance with Disconnect and Reconnect.
            lock (this.DeviceConnectionLock)
            {
                this.InternalConnect();
            }
        }

        public void Disconnect()
        {
            lock (this.DeviceConnectionLock)
            {
                this.InternalDisconnect();
            }
        }

        public virtual ProjectContent Export()
        {
            // Serialises this component with no large-object table, passing true for the factory's
            // flag.
            return ProjectContentFactories.ToContent((IProjectComponent)this, (ILargeObjectTable)null, true);
        }

        /// <summary>
        /// Reconnect does not check this flag itself; it is left to callers.
        /// </summary>
        public virtual bool CanReconnect() => false;

        public virtual void Reconnect(Dictionary<string, object> newParameters)
        {
            // The lock stays held across all three steps, so no other thread can connect in
            // between. Disconnect and Connect take the same lock again, which Monitor allows on
            // the owning thread. If SetProperties throws, Connect is skipped and the device stays
            // disconnected.
            lock (this.DeviceConnectionLock)
            {
                this.Disconnect();
                // No validation happens here; entries go straight to reflection.
                this.SetProperties((IEnumerable<KeyValuePair<string, object>>)newParameters);
                this.Connect();
            }
        }

        protected event EventHandler EnabledChanged
        {
            add
            {
                EventHandler eventHandler1 = this.enabledChanged;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler1;
                    EventHandler eventHandler3 = (EventHandler)Delegate.Combine((Delegate)eventHandler2, (Delegate)value);
                    eventHandler1 = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.enabledChanged, eventHandler3, eventHandler2);
                }
                while (eventHandler1 != eventHandler2);
            }
            remove
            {
                EventHandler eventHandler1 = this.enabledChanged;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler1;
                    EventHandler eventHandler3 = (EventHandler)Delegate.Remove((Delegate)eventHandler2, (Delegate)value);
                    eventHandler1 = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.enabledChanged, eventHandler3, eventHandler2);
                }
                while (eventHandler1 != eventHandler2);
            }
        }

        /// <summary>
        /// The default only notifies; an override that does real connection work must still call
        /// NotifyConnected or the base method, or IsConnected listeners never hear of the change.
        /// </summary>
        protected virtual void InternalConnect() => this.NotifyConnected();

        protected virtual void InternalDisconnect() => this.NotifyDisconnected();

        protected virtual bool InternalIsSimulation() => false;

        protected virtual Type InternalGetSimulationType() => (Type)null;

        protected virtual bool InternalIsCorrectModel() => true;

        protected virtual void NotifyConnected()
        {
            // PropertyChanged is raised before the Connected event, so handlers of the event see
            // bindings already told to refresh.
            this.OnPropertyChanged(nameof(IsConnected));
            EventHandler connected = this.connected;
            if (connected == null)
                return;
            connected((object)this, new EventArgs());
        }

        protected virtual void NotifyDisconnected()
        {
            this.OnPropertyChanged(nameof(IsConnected));
            EventHandler disconnected = this.disconnected;
            if (disconnected != null)
                disconnected((object)this, new EventArgs());
        }

        protected virtual void NotifyUniqueIdentifierChanged()
        {
            // Like the other notifiers, the handler is copied to a local before the null test.
            EventHandler uniqueIdentifierChanged = this.uniqueIdentifierChanged;
            if (uniqueIdentifierChanged == null)
                return;
            uniqueIdentifierChanged((object)this, EventArgs.Empty);
        }

        protected void ValidateParameters(
          IEnumerable<KeyValuePair<string, object>> newParameters)
        {
            // Uses the runtime type, so parameters declared on the concrete subclass are included.
            Device.ValidateParameters(this.GetType(), newParameters);
        }

        protected void SetProperties(IEnumerable<KeyValuePair<string, object>> newParameters)
        {
            foreach (KeyValuePair<string, object> keyValuePair in newParameters)
            {
                KeyValuePair<string, object> parameter = keyValuePair;
                // Each key is matched to a property by exact, case-sensitive name, using the
                // type's cached property list. A key with no matching property yields a null
                // PropertyInfo, which is passed on. Properties are matched by property name here,
                // while ValidateParameters matches Parameter.Id.
                ObjectExplorer.SetPropertyValue((object)this, ObjectExplorer.GetCachedProperties(this.GetType()).FirstOrDefault<System.Reflection.PropertyInfo>((Func<System.Reflection.PropertyInfo, bool>)(p => p.Name == parameter.Key)), parameter.Value);
            }
        }

        protected static void ValidateParameters(
          Type type,
          IEnumerable<KeyValuePair<string, object>> newParameters)
        {
            // Each entry is checked in order: null key, null value, unknown id, incompatible type.
            // The first failure throws and stops the loop, and nothing is written, since this
            // method only checks. An empty sequence passes.
            Parameter[] parameters = ObjectExplorer.GetParameters(type);
            foreach (KeyValuePair<string, object> keyValuePair in newParameters)
            {
                KeyValuePair<string, object> parameter = keyValuePair;
                if (parameter.Key == null)
                    throw new NullReferenceException("Parameter IDs cannot be NULL.");
                if (parameter.Value == null)
                    throw new NullReferenceException(parameter.Key + " value cannot be NULL.");
                // Ids are compared with ordinal, case-sensitive string equality; if several
                // parameters share an id, the first is used.
                Parameter parameter1 = ((IEnumerable<Parameter>)parameters).FirstOrDefault<Parameter>((Func<Parameter, bool>)(p => p.Id == parameter.Key));
                if (parameter1 == null)
                    throw new KeyNotFoundException(parameter.Key + " not found in parameters.");
                // Compatibility is judged from the runtime type of the value, so a boxed value is
                // checked by its actual type, not by how it was declared.
                if (!TypeHelper.IsTypeCompatible(parameter1.DataType, parameter.Value.GetType()))
                    throw new InvalidCastException(parameter.Key + " must be of type" + parameter1.DataType?.ToString());
            }
        }
    }
}
