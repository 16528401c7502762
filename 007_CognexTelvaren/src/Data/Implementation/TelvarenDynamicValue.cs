using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Diagnostics;

namespace Cognex.Telvaren.Data.Implementation
{
	/// <summary>
	/// Represents a dynamic value created by reflecting on an arbitrary .NET framework object.
	/// </summary>
	[ComVisibleAttribute(false)]
	public class TelvarenDynamicValue : ITelvarenDynamicValue, ITelvarenNamedItem, ITelvarenDynamicValueProvider
	{
		private readonly string _browseName;

		#region ValueChanged event
		/// <summary>
		/// Fires when the value of the property changes.
		/// </summary>
		public event EventHandler ValueChanged;
		#endregion

		/// <summary>
		/// Constructs a new <see cref="TelvarenDynamicValue"/>.
		/// </summary>
		protected TelvarenDynamicValue(string browseName)
		{
			_browseName = browseName;
		}

		/// <summary>
		/// Provides the current value of this object as a string.
		/// </summary>
		public override string ToString()
		{
			object value = GetValue();
			if (value == null)
			{
				return "null";
			}
			return value.ToString();
		}

		#region Protected Methods
		/// <summary>
		/// Fires the ValueChanged event.
		/// </summary>
		public void OnValueChanged()
		{
			if (ValueChanged != null)
			{
				ValueChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Fires the ValueChanged event.
		/// </summary>
		/// <param name="sender">The object indicated by the "sender" argument is the
		/// object which invoked the ValueChanged event notification.</param>
		/// <param name="e">Represents the EventArgs containing null
		/// argument reference.</param>
		protected void OnValueChanged(object sender, EventArgs e)
		{
			if (ValueChanged != null)
			{
				ValueChanged(this, EventArgs.Empty);
			}
		}
		#endregion

		/// <summary>
		/// Gets an dynamic value instance that can represent a property or member on an arbitrary
		/// .NET framework object.
		/// </summary>
		public static ITelvarenDynamicValue GetDynamicValue(object component, string name)
		{
			if (component == null)
			{
				throw new ArgumentNullException("component");
			}

			if (name == null)
			{
				throw new ArgumentNullException("name");
			}

			// Lookup order: a provider's own resolution first, then a field named name +
			// "Property" anywhere up the base-class chain, then a reflected property. Null only
			// when all three fail.
			ITelvarenDynamicValueProvider element = component as ITelvarenDynamicValueProvider;
			if (element != null)
			{
				return element.GetDynamicValue(name);
			}

			// Private and static fields count as well, so a static field on a base class can
			// supply the value.
			FieldInfo field = FindField(component.GetType(), name + "Property", BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);

			if (field != null)
			{
				// A field that is found but does not hold an ITelvarenDynamicValue is skipped, and
				// the lookup moves on to reflection.
				ITelvarenDynamicValue dynamicValue = field.GetValue(component) as ITelvarenDynamicValue;
				if (dynamicValue != null)
				{
					return dynamicValue;
				}
			}

			TelvarenDynamicProperty property = TelvarenDynamicProperty.GetProperty(component, name);
			if (property.IsBound)
			{
				return property;
			}

			return null;
		}

		/// <summary>
		/// Walks base types explicitly, because GetField does not return private fields declared on
		/// base classes.
		/// </summary>
		private static FieldInfo FindField(Type type, string name, BindingFlags flags)
		{
			FieldInfo field = type.GetField(name, flags);
			if (field != null)
			{
				return field;
			}
			type = type.BaseType;
			if (type == null)
			{
				return null;
			}
			return FindField(type, name, flags);
		}
		#region ITelvarenDynamicValue Members

		/// <summary>
		/// Gets the current value of this object.
		/// </summary>
		public object GetValue()
		{
			return this.InternalGetValue();
		}

		/// <summary>
		/// Returns the current value of the target.
		/// </summary>
		/// <returns>The value of the target property or field.</returns>
		protected virtual object InternalGetValue()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Sets the current value of this object.
		/// </summary>
		/// <param name="value">The new value to set.</param>
		public void SetValue(object value)
		{
			// Writes are checked here, so subclasses only implement InternalSetValue.
			if (!IsWritable)
			{
				throw new InvalidOperationException("Attempted to set a value that is read-only.");
			}
			InternalSetValue(value);
		}

		/// <summary>
		/// Sets the current value of the target.
		/// </summary>
		/// <param name="value">The new value to set to the target property or field.</param>
		protected virtual void InternalSetValue(object value)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Gets the type of value represented by this object.
		/// </summary>
		public virtual Type PropertyType { get { return typeof(void); } }

		/// <summary>
		/// Gets a human-readable name for this object.
		/// </summary>
		public virtual string DisplayName { get { return BrowseName; } }

		/// <summary>
		/// Gets a machine-readable name for this object.
		/// </summary>
		public virtual string BrowseName { get { return _browseName; } }

		/// <summary>
		/// Gets a human-readable description of this object.
		/// </summary>
		public virtual string Description { get { return null; } }

		/// <summary>
		/// Gets whether the object is read-only.
		/// </summary>
		public virtual bool IsReadOnly { get { return false; } }

		/// <summary>
		/// Gets whether the object can be set through the <see cref="ITelvarenDynamicValue.SetValue"/>
		/// method. An item is writable as long as <see cref="IsReadOnly"/> is <c>false</c>.
		/// </summary>
		public virtual bool IsWritable { get { return !IsReadOnly; } }
		#endregion

		/// <summary>
		/// Only the "IsWritable" path resolves, giving a read-only bool view of this value; any
		/// other path returns null.
		/// </summary>
		ITelvarenDynamicValue ITelvarenDynamicValueProvider.GetDynamicValue(string path)
		{
			if (path == "IsWritable")
			{
				return new TelvarenIsWritableDynamicValue(this);
			}
			return null;
		}

		private class TelvarenIsWritableDynamicValue : ITelvarenDynamicValue<bool>
		{
			private readonly ITelvarenDynamicValue _parent;

			public TelvarenIsWritableDynamicValue(ITelvarenDynamicValue parent)
			{
				_parent = parent;
			}

			#region ITelvarenDynamicValue Members

			public bool Value
			{
				get
				{
					return _parent.IsWritable;
				}
				set
				{
					throw new Exception("The method or operation is not implemented.");
				}
			}

			public System.Type PropertyType
			{
				get { return typeof(bool); }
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
				return this.Value;
			}

			public void SetValue(object value)
			{
				throw new Exception("The method or operation is not implemented.");
			}

			/// <summary>
			/// Forwards subscriptions to the parent, so listeners hear about any change to the
			/// parent value, not only changes in writability.
			/// </summary>
			public event EventHandler ValueChanged
			{
				add
				{
					_parent.ValueChanged += value;
				}
				remove
				{
					_parent.ValueChanged -= value;
				}
			}

			public string DisplayName
			{
				get { return "IsWritable"; }
			}

			public string BrowseName
			{
				get { return "IsWritable"; }
			}

			public string Description
			{
				get { return null; }
			}

			#endregion
		}

		private class TelvarenIsNeverWritableDynamicValue : ITelvarenDynamicValue<bool>
		{
			#region ITelvarenDynamicValue Members

			public bool Value
			{
				get
				{
					return false;
				}
				set
				{
					throw new Exception("The method or operation is not implemented.");
				}
			}

			public System.Type PropertyType
			{
				get { return typeof(bool); }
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
				return false;
			}

			public void SetValue(object value)
			{
				throw new Exception("The method or operation is not implemented.");
			}

			public event EventHandler ValueChanged
			{
				add
				{
				}
				remove
				{
				}
			}

			public string DisplayName
			{
				get { return "IsWritable"; }
			}

			public string BrowseName
			{
				get { return "IsWritable"; }
			}

			public string Description
			{
				get { return null; }
			}

			#endregion
		}
	}
}
