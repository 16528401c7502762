/*
 * Exposes one string setting, tied to a MultiCameraBlock, as a custom property that a host editor
 * can read and edit. The constructor fixes the category, name, display name, description, order
 * and starting value. Writing Value or ReadOnly raises ValueChanged or ReadOnlyChanged, but only
 * when the stored value actually differs. The three event handler fields change only through
 * lock-free compare-exchange loops, so subscribers can be added and removed from several threads.
 * Notification copies the field to a local before invoking it.
 */
using System;
using System.Threading;
using System.Collections.Generic;

using Cognex.Designer.Core;
using Cognex.Designer.InSight.Multicam.Device;

namespace Cognex.Designer.InSight.Multicam
{
    public class MasterDeviceProperty : ICustomProperty
    {
        // Internal data
        private object owner_;
        private string category_ = null;
        private string name_ = null;
        private string displayName_ = null;
        private string description_ = null;
        /// <summary>
        /// Not read by the property's own logic; it is only handed to the editor through
        /// EditorOptions.
        /// </summary>
        private MultiCameraBlock device_;
        private bool readOnly_;
        private int order_;
        private int index_;
        /// <summary>
        /// Holds the current value, not just the constructor's one, because the Value setter
        /// overwrites it.
        /// </summary>
        private string initialValue_ = null;

        // Event handlers
        private EventHandler valueChangedEventHandler_;
        private EventHandler displayNameChangedEventHandler_;
        private EventHandler readOnlyChangedEventHandler_;

        /// <summary>
        /// The arguments are stored as given; the initial value is set without raising ValueChanged.
        /// </summary>
        public MasterDeviceProperty(object owner, string category, string name, string displayName, string description, int order, MultiCameraBlock device, string value)
        {
            this.owner_ = owner;
            this.category_ = category;
            this.name_ = name;
            this.displayName_ = displayName;
            this.description_ = description;
            this.order_ = order;
            this.device_ = device;
            this.initialValue_ = value;
        }

        /// <summary>
        /// Whether the property is read-only.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return this.readOnly_;
            }

