/*
 * Serves as a base for components that implement ICustomTypeDescriptor. Each explicit interface
 * method forwards to a protected virtual method that a subclass can override. Most defaults call
 * the matching TypeDescriptor method with noCustomTypeDesc set to true, so TypeDescriptor reads
 * the type's metadata directly instead of calling back into this interface and recursing.
 * Properties differ: they come from CogPropertyDescriptor.GetProperties, and the default property
 * is wrapped in a CogPropertyDescriptor.
 */
using System;
using System.ComponentModel;

namespace Cognex.VisionPro.Implementation
{
	/// <summary>
	/// TypeDescriptor.GetConverter reads this attribute. That makes CogComponentConverter what
	/// GetConverter returns unless a subclass overrides the method.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(CogComponentConverter))]
	public class CogComponentBase : Component, ICustomTypeDescriptor
	{
		public CogComponentBase()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected virtual TypeConverter GetConverter()
		{
			return TypeDescriptor.GetConverter(this, true);
		}

		/// <summary>
		/// The interface members are explicit, so they are reachable only through an
		/// ICustomTypeDescriptor reference. A subclass changes behavior by overriding the protected
		/// virtual method, not by reimplementing the interface.
		/// </summary>
		TypeConverter ICustomTypeDescriptor.GetConverter()
		{
			return GetConverter();
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected virtual EventDescriptorCollection GetEvents(Attribute[] attributes)
		{
			return TypeDescriptor.GetEvents(this, attributes, true);
		}

		EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes)
		{
			return GetEvents(attributes);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected virtual EventDescriptorCollection GetEvents()
		{
			return TypeDescriptor.GetEvents(this, true);
		}

		EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
		{
			return GetEvents();
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected virtual string GetComponentName()
		{
			return TypeDescriptor.GetComponentName(this, true);
		}

		string ICustomTypeDescriptor.GetComponentName()
		{
			return GetComponentName();
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected virtual object GetPropertyOwner(PropertyDescriptor pd)
		{
			// Returns this for every descriptor. Property reads and writes made through the
			// descriptors therefore act on this object itself.
			return this;
		}

		object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd)
		{
			return GetPropertyOwner(pd);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected virtual AttributeCollection GetAttributes()
		{
			return TypeDescriptor.GetAttributes(this, true);
		}

		AttributeCollection ICustomTypeDescriptor.GetAttributes()
		{
			return GetAttributes();
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected virtual PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			// This is the only member that bypasses TypeDescriptor. Any filtering by the
			// attributes array is left to CogPropertyDescriptor.GetProperties.
			return CogPropertyDescriptor.GetProperties(this, attributes);
		}

		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
		{
			return GetProperties(attributes);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected virtual PropertyDescriptorCollection GetProperties()
		{
			// Forwards to the filtered overload with an empty array. As a result, overriding that
			// one overload changes both.
			return GetProperties(new Attribute[0]);
		}

		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
		{
			return GetProperties();
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected virtual object GetEditor(Type editorBaseType)
		{
			return TypeDescriptor.GetEditor(this, editorBaseType, true);
		}

		object ICustomTypeDescriptor.GetEditor(Type editorBaseType)
		{
			return GetEditor(editorBaseType);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected virtual PropertyDescriptor GetDefaultProperty()
		{
			PropertyDescriptor defaultProperty = TypeDescriptor.GetDefaultProperty(this, true);
			// TypeDescriptor returns null when the type has no default property, and this check
			// returns that null instead of passing it to the CogPropertyDescriptor constructor.
			if (defaultProperty == null)
				return null;
			return new CogPropertyDescriptor(defaultProperty);
		}

		PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
		{
			return GetDefaultProperty();
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected virtual EventDescriptor GetDefaultEvent()
		{
			// Unlike the default property, the default event is returned as TypeDescriptor gives
			// it, without any wrapping.
			return TypeDescriptor.GetDefaultEvent(this, true);
		}

		EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
		{
			return GetDefaultEvent();
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected virtual string GetClassName()
		{
			return TypeDescriptor.GetClassName(this, true);
		}

		string ICustomTypeDescriptor.GetClassName()
		{
			return GetClassName();
		}
	}
}
