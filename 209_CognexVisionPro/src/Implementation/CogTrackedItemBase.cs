/*
 * Abstract base for items in a tracking collection. Each item holds a name, an ID string, a value
 * with a declared type and a force flag, and raises a changed event tagged with a bit flag
 * whenever one of these changes. Renaming first passes through a cancelable changing step: a
 * protected hook runs, then event subscribers. BeginForceChangedEvent and EndForceChangedEvent
 * share a set of pending flags, and the OnChanged override clears bits from that set as changes
 * are reported. Parent is assigned internally and is not serialized.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Cognex.VisionPro.Implementation
{
    /// <summary>
    /// Base class for objects in a CogTrackingCollection.
    /// </summary>
    [Serializable]
    [Obsolete("Use CogTrackedItemBaseEx instead")]
    public abstract class CogTrackedItemBase : CogSerializableChangedEventBase, ICogTrackingCollectionTrackedItem
    {
        /// <summary>
        /// Each flag is one bit: SfName is 1, SfID 2, SfValue 4, SfValueType 8 and
        /// SfForceChangedEvent 16.
        /// </summary>
        private const long Sf0 = 1L;

        /// <summary>
        /// The name of the new tracked item
        /// </summary>
        public const long SfName = Sf0 << 0;
        
        /// <summary>
        /// The ID of the new tracked item
        /// </summary>
        public const long SfID = Sf0 << 1;
        
        /// <summary>
        /// The value of the new tracked item
        /// </summary>
        public const long SfValue = Sf0 << 2;

        /// <summary>
        /// The value type of the new tracked item
        /// </summary>
        public const long SfValueType = Sf0 << 3;

        /// <summary>
        /// A user has changed ForceChangedEvent
        /// </summary>
        public const long SfForceChangedEvent = Sf0 << 4;

        /// <summary>
        /// First bit left free for derived classes (32), so their flags do not collide with the
        /// ones above.
        /// </summary>
        protected const long SfNextSf = Sf0 << 5;

        Type mValueType;
        [CogSerializationOptions(CogSerializationOptionsConstants.ToolBlockTerminalImages)]
        object mValue = null;
        bool mForceChangedEvent = false;

        /// <summary>
        /// Flags requested through BeginForceChangedEvent that no changed event has reported yet.
        /// </summary>
        long mStateFlagsToForce = 0;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void BeginForceChangedEvent(long stateFlags)
        {
            // Requests accumulate: Begin(SfValue) and then Begin(SfName) leave 5 pending.
            mStateFlagsToForce |= stateFlags;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void EndForceChangedEvent(long stateFlags)
        {
            // Only requested bits that are still pending are forwarded: with 5 pending,
            // End(SfValue | SfForceChangedEvent = 20) gives 4. The result may be zero.
            long flagsToForce = stateFlags & mStateFlagsToForce;
            OnChanged(flagsToForce);
        }

        protected override void OnChanged(CogChangedEventArgs eventArgs)
        {
            // Clearing the reported bits means a change that fires between Begin and End is not
            // forced a second time.
            mStateFlagsToForce &= ~eventArgs.StateFlags;
            base.OnChanged(eventArgs);
        }

        string mName = "";
        string mID = "";

        protected CogTrackedItemBase(string name)
        {
            // Empty names are rejected as well as null ones. ValueType stays unset in this
            // constructor.
            if (String.IsNullOrEmpty(name))
            {
                throw new System.ArgumentException("name cannot be null");
            }
            this.mName = name;
            this.mValue = null;
            // A fresh GUID string is generated per instance, so two items with the same name still
            // get distinct IDs.
            this.mID = Guid.NewGuid().ToString();
        }

        protected CogTrackedItemBase(string name, object value)
        {
            if (String.IsNullOrEmpty(name))
            {
                throw new System.ArgumentException("name cannot be null");
            }
            if (value == null)
            {
                throw new System.ArgumentException("value cannot be null");
            }
            this.mName = name;
            this.mValue = value;
            this.mID = Guid.NewGuid().ToString();
            // The type comes from the value's runtime type, which is why a null value is refused
            // above.
            this.mValueType = value.GetType();
        }

        protected CogTrackedItemBase(string name, System.Type valueType)
            : this(name)
        {
            if (valueType == null)
            {
                throw new ArgumentNullException("type cannot be null");
            }
            this.mValueType = valueType;
        }

        protected CogTrackedItemBase(string name, object value, Type valueType)
            : this(name, valueType)
        {
            // The value is not checked against valueType and may be null. No changed event is
            // raised during construction.
            mValue = value;
        }

        private CogTrackedItemBase()
        {
        }

        protected CogTrackedItemBase(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public object Value
        {
            get
            {
                return mValue;
            }
            set
            {
                // Object.Equals handles null on either side, so assigning an equal value raises
                // nothing. ValueType is not updated here.
                if (Object.Equals(mValue, value))
                {
                    return;
                }
                mValue = value;
                OnChanged(new CogChangedEventArgs(SfValue));
            }
        }
        
        public string Name
        {
            get { return mName; }
            set
            {
                // An unchanged name skips the changing handlers entirely.
                if (mName != value)
                {
                    CogCancelChangingEventArgs<string> args = OnNameChanging(mName, value);
                    if (args.Cancel)
                    {
                        // A cancel without an exception silently keeps the old name and raises no
                        // event.
                        if (args.Exception != null)
                        {
                            throw args.Exception;
                        }
                    }
                    else
                    {
                        mName = value;
                        OnChanged(new CogChangedEventArgs(SfName));
                    }
                }
            }
        }

        public string ID { get { return mID; } }

        public System.Type ValueType { get { return mValueType; } }

        public bool ForceChangedEvent
        {
            get
            {
                return mForceChangedEvent;
            }
            set
            {
                if (mForceChangedEvent == value)
                {
                    return;
                }
                mForceChangedEvent = value;
                OnChanged(new CogChangedEventArgs(SfForceChangedEvent));
            }
        }

        public event CogCancelChangingEventHandler<string> NameChanging;
        CogCancelChangingEventArgs<string> OnNameChanging(string oldName, string newName)
        {
            CogCancelChangingEventArgs<string> args = new CogCancelChangingEventArgs<string>(false, oldName, newName);
            // The hook and the subscribers share one args object, so a later subscriber can see or
            // overturn an earlier cancel.
            OnNameChanging(this, args);
            if (NameChanging != null)
            {
                NameChanging(this, args);
            }
            return args;
        }
        protected virtual void OnNameChanging(object sender, CogCancelChangingEventArgs<string> e) { }

        [NonSerialized()]
        internal object _Parent = null;
        public object Parent
        {
            get
            {
                return this._Parent;
            }
        }

    }
}
