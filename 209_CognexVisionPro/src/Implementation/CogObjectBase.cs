/*
 * Gives MarshalByRefObject-derived types the same ICustomTypeDescriptor routing that
 * CogComponentBase gives components. Each explicit interface method forwards to a protected
 * virtual method. Most defaults ask TypeDescriptor with noCustomTypeDesc set to true, which stops
 * TypeDescriptor from calling back into this interface. Properties come from
 * CogPropertyDescriptor.GetProperties, and the default property is wrapped in a
 * CogPropertyDescriptor.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Cognex.VisionPro.Implementation
{
	[Serializable]
	[TypeConverter(typeof(CogComponentConverter))]
	public class CogObjectBase : MarshalByRefObject, ICustomTypeDescriptor
	{
		public CogObjectBase()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected virtual TypeConverter GetConverter()
		{
			// Passing true makes TypeDescriptor use the type's own metadata, including the
			// TypeConverter attribute above. With false, TypeDescriptor would call back into this
			// object.
			return TypeDescriptor.GetConverter(this, true);
		}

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

		/// <summary>
		/// A subclass can override this to point descriptors at a different object. By default it
		/// is the object itself, whatever descriptor is passed.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected virtual object GetPropertyOwner(PropertyDescriptor pd)
		{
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
			// The attributes array is passed through untouched, so a null or empty filter is
			// handled however CogPropertyDescriptor.GetProperties handles it.
			return CogPropertyDescriptor.GetProperties(this, attributes);
		}

		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
		{
			return GetProperties(attributes);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected virtual PropertyDescriptorCollection GetProperties()
		{
			// Forwards to the filtered overload with an empty array, so both overloads share one
			// code path.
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
			// This is null when TypeDescriptor finds no default property for the type. In that
			// case nothing is wrapped and null is returned.
			PropertyDescriptor defaultProperty = TypeDescriptor.GetDefaultProperty(this, true);
			if (defaultProperty == null)
				return null;
			// The wrapper is created on each call, so two calls return different descriptor
			// objects.
			return new CogPropertyDescriptor(defaultProperty);
		}

		PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
		{
			return GetDefaultProperty();
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected virtual EventDescriptor GetDefaultEvent()
		{
			return TypeDescriptor.GetDefaultEvent(this, true);
		}

		EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
		{
			return GetDefaultEvent();
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected virtual string GetClassName()
		{
			// The noCustomTypeDesc flag keeps this from calling back into the GetClassName
			// implementation below it.
			return TypeDescriptor.GetClassName(this, true);
		}

		string ICustomTypeDescriptor.GetClassName()
		{
			return GetClassName();
		}
	}
}
