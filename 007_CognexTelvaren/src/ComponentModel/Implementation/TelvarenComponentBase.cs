/*
 * Base for named components that own a child list, track their container, copy themselves by
 * reflection and expose properties through descriptors. Adding a TelvarenComponentBase to
 * Components sets its Container to the parent, removing it clears that, and GetPath walks those
 * links upward. Clone builds a new instance through a constructor, copies writable descriptor
 * properties and clones children into the new list. A binding service is created on the first
 * GetService request and dropped by ClearAllBindings or Dispose(true). SelectComponents resolves
 * slash-separated filters over child lists and parameterless methods.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Serialization;
using System.Xml.Serialization;

namespace Cognex.Telvaren.ComponentModel.Implementation {
	[ComVisible(false)]
	public class TelvarenComponentBase : TelvarenNamedItem, ITelvarenComponent {

		#region Construction and destruction

		public TelvarenComponentBase(string browseName, string displayName, string description) : base(browseName, displayName, description) { }

		public TelvarenComponentBase(ITelvarenNamedItem name) : base(name) { }

		/// <summary>
		/// Clone prefers a constructor taking ITelvarenNamedItem, falls back to a parameterless one
		/// plus copying the three name fields, and throws NotSupportedException if neither exists.
		/// </summary>
		public virtual object Clone() {
			ITelvarenComponent result;
			// The ITelvarenNamedItem constructor receives this, so the name fields come through
			// it; a subclass with neither constructor cannot be cloned.
			ConstructorInfo ci = this.GetType().GetConstructor(new Type[]{typeof(ITelvarenNamedItem)});
			if (ci != null) {
				result = (ITelvarenComponent)ci.Invoke(new object[]{this});
			} else {
				ci = this.GetType().GetConstructor(new Type[]{});
				if (ci != null) {
					result = (ITelvarenComponent)ci.Invoke(null);
					result.BrowseName = this.BrowseName;
					result.DisplayName = this.DisplayName;
					result.Description = this.Description;
				} else {
					throw new NotSupportedException("Unable to clone " + this.GetType().Name);
				}
			}
			//copy over other properties
			PropertyDescriptorCollection properties = this.GetProperties();
			// Uses this type's descriptor collection, and CopyProperties skips read-only
			// descriptors.
			CopyProperties(properties, this, result);
			//copy over all of my children (including copying over extended properties)
			foreach (ITelvarenComponent child in this.Components) {
				// Children that are not ICloneable, or whose Clone returns null, are left out of
				// the copy. Extender values are read from the original child and written to its
				// clone, using the descriptors this parent supplies for that child.
				ITelvarenComponent childClone = null;
				if (child is ICloneable) {
					childClone = (ITelvarenComponent)((ICloneable)child).Clone();
				}
				if (childClone != null) {
					// When result's list raises Inserting for this add, result's handler makes a
					// TelvarenComponentBase clone point to result as its Container.
					result.Components.Add(childClone);
					PropertyDescriptorCollection extenderProperties = this.GetExtenderProperties(child);
					if (extenderProperties.Count > 0) {
						CopyProperties(extenderProperties, child, childClone);
					}
				}
			}
			return result;
		}

		public static void CopyProperties(PropertyDescriptorCollection properties, object source, object destination) {
			foreach (PropertyDescriptor prop in properties) {
				if (!prop.IsReadOnly) {
					// Each writable descriptor moves one value from source to destination, so
					// every descriptor must accept both objects.
					prop.SetValue(destination, prop.GetValue(source));
				}
			}
		}

		public event System.EventHandler Disposed;

		private bool _isDisposed = false;
		private bool _isDisposing = false;

		protected virtual void Dispose(bool disposing) {
			// Repeat calls do nothing; IsDisposing is reset once disposal finishes.
			if (!_isDisposed) {
				_isDisposed = true;
				_isDisposing = true;
				// Only a true argument clears bindings, empties the child list and raises
				// Disposed; with false, only the flags change.
				if (disposing) {
					ClearAllBindings();
					if (_components != null) {
						_components.Clear();
					}
					if (Disposed != null) {
						Disposed(this, EventArgs.Empty);
					}
				}
				_isDisposing = false;
			}
		}
		#endregion

		#region Properties

		private Dictionary<string, ITelvarenDynamicValue> _extendedPropertyValues;
		private ITelvarenBindingService _bindingService;
		/// <summary>
		/// Static, so one lazily built collection from __propertyDescriptors is shared by every
		/// instance of every subclass that does not override GetProperties.
		/// </summary>
		private static TelvarenPropertyDescriptorCollection __properties;

		public virtual PropertyDescriptorCollection GetProperties() {
			if (__properties == null) {
				__properties = new TelvarenPropertyDescriptorCollection(__propertyDescriptors);
			}
			return __properties;
		}

		public virtual PropertyDescriptorCollection GetExtenderProperties(object child) {
			// Base components add no extender properties to their children, and Clone skips
			// extender copying when this collection is empty.
			return PropertyDescriptorCollection.Empty;
		}

		public ITelvarenDynamicValue<T> GetExtendedProperty<T>(string name, T defaultValue) {
			// Each name keeps one stored value. A value stored under another type parameter is
			// replaced: a name first read as int and later as string gets a new string value set
			// to the default.
			if (_extendedPropertyValues == null) {
				_extendedPropertyValues = new Dictionary<string, ITelvarenDynamicValue>();
			}
			ITelvarenDynamicValue value = null;
			_extendedPropertyValues.TryGetValue(name, out value);
			ITelvarenDynamicValue<T> typedValue = value as ITelvarenDynamicValue<T>;
			if (typedValue == null) {
				typedValue = new Cognex.Telvaren.Data.Implementation.TelvarenDynamicValue<T>(name);
				typedValue.Value = defaultValue;
				_extendedPropertyValues[name] = typedValue;
			}
			return typedValue;
		}

		public virtual ITelvarenDynamicValue GetDynamicValue(string path) {
			// Returns null when path names no property or one not built as
			// TelvarenPropertyDescriptor.
			TelvarenPropertyDescriptor prop = this.GetProperties()[path] as TelvarenPropertyDescriptor;
			return prop != null ? prop.GetDynamicValue(this) : null;
		}

		protected void ClearAllBindings() {
			// Clears the current service's bindings and forgets it, so the next GetService request
			// for ITelvarenBindingService creates a new one.
			if (_bindingService != null) {
				_bindingService.ClearAllBindings();
				_bindingService = null;
			}
		}

		#endregion

		#region Containment

		[Browsable(false)]
		[TelvarenNonSerialized()]
		public object Container {
			get {
				return _container;
			}
			set {
				// This is a reference comparison, so OnContainerChanged runs only when a different
				// object, or null, is assigned.
				if (_container != value) {
					Type originalContainerType = _container == null ? null : _container.GetType();
					Type newContainerType = value == null ? null : value.GetType();
					_container = value;
					// Extended values are dropped only when the container's runtime type changes.
					// Moving between two containers of the same class keeps them, while detaching
					// to null drops them.
					if (originalContainerType != newContainerType) {
						_extendedPropertyValues = null;
					}
					OnContainerChanged();
				}
			}
		}

		public virtual void OnContainerChanged() { }

		/// <summary>
		/// Builds a slash-separated path up through ITelvarenComponent containers, e.g. parent "cam"
		/// with child "tool" gives "cam/tool".
		/// </summary>
		public static string GetPath(ITelvarenComponent component) {
			// Recursion stops at the first container that is not an ITelvarenComponent, including
			// null, so a root component gives just its BrowseName.
			ITelvarenComponent parent = component.Container as ITelvarenComponent;
			if (parent == null) {
				return component.BrowseName;
			} else {
				return GetPath(parent) + "/" + component.BrowseName;
			}
		}

		private object _container;

		[Browsable(false)]
		public bool IsDisposed {
			get {
				return _isDisposed;
			}
		}

		[Browsable(false)]
		public bool IsDisposing {
			get {
				return _isDisposing;
			}
			protected set {
				_isDisposing = value;
			}
		}

		protected void ThrowIfDisposed() {
			if (IsDisposed) {
				// The BrowseName is reported as the disposed object's name.
				throw new ObjectDisposedException(this.BrowseName);
			}
		}

		#endregion

		#region Components

		private ITelvarenComponentList _components;

		protected virtual ITelvarenComponentList CreateComponentList() {
			return new TelvarenComponentList();
		}

		[Browsable(false)]
		public virtual ITelvarenComponentList Components {
			get {
				// Built once through the overridable factory, so the insert and remove handlers
				// are attached a single time.
				if (_components == null) {
					_components = this.CreateComponentList();
					_components.Inserting += this.Components_Inserting;
					_components.Removing += this.Components_Removing;
				}
				return _components;
			}
			private set {
				_components = value;
			}
		}

		protected virtual void Components_Inserting(object sender, TelvarenComponentListEventArgs e) {
			// Only TelvarenComponentBase children are re-parented; other ITelvarenComponent
			// implementations keep their Container unchanged.
			if (e.Item is TelvarenComponentBase) {
				((TelvarenComponentBase)e.Item).Container = this;
			}
		}

		protected virtual void Components_Removing(object sender, TelvarenComponentListEventArgs e) {
			if (e.Item is TelvarenComponentBase) {
				((TelvarenComponentBase)e.Item).Container = null;
			}
		}

		#endregion

		#region ITelvarenServiceProvider Members

		public virtual object GetService(Type serviceType) {
			// One binding service per component is cached; every other service type falls back to
			// GetDefaultService.
			if (serviceType == typeof(ITelvarenBindingService)) {
				if (_bindingService == null) {
					_bindingService = new TelvarenBindingService(this);
				}
				return _bindingService;
			} else {
				return GetDefaultService(this, serviceType);
			}
		}

		public event System.EventHandler ServicesChanged;

		protected virtual void OnServicesChanged() {
			if (ServicesChanged != null) {
				ServicesChanged(this, EventArgs.Empty);
			}
		}

		public static object GetDefaultService(object component, Type serviceType) {
			// Returns the component itself when it already is of serviceType, and null otherwise
			// or when component is null.
			return component != null && serviceType.IsAssignableFrom(component.GetType()) ? component : null;
		}

		#endregion

		#region Utilities
		public static ITelvarenComponentList SelectComponents(object parent, string filter, Type itemType) {
			TelvarenComponentList returnedComponents = new TelvarenComponentList();
			// Every selected item is cast to ITelvarenComponent before it is added, so the filter
			// must yield components only.
			AddSelectedObjects(parent, filter, itemType, delegate(object item) { returnedComponents.Add((ITelvarenComponent)item); });
			return returnedComponents;
		}

		/// <summary>
		/// Uses this as sender and EventArgs.Empty; a null handler means no subscribers and is
		/// ignored.
		/// </summary>
		protected virtual void RaiseEvent(EventHandler handler) {
			if (handler != null) {
				handler(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// The filter is split at each '/' and applied left to right. A segment is "*" for all
		/// children, a BrowseName for matching children, or "Name()" to call that public
		/// parameterless method, and only the last segment filters by itemType. For example,
		/// "cam/GetTools()" finds children named "cam", calls GetTools() on each and adds the
		/// matching elements of each returned array.
		/// </summary>
		private static void AddSelectedObjects(object parent, string filter, Type itemType, Action<object> addItem) {
			if (filter == null) {
				filter = "*";
			}
			int firstDot = filter.IndexOf('/');
			if (firstDot >= 0) {
				string currentfilter = filter.Substring(0, firstDot);
				string remainingFilter = filter.Substring(firstDot + 1);
				List<object> subObjects = new List<object>();
				// Intermediate matches get no type filter, so any object can become the parent for
				// the rest of the filter.
				AddSelectedObjects(parent, currentfilter, null, delegate(object item) { subObjects.Add(item); });
				foreach (object subObject in subObjects) {
					AddSelectedObjects(subObject, remainingFilter, itemType, addItem);
				}
				return;
			}
			bool anyType = itemType == null;
			if (filter.EndsWith("()")) {
				string methodName = filter.Remove(filter.Length - 2, 2);
				// A missing method adds nothing; an array result is added element by element, and
				// any other non-null result is added as one item.
				MethodInfo mi = parent.GetType().GetMethod(methodName, new Type[] { });
				if (mi != null) {
					object methodResult = mi.Invoke(parent, null);
					if (methodResult is Array) {
						foreach (object item in (Array)methodResult) {
							if (anyType || itemType.IsAssignableFrom(item.GetType())) {
								addItem(item);
							}
						}
					} else if (methodResult != null) {
						if (anyType || itemType.IsAssignableFrom(methodResult.GetType())) {
							addItem(methodResult);
						}
					}
				}
				return;
			}
			ITelvarenComponentList list;
			// A parent that is neither a component list nor a component has no children to match.
			if (parent is ITelvarenComponentList) {
				list = (ITelvarenComponentList)parent;
			} else if (parent is ITelvarenComponent) {
				list = ((ITelvarenComponent)parent).Components;
			} else {
				list = null;
			}
			if (list != null) {
				bool allItems = filter == null || filter == "*";
				for (int i = 0; i < list.Count; i++) {
					ITelvarenComponent item = list[i];
					if (allItems || item.BrowseName == filter) {
						if (anyType || itemType.IsAssignableFrom(item.GetType())) {
							addItem(item);
						}
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// The single built-in descriptor exposes BrowseName as "Name", and it is what the base
		/// GetProperties and GetDynamicValue("Name") resolve.
		/// </summary>
		private static readonly TelvarenPropertyDescriptor[] __propertyDescriptors = new TelvarenPropertyDescriptor[] {
			new TelvarenPropertyDescriptor<TelvarenNamedItem,string>(
				"Name",
				delegate(TelvarenNamedItem obj) { return obj.BrowseName; }, 
				delegate(TelvarenNamedItem obj, string value) { obj.BrowseName = value; },
				null,
				null,
				null
			)
		};
	}
}