            set
            {
                // Assigning the value the flag already holds returns without notifying, so setting
                // true twice raises ReadOnlyChanged once.
                if (this.readOnly_ != value)
                {
                    this.readOnly_ = value;

                    // The local copy keeps the delegate alive if another thread removes the last
                    // handler between the null check and the call, so the call cannot hit a null
                    // field.
                    EventHandler eventHandler = this.readOnlyChangedEventHandler_;

                    // Notify properties that the value has changed
                    if (eventHandler != null)
                    {
                        eventHandler(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Index within owner's property list.
        /// </summary>
        public int Index
        {
            get
            {
                return this.index_;
            }
            private set
            {
                this.index_ = value;
            }
        }

        #region ICustomProperty Members

        CategoryInfo ICustomProperty.CategoryInfo => ((ICustomProperty)this).Category;
        public event EventHandler EditorOptionsChanged;

        string ICustomProperty.Category
        {
            get
            {
                return this.category_;
            }
        }

        /// <summary>
        /// Returns null rather than an empty array, so callers must null-check before iterating.
        /// </summary>
        Core.ICustomProperty[] Core.ICustomProperty.ChildProperties
        {
            get
            {
                return null;
            }
        }

        public event EventHandler ChildPropertiesChanged
        {
            add { }
            remove { }
        }

        Core.ICustomProperty Core.ICustomProperty.ChildProperty(string name)
        {
            throw new NotImplementedException();
        }

        string Core.ICustomProperty.Description
        {
            get
            {
                return this.description_;
            }
        }

        /// <summary>
        /// Always the boolean true, independent of the string held in Value.
        /// </summary>
        object Core.ICustomProperty.DevelopmentModeValue
        {
            get
            {
                return true;
            }
        }

        string Core.ICustomProperty.DisplayName
        {
            get
            {
                return this.displayName_;
            }
        }

        object[] Core.ICustomProperty.EditorOptions
        {
            get
            {
                // Three positional options are passed to the editor, in this order: the
                // InSightDevice type, the flag false, and the block given to the constructor.
                return new object[] { typeof(InSightDevice), false, this.device_ };
            }
        }

        string Core.ICustomProperty.EditorType
        {
            get
            {
                return "SolmetorSelectDeviceFileEditor";
            }
        }

        bool Core.ICustomProperty.IsBindable
        {
            get {
                return false;
            }
        }

        bool Core.ICustomProperty.IsEditable
        {
            get
            {
                return true;
            }
        }

        bool Core.ICustomProperty.IsExpandable
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Mirrors the ReadOnly field, while IsEditable stays true whatever this flag is.
        /// </summary>
        bool Core.ICustomProperty.IsReadOnly
        {
            get
            {
                return this.readOnly_;
            }
        }

        string Core.ICustomProperty.Name
        {
            get
            {
                return this.name_;
            }
        }

        int Core.ICustomProperty.Order
        {
            get
            {
                return this.order_;
            }
        }

        object Core.ICustomProperty.Owner
        {
            get
            {
                return this.owner_;
            }
        }

        ICustomProperty Core.ICustomProperty.Parent
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        string Core.ICustomProperty.Path
        {
            get { throw new NotImplementedException(); }
        }

        Type Core.ICustomProperty.Type
        {
            get
            {
                // Matches the string cast in the Value setter; a value of any other type cannot be
                // stored.
                return typeof(string);
            }
        }

        object Core.ICustomProperty.Value
        {
            get
            {
                return this.initialValue_;
            }
            set
            {
                string oldValue = this.initialValue_;
                // A null value casts to null and is accepted; any other non-string value throws
                // InvalidCastException before any state changes.
                string newValue = (string)value;

                // Check if the data has indeed changed
                if (oldValue != newValue)
                {
                    this.initialValue_ = newValue;

                    // Notify subscribers the value has changed
                    EventHandler eventHandler = this.valueChangedEventHandler_;
                    if (eventHandler != null)
                    {
                        eventHandler(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler ValueChanged
        {
            add
            {
                // The loop starts from a snapshot of the field, builds the combined delegate, and
                // stores it only if the field still equals that snapshot. CompareExchange returns
                // the field's actual value, so a mismatch means another thread got in first, and
                // the loop retries from that value. For example, if threads adding A and B both
                // start from null, one stores A and the other sees A returned, so it retries and
                // stores A+B.
                EventHandler originalHandler;
                EventHandler currentHandler = this.valueChangedEventHandler_;
                do
                {
                    originalHandler = currentHandler;
                    EventHandler newHandler = (EventHandler)EventHandler.Combine(originalHandler, value);
                    currentHandler = Interlocked.CompareExchange(ref this.valueChangedEventHandler_, newHandler, originalHandler);
                }
                while (currentHandler != originalHandler);
            }
            remove
            {
                EventHandler originalHandler;
                EventHandler currentHandler = this.valueChangedEventHandler_;
                do
                {
                    originalHandler = currentHandler;
                    // Remove yields null when the last handler goes, returning the field to its
                    // empty state. Removing a handler that was never added gives back the same
                    // delegate, so the exchange succeeds and the loop ends after one pass.
                    EventHandler newHandler = (EventHandler)EventHandler.Remove(originalHandler, value);
                    currentHandler = Interlocked.CompareExchange(ref this.valueChangedEventHandler_, newHandler, originalHandler);
                }
                while (currentHandler != originalHandler);
            }
        }

        /// <summary>
        /// Uses the same compare-exchange pattern as ValueChanged, applied to the display-name
        /// handler field.
        /// </summary>
        public event EventHandler DisplayNameChanged
        {
            add
            {
                EventHandler originalHandler;
                EventHandler currentHandler = this.displayNameChangedEventHandler_;
                do
                {
                    originalHandler = currentHandler;
                    EventHandler newHandler = (EventHandler)EventHandler.Combine(originalHandler, value);
                    currentHandler = Interlocked.CompareExchange(ref this.displayNameChangedEventHandler_, newHandler, originalHandler);
                }
                while (currentHandler != originalHandler);
            }
            remove
            {
                EventHandler originalHandler;
                EventHandler currentHandler = this.displayNameChangedEventHandler_;
                do
                {
                    originalHandler = currentHandler;
                    EventHandler newHandler = (EventHandler)EventHandler.Remove(originalHandler, value);
                    currentHandler = Interlocked.CompareExchange(ref this.displayNameChangedEventHandler_, newHandler, originalHandler);
                }
                while (currentHandler != originalHandler);
            }
        }

        /// <summary>
        /// Uses the same compare-exchange pattern; the ReadOnly setter invokes the delegate it
        /// stores.
        /// </summary>
        public event EventHandler ReadOnlyChanged
        {
            add
            {
                EventHandler originalHandler;
                EventHandler currentHandler = this.readOnlyChangedEventHandler_;
                do
                {
                    originalHandler = currentHandler;
                    EventHandler newHandler = (EventHandler)EventHandler.Combine(originalHandler, value);
                    currentHandler = Interlocked.CompareExchange(ref this.readOnlyChangedEventHandler_, newHandler, originalHandler);
                }
                while (currentHandler != originalHandler);
            }
            remove
            {
                EventHandler originalHandler;
                EventHandler currentHandler = this.readOnlyChangedEventHandler_;
                do
                {
                    originalHandler = currentHandler;
                    EventHandler newHandler = (EventHandler)EventHandler.Remove(originalHandler, value);
                    currentHandler = Interlocked.CompareExchange(ref this.readOnlyChangedEventHandler_, newHandler, originalHandler);
                }
                while (currentHandler != originalHandler);
            }
        }

        #endregion ICustomProperty Members

    }
}
