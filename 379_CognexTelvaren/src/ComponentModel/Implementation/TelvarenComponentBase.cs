using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Serialization;

using ITelvarenNamedItem = Cognex.Telvaren.ComponentModel.ITelvarenNamedItem;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
    /// <summary>
    /// Abstract base class for implementations of <see cref="ITelvarenComponent"/>.
    /// </summary>
    /// <threadsafety static="true" instance="false"/>
    [ComVisible(false)]
    public class TelvarenComponentBase : TelvarenNamedItem, ITelvarenComponent, ITelvarenDynamicValueProvider, System.ICloneable
    {
        #region Fields

        /// <summary>
        /// Specifies whether this component has been disposed.
        /// </summary>
        private bool _isDisposed = false;

        /// <summary>
        /// Specifies whether this component is currently disposing.  That is, its
        /// Dispose method was called but hasnt completed yet.
        /// </summary>
        private bool _isDisposing = false;

        /// <summary>
        /// Parent of the component.
        /// </summary>
        private object _container;

        /// <summary>
        /// Specifies the list of components contained by this component.
        /// </summary>
        private ITelvarenComponentList _components = null;

        /// <summary>
        /// Specifies the dynamic values managed by this component.
        /// </summary>
        private Dictionary<string, ITelvarenDynamicValue> _extendedPropertyValues = null;

        /// <summary>
        /// Specifies the bindings managed by this component.
        /// </summary>
        ITelvarenBindingService _bindingService = null;
        #endregion

        #region Construction, Initialization, and Destruction

        /// <summary>
        /// Constructs and initializes a newly created <see cref="TelvarenComponentBase"/>.
        /// </summary>
        /// <param name="browseName">The programmatic name of the new component.
        /// </param>
        /// <param name="displayName">The user-interface name of the new component.
        /// </param>
        /// <param name="description">A string describing the new component.</param>
        public TelvarenComponentBase(string browseName, string displayName, string description)
            : base(browseName, displayName, description)
        {

        }

        /// <summary>
        /// Constructs and initializes a newly created <see cref="TelvarenComponentBase"/>.
        /// </summary>
        /// <param name="name">The name of the new component.</param>
        public TelvarenComponentBase(ITelvarenNamedItem name)
            : base(name)
        {
        }

        #endregion

        #region ICloneable

        /// <summary>
        /// Creates a new object that is a copy of the current instance. The cloned object is a deep copy.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        /// <remarks>
        /// <para>
        /// This class will try to clone using the Clone(ITelvarenNamedItem) constructor.  If
        /// that constructor does not exist, Clone will try using the default constructor of
        /// the derived class and then assigning the BrowseName, DisplayName, and Description.
        /// If neither of those cases work, NotSupportedException will be thrown. 
        /// </para>
        /// </remarks>
        public virtual object Clone()
        {
            TelvarenComponentBase result;

            // First try to get a Clone(TelvarenNamedItem) constructor
            ConstructorInfo ci = this.GetType().GetConstructor(new Type[] { typeof(ITelvarenNamedItem) });
            if (ci != null)
            {
                result = (TelvarenComponentBase)ci.Invoke(new object[] { this });
            }
            else
            {
                // Next try to get a default Constructor
                ci = this.GetType().GetConstructor(new Type[0]);
                if (ci != null)
                {
                    // Create the object and copy BrowseName, DisplayName, and Description
                    // (to emulate the Clone(TelvarenNamedItem) constructor).
                    result = (TelvarenComponentBase)ci.Invoke(null);
                    result.BrowseName = this.BrowseName;
                    result.DisplayName = this.DisplayName;
                    result.Description = this.Description;
                }
                else
                {
                    throw new NotSupportedException("Unable to clone " + this.GetType().Name);
                }
            }

            // Copy the properties
            CopyProperties(this.GetProperties(), this, result);

            // Clone and add child components
            foreach (ITelvarenComponent childComponent in this.Components)
            {
                ITelvarenComponent childClone = null;
                // Children that are not ICloneable are silently omitted from the clone.
                if (childComponent is ICloneable)
                {
                    childClone = (ITelvarenComponent)((ICloneable)childComponent).Clone();
                }

                if (childClone != null)
                {
                    // Added before extender values are copied, since adding sets the child's
                    // Container and a change of container type clears its extended values.
                    result.Components.Add(childClone);

                    // Copy any extender properties
                    PropertyDescriptorCollection extenderProperties = this.GetExtenderProperties(childComponent);
                    if (extenderProperties.Count > 0)
                    {
                        CopyProperties(extenderProperties, childComponent, childClone);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Copies the values of the given property descriptors from
        /// one object to another.
        /// </summary>
        /// <param name="properties">Collection of properties to copy.
        /// Property's values are copied between the source and destination.
        /// </param>
        /// <param name="source">The object to take property values from.
        /// </param>
        /// <param name="destination">
        /// The object to copy the properties' values into.
        /// </param>
        public static void CopyProperties(PropertyDescriptorCollection properties, object source, object destination)
        {
            foreach (PropertyDescriptor prop in properties)
            {
                // Read-only properties are skipped; values are assigned as is, so reference-typed
                // values are shared, not copied.
                if (!prop.IsReadOnly)
                {
                    prop.SetValue(destination, prop.GetValue(source));
                }
            }
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Occurs when the <see cref="Dispose"/> method is called explicitly,
        /// or the underlying resources are released by the garbage collector.
        /// </summary>
        public event System.EventHandler Disposed;

        /// <summary>
        /// Releases the resources used by the <see cref="TelvarenComponentBase"/> object.
        /// </summary>
        /// <param name="disposing">
        /// Indicates if Dispose Method is being called or not.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            if (!_isDisposed)
            {
                // Set first so repeated or re-entrant Dispose calls do nothing. _isDisposing is
                // reset once disposal has finished.
                _isDisposed = true;
                _isDisposing = true;

                if (disposing)
                {
                    // Remove bindings
                    ClearAllBindings();

                    // Dispose of managed resources
                    if (_components != null) _components.Clear();

                    if (Disposed != null) Disposed(this, EventArgs.Empty);
                }

                _isDisposing = false;
            }
        }

        #endregion
        #region Component

        /// <summary>
        /// Shared by all instances. The single "Name" descriptor reads and writes BrowseName.
        /// </summary>
        private static readonly TelvarenPropertyDescriptor[] __propertyDescriptors = new TelvarenPropertyDescriptor[]
            {
                new TelvarenPropertyDescriptor<TelvarenNamedItem, string>(
                    "Name",
                    obj=>obj.BrowseName,
                    (obj, value) => obj.BrowseName = value, null, null, null)        // we expose a Name instead of BrowseName
            };
        private static TelvarenPropertyDescriptorCollection __properties;

        /// <summary>
        /// Returns the collection of properties (as PropertyDescriptors) that this component
        /// exposes (to CAI).  The properties may be defined using either Reflection or
        /// PropertyDescriptors.
        /// </summary>
        /// <value>The collection of PropertyDescriptor objects that define the properties of this component.
        /// </value>
        public virtual PropertyDescriptorCollection GetProperties()
        {
            // Lazy initialization without a lock; concurrent first calls may each build a
            // collection, and the last one kept wins.
            if (__properties is null)
            {
                __properties = new TelvarenPropertyDescriptorCollection(__propertyDescriptors);
            }
            return __properties;
        }


        /// <summary>
        /// Returns the collection of extended properties, if any, to be provided
        /// for the given child component.
        /// </summary>
        /// <param name="child">The child component to return extended properties for.</param>
        /// <returns>The collection of property descriptors for the extender properties.</returns>
        public virtual PropertyDescriptorCollection GetExtenderProperties(object child)
        {
            return PropertyDescriptorCollection.Empty;
        }

        /// <summary>
        /// Retrieves the named dynamic value provided by this object.
        /// </summary>
        /// <remarks>
        /// This implementation of the dynamic values is to support extended
        /// properties within the Container. Subclasses may overide the base
        /// class in order to provide their own additional dynamic properties.
        /// </remarks>
        /// <param name="path">Name of the dynamic value, which may contain '/' operators to
        /// separate directory and value names.</param>
        public virtual ITelvarenDynamicValue GetDynamicValue(string path)
        {
            // Only descriptors of type TelvarenPropertyDescriptor yield a value; an unknown name or
            // other descriptor type returns null.
            if (GetProperties()[path] is TelvarenPropertyDescriptor prop)
            {
                return prop.GetDynamicValue(this);
            }
            else
                return null;
        }

        /// <summary>
        /// Retrieves (OR CREATES) the named extended property value
        /// </summary>
        /// <param name="name">Name of the property</param>
        /// <param name="defaultValue">Default value of the property.</param>
        /// <returns>The dynamic value object.</returns>
        /// <remarks>
        /// Can be used in a PropertyDescriptor to get and set an extended property.
        /// Extender properties apply to child components.  GetExtenderProperties
        /// should be overriden to return the extender property descriptors and
        /// this method should be used to implement setting and getting the values.
        /// </remarks>
        public ITelvarenDynamicValue<T> GetExtendedProperty<T>(string name, T defaultValue)
        {
            if (_extendedPropertyValues == null)
            {
                _extendedPropertyValues = new Dictionary<string, ITelvarenDynamicValue>();
            }

            _extendedPropertyValues.TryGetValue(name, out ITelvarenDynamicValue val);
            // An entry of another type under the same name is replaced by a new value set to the
            // default.
            ITelvarenDynamicValue<T> typeSpecificValue = val as ITelvarenDynamicValue<T>;

            if (typeSpecificValue == null)
            {
                typeSpecificValue = new TelvarenDynamicValue<T>(name);
                typeSpecificValue.Value = defaultValue;
                _extendedPropertyValues[name] = typeSpecificValue;
            }

            return typeSpecificValue;
        }

        /// <summary>
        /// Removes any of the current bindings.
        /// </summary>
        protected void ClearAllBindings()
        {
            if (_bindingService != null)
            {
                // Dropping the reference makes GetService create a fresh binding service on the
                // next request.
                _bindingService.ClearAllBindings();
                _bindingService = null;
            }
        }
        /// <summary>
        /// Gets or sets the parent component that manages the component.
        /// </summary>
        [Browsable(false)]
        [TelvarenNonSerialized()]
        public object Container
        {
            get
            {
                return _container;
            }

            set
            {
                // Reassigning the same container does nothing and raises no notification.
                if (_container != value)
                {
                    Type oldType = _container?.GetType();
                    Type newType = value?.GetType();
                    _container = value;

                    // If type is different, clear the extended property values.
                    if (oldType != newType)
                    {
                        _extendedPropertyValues = null;
                    }

                    // Notify container changed event
                    OnContainerChanged();
                }
            }
        }


        /// <summary>
        /// Called when the <see cref="Container"/> property changes.
        /// </summary>
        public virtual void OnContainerChanged()
        {
        }

        /// <summary>
        /// Returns a "path" string that uniquely identifies the given component.
        /// </summary>
        /// <param name="component"></param>
        /// <returns></returns>
        public static string GetPath(ITelvarenComponent component)
        {
            ITelvarenComponent parent = component.Container as ITelvarenComponent;

            // Recurses up through ITelvarenComponent parents. Example: "Cam" inside "Job" inside
            // "Root" gives "Root/Job/Cam".
            return (parent == null) ? component.BrowseName : (GetPath(parent) + '/' + component.BrowseName);
        }

        /// <summary>
        /// Gets a value indicating whether this instance has been disposed.
        /// </summary>
        /// <value>
        ///  true if this instance has been disposed; otherwise, false.
        ///  </value>
        [Browsable(false)]
        public bool IsDisposed
        {
            get
            {
                return _isDisposed;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is in the process of
        /// being disposed.
        /// </summary>
        /// <value>
        ///  true if this instance is disposing; otherwise, false.
        ///  </value>
        [Browsable(false)]
        public bool IsDisposing
        {
            get
            {
                return _isDisposing;
            }
            protected set
            {
                _isDisposing = value;
            }
        }

        /// <summary>
        /// Raises an ObjectDisposed exception if the _isDisposed flag is set.
        /// </summary>
        protected void ThrowIfDisposed()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(this.BrowseName);
            }
        }

        /// <summary>
        /// Creates and returns a new component list, for use by instances of
        /// this type or derived types to create the list.
        /// </summary>
        /// <returns>The component list object.</returns>
        protected virtual ITelvarenComponentList CreateComponentList()
        {
            return new TelvarenComponentList();
        }

        /// <summary>
        /// Gets the custom components that are contained within this component.
        /// </summary>
        [Browsable(false)]
        public virtual ITelvarenComponentList Components
        {
            get
            {
                // The list is created on first access and event handlers attach only here; lists
                // assigned through the setter get no handlers.
                if (_components is null)
                {
                    _components = CreateComponentList();
                    _components.Inserting += Components_Inserting;
                    _components.Removing += Components_Removing;
                }
                return _components;
            }        
            private set
            {
                _components = value;
            }
        }

        protected virtual void Components_Inserting(object sender, TelvarenComponentListEventArgs e)
        {
            // Children that are not TelvarenComponentBase keep whatever container they had.
            if (e.Item is TelvarenComponentBase)
            {
                ((TelvarenComponentBase)e.Item).Container = this;
            }
        }

        protected virtual void Components_Removing(object sender, TelvarenComponentListEventArgs e)
        {
            if (e.Item is TelvarenComponentBase)
            {
                ((TelvarenComponentBase)e.Item).Container = null;
            }
        }

        /// <summary>
        /// Return the specified service if it is available.
        /// </summary>
        /// <param name="serviceType">The type of the service.</param>
        /// <returns>Service object if available, otherwise null.</returns>
        public virtual object GetService(Type serviceType)
        {
            if (serviceType == typeof(ITelvarenBindingService))
            {
                // Created lazily and cached until ClearAllBindings discards it.
                if (_bindingService == null)
                {
                    _bindingService = new TelvarenBindingService(this);
                }
                return _bindingService;
            }

            // If it is not a TelvarenComponentBase, we ask ourselves
            return GetDefaultService(this, serviceType);
        }

        /// <summary>
        /// Raised when available services are changed.
        /// </summary>
        public event System.EventHandler ServicesChanged;

        protected virtual void OnServicesChanged()
        {
            if (ServicesChanged != null) ServicesChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Returns this object, cast as the service type, if this object
        /// supports that service.  Otherwise returns null.
        /// </summary>
        /// <param name="component">The component to cast to the requested service</param>
        /// <param name="serviceType">The type of the requested service</param>
        /// <returns>The component, cast as the desired service type</returns>
        public static object GetDefaultService(object component, Type serviceType)
        {
            if (component != null && serviceType.IsAssignableFrom(component.GetType()))
                return component;
            return null;
        }
        #endregion

        #region Select and Find Components

        /// <summary>
        /// Selects a list of components based on a string specification of 
        /// the filter.
        /// </summary>
        /// <param name="parent">The object to get the children from.</param>
        /// <param name="filter">A specification of the children to get,
        /// which is a sequence of ITelvarenComponent.TelvarenName separated by forward slashes.
        /// When the filter contains a simple "*" in it, that part of the string
        /// is treated as a wildcard(e.g. Match additional components).</param>
        /// <param name="itemType"></param>
        /// <returns></returns>
        public static ITelvarenComponentList SelectComponents(object parent, string filter, Type itemType)
        {
            var returnedComponents = new TelvarenComponentList();
            AddSelectedObjects(
                parent,
                filter,
                itemType,
                item => returnedComponents.Add((ITelvarenComponent)item));

            return returnedComponents;
        }

        #endregion

        /// <summary>
        /// Raise an event if any listeners are subscribed to it.
        /// </summary>
        /// <param name="handler">The event handler to target.</param>
        protected virtual void RaiseEvent(EventHandler handler)
        {
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Utility support method for SelectComponents, which finds all
        /// the components in the parent that match the given filter and itemtype,
        /// and adds them to the given addItem delegate.
        /// </summary>
        /// <param name="parent">The object to get the children from.</param>
        /// <param name="filter">A specification of the children to get,
        /// which is a sequence of ITelvarenComponent.TelvarenName separated by forward slashes.
        /// When the filter contains a simple "*" in it, that part
        /// </param>
        /// <param name="itemType">Items must match this type to be added.</param>
        /// <param name="addItem">Delegate to call when the item should be added to the return list.</param>
        private static void AddSelectedObjects(object parent, string filter, Type itemType, Action<object> addItem)
        {
            // A null filter matches every child.
            if (filter == null)
            {
                filter = "*";
            }

            int indexDelimeter = filter.IndexOf('/');
            if (indexDelimeter >= 0)
            {
                string firstFilter = filter.Substring(0, indexDelimeter);
                string remainingFilter = filter.Substring(indexDelimeter + 1);

                var subObjects = new List<object>();
                AddSelectedObjects(
                    parent,
                    firstFilter,
                    null,
                    item => subObjects.Add(item));

                foreach (var subObject in subObjects)
                {
                    AddSelectedObjects(subObject, remainingFilter, itemType, addItem);
                }
            }
            else
            {
                bool iTypeIsObject = (itemType == null);

                // A segment ending in "()" calls the public parameterless method of that name on
                // the parent instead of searching Components.
                if (filter.EndsWith("()"))
                {
                    //-----Get a method to invoke to get the children

                    string methodName = filter.Remove(filter.Length - 2, 2);
                    // If no such method exists, the segment matches nothing.
                    MethodInfo method = parent.GetType().GetMethod(methodName, new Type[0]);
                    if (method != null)
                    {
                        object result = method.Invoke(parent, null);

                        if (result is Array)
                        {
                            // A null element here would throw when its type is checked while
                            // itemType is set.
                            foreach (object childObject in (Array)result)
                            {
                                if (iTypeIsObject || itemType.IsAssignableFrom(childObject.GetType()))
                                {
                                    addItem(childObject);
                                }
                            }
                        }
                        else if (result != null)
                        {
                            if (iTypeIsObject || itemType.IsAssignableFrom(result.GetType()))
                            {
                                addItem(result);
                                return;
                            }
                        }
                    }
                }
                else
                {
                    //-----Find the matching children in the Components collection

                    ITelvarenComponentList parentComponents;
                    if (parent is ITelvarenComponentList)
                    {
                        parentComponents = (ITelvarenComponentList)parent;
                    }
                    else if (parent is ITelvarenComponent)
                    {
                        parentComponents = ((ITelvarenComponent)parent).Components;
                    }
                    else
                    {
                        parentComponents = null;
                    }

                    if (parentComponents != null)
                    {
                        // Only an exact "*" is a wildcard; other names must equal BrowseName
                        // exactly, case-sensitively.
                        bool includeAll = (filter == null) || (filter == "*");
                        for (int indexChild = 0; indexChild < parentComponents.Count; indexChild++)
                        {
                            ITelvarenComponent childCalled = parentComponents[indexChild];

                            if (includeAll || childCalled.BrowseName == filter)
                            {
                                if (iTypeIsObject || itemType.IsAssignableFrom(childCalled.GetType()))
                                {
                                    addItem(childCalled);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
