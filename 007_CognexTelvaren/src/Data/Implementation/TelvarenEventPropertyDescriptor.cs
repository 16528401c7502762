/*
 * Presents a public event of a type, found by reflection, as a read-only property whose values are
 * TelvarenEvent objects. At the descriptor level, AddValueChanged and RemoveValueChanged attach
 * handlers directly to the component's event, and GetValue always returns null. GetDynamicValue
 * returns a per-component object instead. That object subscribes to the event through the
 * descriptor, stores each occurrence as a TelvarenEvent of the sender and arguments, and re-raises
 * it as its own ValueChanged.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.Data.Implementation
{
    /// <exclude />
    public class TelvarenEventPropertyDescriptor :
        TelvarenPropertyDescriptor<TelvarenEvent>
    {
        private readonly EventInfo _event;

        public TelvarenEventPropertyDescriptor(Type definingType, string name) : base(name)
        {
            // Type.GetEvent with only a name finds public events. An unknown or non-public name
            // fails here, in the constructor, instead of at first use.
            _event = definingType.GetEvent(name);
            if (_event == null)
            {
                throw new MissingMemberException("Missing member: " + definingType.Name + "." + name);
            }
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override void ResetValue(object component)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override Type ComponentType
        {
            get { return _event.DeclaringType; }
        }

        public override object GetValue(object component)
        {
            // The descriptor keeps no per-component state, so there is nothing to return. The last
            // raised event is held only by a dynamic value instance.
            return null;
        }

        public override void SetValue(object component, object value)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override bool IsReadOnly
        {
            get { return true; }
        }

        public override void AddValueChanged(object component, EventHandler handler)
        {
            // The event's delegate type must accept an EventHandler, because reflection attaches
            // this handler unchanged.
            _event.AddEventHandler(component, handler);
        }

        public override void RemoveValueChanged(object component, EventHandler handler)
        {
            _event.RemoveEventHandler(component, handler);
        }

        public override bool SupportsChangeEvents
        {
            get { return true; }
        }

        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }

        public override ITelvarenDynamicValue GetDynamicValue(object component)
        {
            return new DynamicValueInstance(this, component);
        }

        /// <summary>
        /// One instance exists per GetDynamicValue call. It holds the component and the most recent
        /// occurrence of its event.
        /// </summary>
        private class DynamicValueInstance : ITelvarenDynamicValue<TelvarenEvent>
        {
            private readonly TelvarenEventPropertyDescriptor _descriptor;
            private object _instance;
            /// <summary>
            /// Null until the component's event has been raised at least once while this instance
            /// had listeners.
            /// </summary>
            private TelvarenEvent _value;
            private EventHandler _changed;

            public DynamicValueInstance(TelvarenEventPropertyDescriptor descriptor, object instance)
            {
                _descriptor = descriptor;
                _instance = instance;
                // The component's event is subscribed only while ValueChanged has listeners.
            }

            public override string ToString()
            {
                // Returns the property's display name rather than the current value, because an
                // event occurrence has no useful text form.
                return DisplayName;
            }

            private void OnValueChanged(object sender, EventArgs e)
            {
                // A new TelvarenEvent is built for every occurrence, so two raises with the same
                // sender and arguments still produce distinct values.
                _value = new TelvarenEvent(sender, e);
                if (_changed != null)
                {
                    // Listeners receive this instance as the sender with empty arguments. The
                    // original sender and arguments are reached through Value.
                    _changed(this, EventArgs.Empty);
                }
            }

            public Type PropertyType
            {
                get { return typeof (TelvarenEvent); }
            }

            public bool IsReadOnly
            {
                get { return true; }
            }

            public bool IsWritable
            {
                get { return false; }
            }

            public object GetValue()
            {
                return _value;
            }

            public void SetValue(object value)
            {
                throw new InvalidOperationException("The " + _descriptor.Name + " property is read-only.");
            }

            public event EventHandler ValueChanged
            {
                add
                {
                    // The check is made both before and after the add. Adding a null handler to an
                    // empty list therefore leaves _changed null and subscribes nothing.
                    bool wasEmpty = _changed == null;
                    _changed += value;
                    if (wasEmpty && _changed != null)
                        _descriptor.AddValueChanged(_instance, OnValueChanged);
                }
                remove
                {
                    // Only the change from some listeners to none unsubscribes. Removing a handler
                    // that was never added, or removing when already empty, leaves the component's
                    // event untouched.
                    bool hadListeners = _changed != null;
                    _changed -= value;
                    if (hadListeners && _changed == null)
                        _descriptor.RemoveValueChanged(_instance, OnValueChanged);
                }
            }

            public TelvarenEvent Value
            {
                get { return _value; }
                set { throw new InvalidOperationException("The " + _descriptor.Name + " property is read-only."); }
            }

            public string DisplayName
            {
                get { return ((PropertyDescriptor) _descriptor).DisplayName; }
            }

            public string BrowseName
            {
                get { return ((PropertyDescriptor) _descriptor).Name; }
            }

            public string Description
            {
                // No description is provided for event properties.
                get { return null; }
            }
        }
    }
}
