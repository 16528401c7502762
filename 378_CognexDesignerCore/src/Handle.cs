namespace Cognex.Designer.Core
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.Internal.Attributes;
    using Cognex.ServiceLocator;

    /// <summary>
    /// Represents an identification string of an ApplicationComponent object.
    /// Its value can change over time.
    /// </summary>
    public abstract class Handle : INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// List of children of this handle.
        /// </summary>
        private readonly HandleCollection children = new HandleCollection();

        /// <summary>
        /// Indicates if the object is connected with the register.
        /// </summary>
        private bool isConnected = true;

        /// <summary>
        /// Component parent.
        /// </summary>
        private Handle parent;

        /// <summary>
        /// Occurs when handle is connected.
        /// </summary>
        private EventHandler connected;

        /// <summary>
        /// Occurs when handle is disconnected.
        /// </summary>
        private EventHandler disconnected;

        /// <summary>
        /// Occurs when name is changed.
        /// </summary>
        private EventHandler<NameChangedEventArgs> nameChanged;

        /// <summary>
        /// Occurs when a property is changed.
        /// </summary>
        private PropertyChangedEventHandler propertyChanged;

        /// <summary>
        /// Register object.
        /// </summary>
        private readonly IRegister register;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="Handle" /> class.
        /// </summary>
        /// <param name="register">The component register.</param>
        internal Handle(IRegister register = null)
        {
            // When no register is passed, one is resolved from the service locator. This happens
            // once, at construction.
            this.register = register
                            ?? Locator.Current.GetInstance<IRegister>();
        }

        #region Events

        /// <summary>
        /// Occurs when the handle is connected.
        /// </summary>
        public event EventHandler Connected
        {
            add
            {
                // Delegates are immutable, so subscribing builds a new invocation list and swaps
                // it in without taking a lock.
                EventHandler newHandler = this.connected;
                EventHandler currentHandler;
                do
                {
                    currentHandler = newHandler;
                    EventHandler updatedHandler = (EventHandler)Delegate.Combine(currentHandler, value);
                    // CompareExchange returns the value it found. If another thread replaced the
                    // list meanwhile, that value differs from currentHandler and the loop retries,
                    // so a concurrent subscription is never lost.
                    newHandler = Interlocked.CompareExchange(ref this.connected, updatedHandler, currentHandler);
                } while ((object)newHandler != (object)currentHandler);
            }
            remove
            {
                EventHandler newHandler = this.connected;
                EventHandler currentHandler;
                do
                {
                    currentHandler = newHandler;
                    // Removing a handler that is not subscribed leaves the list unchanged.
                    // Removing the last one leaves null.
                    EventHandler updatedHandler = (EventHandler)Delegate.Remove(currentHandler, value);
                    newHandler = Interlocked.CompareExchange(ref this.connected, updatedHandler, currentHandler);
                } while ((object)newHandler != (object)currentHandler);
            }
        }

        /// <summary>
        /// Occurs when the handle is disconnected.
        /// </summary>
        public event EventHandler Disconnected
        {
            // Same lock-free swap as Connected.
            add
            {
                EventHandler newHandler = this.disconnected;
                EventHandler currentHandler;
                do
                {
                    currentHandler = newHandler;
                    EventHandler updatedHandler = (EventHandler)Delegate.Combine(currentHandler, value);
                    newHandler = Interlocked.CompareExchange(ref this.disconnected, updatedHandler, currentHandler);
                } while ((object)newHandler != (object)currentHandler);
            }
            remove
            {
                EventHandler newHandler = this.disconnected;
                EventHandler currentHandler;
                do
                {
                    currentHandler = newHandler;
                    EventHandler updatedHandler = (EventHandler)Delegate.Remove(currentHandler, value);
                    newHandler = Interlocked.CompareExchange(ref this.disconnected, updatedHandler, currentHandler);
                } while ((object)newHandler != (object)currentHandler);
            }
        }

        /// <summary>
        /// Occurs when the name of the handle is changed.
        /// </summary>
        public event EventHandler<NameChangedEventArgs> NameChanged
        {
            // Same lock-free swap as Connected.
            add
            {
                EventHandler<NameChangedEventArgs> newHandler = this.nameChanged;
                EventHandler<NameChangedEventArgs> currentHandler;
                do
                {
                    currentHandler = newHandler;
                    EventHandler<NameChangedEventArgs> updatedHandler = (EventHandler<NameChangedEventArgs>)Delegate
                        .Combine(currentHandler, value);
                    newHandler = Interlocked
                        .CompareExchange(ref this.nameChanged, updatedHandler, currentHandler);
                } while ((object)newHandler != (object)currentHandler);
            }
            remove
            {
                EventHandler<NameChangedEventArgs> newHandler = this.nameChanged;
                EventHandler<NameChangedEventArgs> currentHandler;
                do
                {
                    currentHandler = newHandler;
                    EventHandler<NameChangedEventArgs> updatedHandler = (EventHandler<NameChangedEventArgs>)Delegate
                        .Remove(currentHandler, value);
                    newHandler = Interlocked.CompareExchange(
                        ref this.nameChanged,
                        updatedHandler,
                        currentHandler);
                } while ((object)newHandler != (object)currentHandler);
            }
        }

        /// <summary>
        /// Occurs when a property is changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            // Same lock-free swap as Connected.
            add
            {
                PropertyChangedEventHandler newHandler = this.propertyChanged;
                PropertyChangedEventHandler currentHandler;
                do
                {
                    currentHandler = newHandler;
                    PropertyChangedEventHandler updatedHandler = (PropertyChangedEventHandler)Delegate
                        .Combine(currentHandler, value);
                    newHandler = Interlocked.CompareExchange(
                        ref this.propertyChanged,
                        updatedHandler,
                        currentHandler);
                } while ((object)newHandler != (object)currentHandler);
            }
            remove
            {
                PropertyChangedEventHandler newHandler = this.propertyChanged;
                PropertyChangedEventHandler currentHandler;
                do
                {
                    currentHandler = newHandler;
                    PropertyChangedEventHandler updatedHandler = (PropertyChangedEventHandler)Delegate
                        .Remove(currentHandler, value);
                    newHandler = Interlocked.CompareExchange(
                        ref this.propertyChanged,
                        updatedHandler,
                        currentHandler);
                } while ((object)newHandler != (object)currentHandler);
            }
        }
        #endregion

        #region Abstract Properties

        /// <summary>
        /// Gets the property that represents the unique identification number of the object.
        /// </summary>
        /// <value>The unique identification number of the object.</value>
        public abstract int Ptr { get; }

        /// <summary>
        /// Gets or sets the short name of the ApplicationComponent.
        /// </summary>
        /// <value>The short name of the ApplicationComponent.</value>
        public abstract string ShortName { get; set; }

        /// <summary>
        /// Gets the property that represents the handle identification number as a string object.
        /// </summary>
        /// <value>The handle identification number as a string object.</value>
        public abstract string Name { get; }
        #endregion

        /// <summary>
        /// Gets a value indicating whether the handle is connected to the register.
        /// </summary>
        /// <value><c>true</c> if the handle is connected to the register; otherwise, <c>false</c>.</value>
        public virtual bool IsConnected
        {
            get
            {
                return this.isConnected;
            }
        }

        /// <summary>
        /// Gets the handle children.
        /// </summary>
        public HandleCollection Children
        {
            get
            {
                return this.children;
            }
        }

        /// <summary>
        /// Gets or sets the parent handle.
        /// </summary>
        public Handle Parent
        {
            get
            {
                return this.parent;
            }

            set
            {
                // Reassigning the same parent is a no-op and raises no events.
                if (this.parent == value)
                {
                    return;
                }

                // The loop below would also reject this. This check only gives a more specific
                // message.
                if (value == this)
                {
                    throw new ArgumentException("Parent cannot me itself.", nameof(value));
                }

                // verify there is no loop in hierarchy
                for (var p = value; p != null; p = p.Parent)
                {
                    // Walks up from the new parent. Example: if B.Parent is A, setting A.Parent =
                    // B reaches A and throws. Every check runs before any state changes, so a
                    // rejected assignment leaves the parent and its subscriptions untouched.
                    if (p == this)
                    {
                        throw new ArgumentException("Hierarchy loop detected.", nameof(value));
                    }
                }

                // Captured before the change, because the full name is built from the parent's
                // name and listeners need the old value.
                var previousName = this.Name;
                if (this.parent != null)
                {
                    // Stops propagating the old parent's renames. It also removes this handle from
                    // the old parent's invocation list, so the old parent no longer holds a
                    // reference to it.
                    this.parent.NameChanged -= this.ParentNameChanged;
                }

                this.parent = value;

                if (this.parent != null)
                {
                    // A rename of the new parent now re-raises NameChanged here. That notice
                    // passes on to this handle's own subscribed children, so a rename cascades
                    // down the tree.
                    this.parent.NameChanged += this.ParentNameChanged;
                }

                var register = this.Register;
                // Only a handle whose Ptr the register knows reports the change. The event fires
                // even if the name text ends up the same.
                if (register != null && register.Exists(this.Ptr))
                {
                    this.OnNameChanged(previousName, this.Name);
                }
            }
        }

        /// <summary>
        /// Gets the handle's zone.
        /// If the component implements the <see cref="IZoneProvider"/> interface and provides a zone, that zone is used.
        /// Otherwise the <see cref="ComponentZoneAttribute"/> of the component type is used, if defined;
        /// otherwise the zone of the parent handle, and without a parent the default zone of the register.
        /// </summary>
        public string Zone
        {
            get { return this.GetZone(); }
        }

        /// <summary>
        /// Gets the register.
        /// </summary>
        protected IRegister Register
        {
            get { return this.register; }
        }

        #region Overidden Methods

        /// <summary>
        /// Returns a <see cref="string" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="string" /> that represents this instance.</returns>
        public override string ToString()
        {
            return this.Name;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Determines whether the given node is accessible by the zone.
        /// </summary>
        /// <param name="zone">The zone to verify.</param>
        /// <returns><c>true</c> if the node is accessible from the zone; otherwise, <c>false</c>.</returns>
        public bool IsAccessible(string zone)
        {
            // A null zone is treated as the register's default zone.
            if (zone == null)
            {
                zone = this.register.DefaultZone;
            }

            // The access rule itself belongs to the register. This handle only supplies its
            // resolved zone.
            return this.Register.IsAccessible(this.Zone, zone);
        }

        /// <summary>
        /// Creates a new handle with the default zone.
        /// </summary>
        /// <param name="register">The internal object manager.</param>
        /// <returns>The new handle.</returns>
        public static Handle Create(IRegister register = null)
        {
            return new UniqueHandle(register);
        }

        /// <summary>
        /// Creates a new handle with the default zone.
        /// </summary>
        /// <param name="shortName">The short name.</param>
        /// <returns>The new handle.</returns>
        public static Handle Create(string shortName)
        {
            // A null register makes the constructor fall back to the locator.
            return new UniqueHandle(shortName, null);
        }

        /// <summary>
        /// Creates a new handle with the default zone.
        /// </summary>
        /// <param name="shortName">The short name.</param>
        /// <param name="parent">The parent.</param>
        /// <returns>The new handle.</returns>
        public static Handle Create(string shortName, Handle parent)
        {
            UniqueHandle handle = new UniqueHandle(shortName, null);
            // The parent is set after construction, so the loop check and the rename subscription
            // apply. Any NameChanged raised here happens before the caller can subscribe.
            handle.Parent = parent;
            return handle;
        }

        /// <summary>
        /// Changes the state of the handle to disconnected.
        /// </summary>
        public void Disconnect()
        {
            // The flag is cleared before the event, so handlers see IsConnected as false. Nothing
            // in this class sets it back to true, and each call raises Disconnected again.
            this.isConnected = false;
            this.OnDisconnected(EventArgs.Empty);
        }

        /// <summary>
        /// Gets the <see cref="IApplicationComponent" /> instance associated with
        /// this handle.
        /// </summary>
        /// <returns>
        /// The <see cref="IApplicationComponent" /> associated with this handle.
        /// </returns>
        public IApplicationComponent GetComponent()
        {
            // Ptr is the key the register uses for the component.
            return this.Register.GetComponent(this.Ptr);
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Retrieves a zone based on the object instance.
        /// </summary>
        /// <returns>A zone based on the object instance</returns>
        protected virtual string GetZone()
        {
            // Order of resolution: the provider's non-null zone, then the type attribute, then the
            // parent, then the register default.
            IApplicationComponent component = this.Register.GetComponent(this.Ptr);
            if (component is IZoneProvider provider && provider.Zone != null)
            {
                return provider.Zone;
            }

            // Inherited attributes count, so a zone declared on a base component type applies to
            // derived types too.
            ComponentZoneAttribute attribute = component == null ? null : AttributeManager
                .GetAttribute<ComponentZoneAttribute>(component.GetType(), true);
            if (attribute != null)
            {
                return attribute.Zone;
            }

            if (this.Parent != null)
            {
                // Recursive, so a chain with no provider or attribute ends at the root's register
                // default.
                return this.Parent.Zone;
            }

            return this.Register.DefaultZone;
        }

        /// <summary>
        /// Raises the name changed event.
        /// </summary>
        /// <param name="oldFullName">The old full name.</param>
        /// <param name="newFullName">The new full name.</param>
        protected virtual void OnNameChanged(string oldFullName, string newFullName)
        {
            // Read into a local so a handler removed on another thread between the null check and
            // the call cannot cause a null invocation.
            EventHandler<NameChangedEventArgs> handler = this.nameChanged;
            if (handler != null)
            {
                handler(this, new NameChangedEventArgs(oldFullName, newFullName));
            }

            // Raised after NameChanged, and also when only the parent changed and ShortName itself
            // did not.
            this.OnPropertyChanged("Name");
            this.OnPropertyChanged("ShortName");
        }

        /// <summary>
        /// Raises the connected event.
        /// </summary>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        protected virtual void OnConnected(EventArgs e)
        {
            // Local copy for the same reason as in OnNameChanged.
            EventHandler handler = this.connected;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Raises the disconnected event.
        /// </summary>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        protected virtual void OnDisconnected(EventArgs e)
        {
            // Local copy for the same reason as in OnNameChanged.
            EventHandler handler = this.disconnected;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Raises the on property changed event.
        /// </summary>
        /// <param name="propertyName">The name of the property.</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Local copy for the same reason as in OnNameChanged.
            PropertyChangedEventHandler handler = this.propertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region Static Methods

        /// <summary>
        /// Gets the full name.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="shortName">Short name.</param>
        /// <returns>the full name.</returns>
        protected static string GetFullName(Handle parent, string shortName)
        {
            // The parent's Name is already its full name. Example: parent "Root.Cam" with short
            // name "Tool" gives "Root.Cam.Tool". Without a parent the short name is returned
            // unchanged.
            return parent != null ? GetFullName(parent.Name, shortName) : shortName;
        }

        /// <summary>
        /// Gets the full name.
        /// </summary>
        /// <param name="parentFullName">The parent full name.</param>
        /// <param name="shortName">Short name.</param>
        /// <returns>the full name.</returns>
        protected static string GetFullName(string parentFullName, string shortName)
        {
            // String concatenation treats null as empty, so a null parent name yields ".Tool".
            return parentFullName + '.' + shortName;
        }
        #endregion

        /// <summary>
        /// Handles the NameChanged event of the parent handle.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="NameChangedEventArgs" /> instance containing the event data.</param>
        private void ParentNameChanged(object sender, NameChangedEventArgs e)
        {
            // This handle's Name already uses the parent's new name, so the old full name is
            // rebuilt from the parent's previous name. Example: parent renamed from "A" to "B"
            // with short name "x" reports "A.x" to "B.x".
            this.OnNameChanged(GetFullName(e.PreviousName, this.ShortName), this.Name);
        }
    }
}
