/*
 * Binds a named member of an object, or of a service that object provides, to a dynamic value that
 * can be read, written and watched for changes. Setting Component resolves the object that is
 * actually bound (BoundComponent), and that step looks up a PropertyDescriptor for the name on the
 * bound type. The lookup tries a real property first, then a parameterless public method, then an
 * event, the last two wrapped by the nested descriptor classes. Change notifications from that
 * descriptor, and from an optional bool "<name>Enabled" property, are forwarded as ValueChanged.
 * When a binding type is given and the component is an ITelvarenServiceProvider, the bound object
 * is fetched again each time the provider's services change.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.Data.Implementation
{
	/// <summary>
	/// Represents a dynamic property that is bound to an object.
	/// </summary>
	public class TelvarenDynamicProperty : TelvarenDynamicValue, IDisposable
	{
		/// <summary>
		/// Member name looked up on the bound type; it is also returned as BrowseName and
		/// DisplayName.
		/// </summary>
		private readonly string _name;
		/// <summary>
		/// Object set by the caller; it differs from _boundComponent when a service is resolved
		/// from it or when binding failed.
		/// </summary>
		private object _component;
		/// <summary>
		/// Provider whose ServicesChanged is subscribed; it is non-null only while a binding type
		/// is given and the component implements ITelvarenServiceProvider.
		/// </summary>
		private ITelvarenServiceProvider _serviceProvider;
		/// <summary>
		/// Object whose member is read and written; null means unbound.
		/// </summary>
		private object _boundComponent;
		/// <summary>
		/// Type searched for descriptors instead of the runtime type; it is also the service type
		/// requested from a provider.
		/// </summary>
		private readonly Type _specificBindingType;
		private Type _boundType;
		/// <summary>
		/// Set when the bound object is an ICustomTypeDescriptor; its property list is searched
		/// before reflection.
		/// </summary>
		private ICustomTypeDescriptor _customTypeDescriptor;
		/// <summary>
		/// Optional bool "&lt;name&gt;Enabled" property on the bound object that gates IsWritable.
		/// </summary>
		private PropertyDescriptor _enabledProperty;

		public static TelvarenDynamicProperty GetProperty(object component, string name)
		{
			return new TelvarenDynamicProperty(component, name, null);
		}

		public static TelvarenDynamicProperty GetProperty(object component, string name, Type specificBindingType)
		{
			return new TelvarenDynamicProperty(component, name, specificBindingType);
		}

		private TelvarenDynamicProperty(object component, string name, Type specificBindingType)
			: base(name)
		{
			if (name == null)
				throw new ArgumentNullException("name");
			_name = name;
			_specificBindingType = specificBindingType;
			// Assigning through the property performs the initial binding and raises
			// ComponentChanged; a null component leaves the instance unbound with no event,
			// because the setter sees no change.
			Component = component;
		}

		public void Dispose()
		{
			// Clearing the component detaches the descriptor change handlers and the
			// ServicesChanged subscription; setting Component again later rebinds the instance.
			Component = null;
		}

		public override string BrowseName
		{
			get { return _name; }
		}

		public override string DisplayName
		{
			get { return _name; }
		}

		public override Type PropertyType
		{
			get
			{
				// _descriptor is kept after unbinding, so this still reports the last member type
				// found; typeof(void) appears only before any lookup has succeeded.
				return _descriptor == null ? typeof(void) : _descriptor.PropertyType;
			}
		}

		protected override object InternalGetValue()
		{
			// Unbound reads yield null rather than throwing.
			if (!IsBound)
				return null;
			try
			{
				return _descriptor.GetValue(BoundComponent);
			}
			catch (TargetInvocationException ex)
			{
				// Reflection-based descriptors wrap exceptions thrown by the member, so the inner
				// exception is rethrown to give callers the member's own exception type.
				if (ex.InnerException != null)
					throw ex.InnerException;
				throw;
			}
		}

		protected override void InternalSetValue(object value)
		{
			// Writes to an unbound property are dropped without an error.
			if (IsBound)
			{
				try
				{
					_descriptor.SetValue(BoundComponent, value);
				}
				catch (TargetInvocationException ex)
				{
					if (ex.InnerException != null)
						throw ex.InnerException;
					throw;
				}
			}
		}

		#region Descriptor Types
		/// <summary>
		/// Exposes a parameterless public method as a property of type TelvarenEvent. Setting a
		/// different event instance invokes the method once; setting the same instance again does
		/// nothing.
		/// </summary>
		private class MethodPropertyDescriptor : PropertyDescriptor
		{
			/// <summary>
			/// Last event instance set; it is held on the descriptor, not on the component, and is
			/// used only to decide whether to invoke the method.
			/// </summary>
			private TelvarenEvent _value;
			private readonly MethodInfo _method;

			public static MethodPropertyDescriptor Get(string name, Type definingType)
			{
				MethodInfo mI = definingType.GetMethod(name);
				// Only methods taking no parameters qualify, because Invoke passes no arguments; a
				// method that needs parameters makes the lookup fall through to events.
				if (mI == null || mI.GetParameters().Length > 0)
					return null;
				return new MethodPropertyDescriptor(mI);
			}

			private MethodPropertyDescriptor(MethodInfo method)
				: base(method.Name, new Attribute[0])
			{ _method = method; }

			public override bool CanResetValue(object component)
			{ return false; }
			public override Type ComponentType
			{ get { throw new Exception("The method or operation is not implemented."); } }
			public override void ResetValue(object component)
			{ throw new Exception("The method or operation is not implemented."); }
			public override object GetValue(object component)
			{ return _value; }
			public override bool IsReadOnly
			{ get { return false; } }
			public override Type PropertyType
			{ get { return typeof(TelvarenEvent); } }
			public override void SetValue(object component, object value)
			{
				// Values that are not TelvarenEvent become null, so setting a non-event value
				// after an event still counts as a change and invokes the method.
				TelvarenEvent newValue = value as TelvarenEvent;
				if (_value != newValue)
				{
					_value = newValue;
					_method.Invoke(component, null);
				}
			}
			public override bool ShouldSerializeValue(object component)
			{ return false; }
		}

		/// <summary>
		/// Exposes a public event as a read-only TelvarenEvent property whose value holds the
		/// sender and arguments of the latest raise, and whose change notification fires on each
		/// raise.
		/// </summary>
		private class EventPropertyDescriptor : PropertyDescriptor
		{
			private TelvarenEvent _value;
			private readonly EventInfo _event;
			/// <summary>
			/// Handlers registered through AddValueChanged; the component's event is subscribed
			/// only while this list is non-null.
			/// </summary>
			private EventHandler _changed;

			public static EventPropertyDescriptor Get(string name, Type definingType)
			{
				EventInfo eI = definingType.GetEvent(name);
				if (eI == null)
					return null;
				return new EventPropertyDescriptor(eI);
			}

			private EventPropertyDescriptor(EventInfo evt)
				: base(evt.Name, new Attribute[0])
			{
				_event = evt;
			}
			public override bool CanResetValue(object component)
			{ return false; }
			public override void ResetValue(object component)
			{ throw new Exception("The method or operation is not implemented."); }
			public override Type ComponentType
			{ get { throw new Exception("The method or operation is not implemented."); } }
			public override object GetValue(object component)
			{ return _value; }
			public override void SetValue(object component, object value)
			{ throw new Exception("The method or operation is not implemented."); }
			public override bool IsReadOnly
			{ get { return true; } }
			public override Type PropertyType
			{ get { return typeof(TelvarenEvent); } }

			public override void AddValueChanged(object component, EventHandler handler)
			{
				// The component's event is subscribed once, for the first handler; later handlers
				// only join the multicast list.
				if (_changed == null)
				{
					_event.AddEventHandler(component, new EventHandler(MyEventHandler));
				}
				_changed += handler;
			}
			public override void RemoveValueChanged(object component, EventHandler handler)
			{
				_changed -= handler;
				// The event is unsubscribed when the last handler leaves; a fresh delegate can
				// remove the earlier one because delegates to the same method and target compare
				// equal.
				if (_changed == null)
				{
					_event.RemoveEventHandler(component, new EventHandler(MyEventHandler));
				}
			}
			private void MyEventHandler(object sender, EventArgs e)
			{
				// The value is stored before notifying, so handlers that call GetValue see this
				// raise.
				_value = new TelvarenEvent(sender, e);
				if (_changed != null)
					_changed(sender, e);
			}
			public override bool SupportsChangeEvents
			{ get { return true; } }
			public override bool ShouldSerializeValue(object component)
			{ return false; }
		}
		#endregion

		/// <summary>
		/// Descriptor found by BindType; a successful lookup is reused when rebinding to another
		/// object of the same bound type.
		/// </summary>
		private PropertyDescriptor _descriptor;

		#region Capabilities
		public sealed override bool IsReadOnly
		{
			get
			{
				// An unbound property counts as read-only.
				return !IsBound || _descriptor.IsReadOnly;
			}
		}

		public sealed override bool IsWritable
		{
			get
			{
				if (IsReadOnly)
					return false;
				// Example: for "Gain" with a bool "GainEnabled" currently false, a writable Gain
				// still reports IsWritable as false.
				if (_enabledProperty != null)
				{
					try
					{
						return (bool)_enabledProperty.GetValue(BoundComponent);
					}
					catch (TargetInvocationException ex)
					{
						if (ex.InnerException != null)
							throw ex.InnerException;
						throw;
					}
				}
				else
				{
					return true;
				}
			}
		}
		#endregion

		private void BindEvents()
		{
			if (_descriptor != null)
			{
				if (_descriptor.SupportsChangeEvents && IsBound)
				{
					// Value and enabled changes share one handler, so listeners told of
					// ValueChanged should also re-read IsWritable.
					_descriptor.AddValueChanged(BoundComponent, new EventHandler(Descriptor_ValueChanged));
				}
			}

			if (_enabledProperty != null)
			{
				if (_enabledProperty.SupportsChangeEvents && IsBound)
				{
					_enabledProperty.AddValueChanged(BoundComponent, new EventHandler(Descriptor_ValueChanged));
				}
			}
		}

		private void UnbindEvents()
		{
			// This must run while _boundComponent still holds the old object, because IsBound and
			// BoundComponent select the object to detach from.
			if (_enabledProperty != null)
			{
				if (_enabledProperty.SupportsChangeEvents && IsBound)
				{
					_enabledProperty.RemoveValueChanged(BoundComponent, new EventHandler(Descriptor_ValueChanged));
				}
			}

			if (_descriptor != null)
			{
				if (_descriptor.SupportsChangeEvents && IsBound)
				{
					_descriptor.RemoveValueChanged(BoundComponent, new EventHandler(Descriptor_ValueChanged));
				}
			}
		}


		private void Descriptor_ValueChanged(object sender, EventArgs e)
		{
			OnValueChanged();
		}

		private bool BindType()
		{
			_descriptor = null;
			if (_customTypeDescriptor != null)
			{
				//Custom Descriptor
				PropertyDescriptorCollection descriptors = _customTypeDescriptor.GetProperties();
				// This search ignores case, unlike the reflection lookup below.
				_descriptor = descriptors.Find(BrowseName, true);
			}
			if (_descriptor == null)
			{
				// Used when there is no custom descriptor or it has no property of that name.
				_descriptor = FindDescriptor(BrowseName, BoundType);
			}

			if (_descriptor == null)
			{
				return false;
			}

			_enabledProperty = null;
			PropertyDescriptorCollection allDescriptors = null;
			if (_customTypeDescriptor != null)
			{
				//Custom Descriptor
				allDescriptors = _customTypeDescriptor.GetProperties();
			}
			if (allDescriptors == null)
			{
				allDescriptors = TypeDescriptor.GetProperties(BoundType);
			}
			// Example: "Gain" looks for "GainEnabled" with matching case; a match whose type is
			// not bool is ignored and leaves writability ungated.
			PropertyDescriptor enabledDescriptor = allDescriptors.Find(BrowseName + "Enabled", false);
			if (enabledDescriptor != null && enabledDescriptor.PropertyType == typeof(bool))
				_enabledProperty = enabledDescriptor;
			return true;
		}

		private Type BoundType
		{
			get { return _boundType; }
		}

		/// <summary>
		/// Search order on each type is property, then parameterless public method, then event.
		/// </summary>
		private static PropertyDescriptor FindDescriptor(string name, Type definingType)
		{
			PropertyDescriptorCollection descriptors = TypeDescriptor.GetProperties(definingType);
			PropertyDescriptor desc = descriptors.Find(name, false);
			if (desc == null)
				desc = MethodPropertyDescriptor.Get(name, definingType);
			if (desc == null)
				desc = EventPropertyDescriptor.Get(name, definingType);
			if (desc != null)
				return desc;

			// Classes recurse up the base chain until BaseType is null; interfaces search their
			// inherited interfaces and return the first hit; other types stop here.
			if (definingType.IsClass)
			{
				//look at base class
				if (definingType.BaseType != null)
					return FindDescriptor(name, definingType.BaseType);
			}
			else if (definingType.IsInterface)
			{
				//look at implemented interfaces
				foreach (Type iType in definingType.GetInterfaces())
				{
					desc = FindDescriptor(name, iType);
					if (desc != null)
						return desc;
				}
			}
			return null;
		}

		/// <summary>
		/// The object or a specific service whose property is to be dynamically bound
		/// </summary>
		public object Component
		{
			get { return _component; }
			set
			{
				// Reference comparison: assigning the same object again rebinds nothing and raises
				// no event.
				if (_component != value)
				{
					_component = value;
					BindToComponent();
					OnComponentChanged();
				}
			}
		}

		/// <summary>
		/// Rebinds when the provider's services change; the BoundComponent setter does nothing if
		/// the same service object comes back.
		/// </summary>
		private void Component_ServicesChanged(object sender, EventArgs e)
		{
			BindToComponent();
		}

		private ITelvarenServiceProvider ServiceProvider
		{
			get { return _serviceProvider; }
			set
			{
				if (_serviceProvider != value)
				{
					// The old provider is detached before the new one is attached, so at most one
					// provider subscription exists.
					if (_serviceProvider != null)
						_serviceProvider.ServicesChanged -= Component_ServicesChanged;
					_serviceProvider = value;
					if (_serviceProvider != null)
						_serviceProvider.ServicesChanged += Component_ServicesChanged;
				}
			}
		}

		private void BindToComponent()
		{
			if (_component == null)
			{
				BoundComponent = null;
				ServiceProvider = null;
			}
			else
			{
				// The provider path is used only when a binding type is given; without one, a
				// provider component is bound directly.
				if (_specificBindingType != null)
				{
					ServiceProvider = _component as ITelvarenServiceProvider;
				}
				else
				{
					ServiceProvider = null;
				}
				if (ServiceProvider != null)
				{
					// A provider that returns null leaves the property unbound but still
					// subscribed, so a later ServicesChanged can bind it.
					BoundComponent = ServiceProvider.GetService(_specificBindingType);
				}
				else
				{
					// Example: with a binding type of IList, an ArrayList component is bound and a
					// string component is left unbound.
					if (_specificBindingType == null || _specificBindingType.IsAssignableFrom(_component.GetType()))
					{
						BoundComponent = _component;
					}
					else
					{
						BoundComponent = null;
					}
				}
			}
		}

		private void OnComponentChanged()
		{
			if (ComponentChanged != null)
				ComponentChanged(this, EventArgs.Empty);

			// Listeners are told the value may have changed whenever the component is replaced.
			OnValueChanged();
		}

		/// <summary>
		/// Event raised when the Component property is changed.
		/// </summary>
		public event EventHandler ComponentChanged;

		private object BoundComponent
		{
			get { return _boundComponent; }
			set
			{
				if (_boundComponent != value)
				{
					UnbindEvents();
					// Cleared before the lookup so a failed lookup leaves IsBound false.
					_boundComponent = null;
					_customTypeDescriptor = value as ICustomTypeDescriptor;
					if (value != null)
					{
						// With a binding type, descriptors are searched on that type, so only its
						// members are found even if the object has more.
						Type newBoundType = _specificBindingType ?? value.GetType();
						// Descriptors are looked up again only when the type changes or the last
						// lookup found nothing. Rebinding to another instance of the same type
						// reuses a successful cached lookup.
						if (_boundType != newBoundType || _descriptor == null)
						{
							_boundType = newBoundType;
							bool bound = BindType();
							// _descriptor is null here, so the next assignment retries the lookup
							// even for the same type.
							if (!bound)
								return;
						}
						_boundComponent = value;
						// Runs after the field is set so that IsBound is true inside BindEvents.
						BindEvents();
					}
				}
			}
		}

		/// <summary>
		/// Indicates whether or not the dynamic property is bound to an an object.
		/// </summary>
		public bool IsBound
		{
			get { return _boundComponent != null; }
		}
	}
}
