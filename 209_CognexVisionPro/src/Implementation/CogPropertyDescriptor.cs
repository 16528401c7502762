using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Reflection;
using System.Xml;
using System.Windows.Forms;
using System.CodeDom.Compiler;

using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Implementation
{
	/// <summary>
	/// Wraps another PropertyDescriptor, passing value access through to it while adding change
	/// tracking driven by state flags, documentation-file descriptions, custom editors and password
	/// hiding.
	/// </summary>
	public class CogPropertyDescriptor : PropertyDescriptor
	{
		PropertyDescriptor property_;

		CogWeakChangedEventDelegate _weakChangedEventDelegate;

		private bool passwordProtectedInGui_;

		public CogPropertyDescriptor(PropertyDescriptor property) : base((MemberDescriptor)property)
		{
			if (property == null)
			{
				throw new ArgumentNullException("property");
			}
			property_ = property;

			if (property.ComponentType != null)
			{
				Type type = property.ComponentType;
				// The state flag is read from a public static long field named "Sf" plus the
				// property name; zero means change events never raise ValueChanged.
				stateFlag = GetStateFlag(type);
			}
			else
			{
				stateFlag = 0;
			}
		}

		/// <summary>
		/// Constructs a CogPropertyDescriptor from a PropertyInfo describing a property of componentType.
		/// CogSyntheticPropertyDescriptor creates a real PropertyDescriptor as a stand-in for the property.
		/// </summary>
		public CogPropertyDescriptor(PropertyInfo propertyInfo, Type componentType)
			: this(new CogSyntheticPropertyDescriptor(propertyInfo, componentType))
		{
		}

		/// <summary>
		/// Maps a weak reference to each watched component onto the number of handlers added for
		/// it, so the changed handler is hooked once and unhooked only when the last handler is
		/// removed.
		/// </summary>
		private Hashtable componentSinks;
		private long stateFlag;

		public override void AddValueChanged(object component, EventHandler handler)
		{
			if ((!(component is ICogChangedEvent)) && (!(component is MivaNix.IChangedEvent)))
			{
				// Components that raise no change events but carry an "__owner" field are tracked
				// through that owner, so changes reported by the owner refresh this property.
				ICogChangedEvent ownedParamsOwner = GetOwnedParamsOwner(component);
				if (ownedParamsOwner != null)
				{
					if (stateFlag == 0)
					{
						// we delayed getting this info until here because the object's parent
						// may not have been set when we were initialized
						Type type = ownedParamsOwner.GetType();
						stateFlag = GetStateFlag(type);
					}
					component = ownedParamsOwner;
				}
			}
			base.AddValueChanged(component, handler);

			if (component is ICogChangedEvent || component is MivaNix.IChangedEvent)
			{
				if (componentSinks == null)
				{
					componentSinks = new Hashtable();
				}

				WeakReference sink = null;

				ArrayList deadSinks = null;
				// Dead references are collected during the scan and removed afterwards, because
				// the Hashtable cannot be changed while its keys are being enumerated.
				foreach (WeakReference key in componentSinks.Keys)
				{
					object o = key.Target;
					if (key.IsAlive)
					{
						if (o == component)
						{
							sink = key;
							break;
						}
						// else, continue through the array
					}
					else
					{
						// The weak reference is dead, so mark it for removal
						if (deadSinks == null)
						{
							deadSinks = new ArrayList();
						}
						deadSinks.Add(key);
					}
				}

				if (deadSinks != null)
				{
					// Now remove the dead weak references
					foreach (object key in deadSinks)
					{
						componentSinks.Remove(key);
					}
				}

				int count;
				if (sink == null)
				{
					sink = new WeakReference(component); // we use a weak reference, so that we can know when the component is dead
					count = 0;


					// One delegate object serves every component, and its target method is picked
					// by the first component's interface, so later components of the other kind
					// share the same handler.
					if (_weakChangedEventDelegate == null)
					{
						if (component is ICogChangedEvent)
						{
							_weakChangedEventDelegate = new CogWeakChangedEventDelegate(this, typeof(CogPropertyDescriptor).GetMethod("component_Changed", BindingFlags.Instance | BindingFlags.NonPublic));
						}

						if (component is MivaNix.IChangedEvent)
						{
							_weakChangedEventDelegate = new CogWeakChangedEventDelegate(this, typeof(CogPropertyDescriptor).GetMethod("component_Changed_OMX", BindingFlags.Instance | BindingFlags.NonPublic));
						}
					}

					_weakChangedEventDelegate.RegisterChangedHandler(component);
				}
				else
				{
					count = (int)componentSinks[sink];
				}
				componentSinks[sink] = count + 1;

			}
		}

		private long GetStateFlag(Type reflectOnClass)
		{
			// The first lookup uses the default binding flags (public instance or static); base
			// classes are searched with public static only, stopping at object.
			FieldInfo fieldInfo = reflectOnClass.GetField("Sf" + property_.Name);
			// If fieldInfo is null, then we are probably working with a class that was
			// using IChanged and has been converted to ICogChanged without all of these
			// being updated. So if fieldInfo is null, try the base class
			while (fieldInfo == null && reflectOnClass.IsClass && reflectOnClass != typeof(object))
			{
				reflectOnClass = reflectOnClass.BaseType;
				fieldInfo = reflectOnClass.GetField("Sf" + property_.Name, BindingFlags.Static | BindingFlags.Public);
			}

			if (fieldInfo != null)
			{
				// The cast requires the field to be a long; any other field type throws.
				return (long)fieldInfo.GetValue(null);
			}
			return 0;
		}

		private ICogChangedEvent GetOwnedParamsOwner(object component)
		{
			if (component == null)
			{
				// Null is rejected here, so AddValueChanged and RemoveValueChanged throw for a
				// null component that has no change-event interface.
				throw (new System.ArgumentNullException());
			}
			Type componentType = component.GetType();
			FieldInfo field = componentType.GetField("__owner", BindingFlags.Instance | BindingFlags.NonPublic);
			if (field != null)
			{
				return (field.GetValue(component) as ICogChangedEvent);
			}
			else
			{
				return null;
			}
		}

		public override void RemoveValueChanged(object component, EventHandler handler)
		{
			if ((!(component is ICogChangedEvent)) && (!(component is MivaNix.IChangedEvent)))
			{
				ICogChangedEvent ownedParamsOwner = GetOwnedParamsOwner(component);
				if (ownedParamsOwner != null)
					component = ownedParamsOwner;
			}

			base.RemoveValueChanged(component, handler);
			if (component is ICogChangedEvent || component is MivaNix.IChangedEvent)
			{
				WeakReference sink = null;

				// Look for the sink matching the component
				foreach (WeakReference key in componentSinks.Keys)
				{
					object o = key.Target;
					if (key.IsAlive)
					{
						if (o == component)
						{
							sink = key;
							break;
						}
						// else, continue through the array
					}
				}

				if (sink != null)
				{
					// We were found, so just one instance of this object/PropertyDescriptor
					// pair has unhooked
					object oldCount = componentSinks[sink];
					if (oldCount != null)
					{
						// With a count of 1 the changed handler is unhooked and the entry dropped;
						// higher counts are decremented, so add and remove calls must pair.
						if ((int)oldCount == 1)
						{
							// We were the last instance, so we can remove
							// the entry from componentSinks and remove
							// our changed handler from the component
							if (_weakChangedEventDelegate != null)
							{
								_weakChangedEventDelegate.UnregisterChangedHandler(component);
							}

							componentSinks.Remove(sink);
						}
						else
						{
							// We decrement the ref count
							componentSinks[sink] = (int)oldCount - 1;
						}
					}
				}
			}
		}

		// This function will get called for ICogChangedEvent objects,
		// where the changedEvent signature is <object, CogChangedEventArgs>
		private void component_Changed(object sender, CogChangedEventArgs e)
		{
			// Only changes whose flags overlap this property's flag refresh it; exceptions from
			// listeners are swallowed so one grid listener cannot break the component's change
			// event.
			if ((e.StateFlags & stateFlag) != 0)
			{
				try
				{
					OnValueChanged(sender, System.EventArgs.Empty);
				}
				catch
				{
				}
			}
		}

		// This function will get called for IChangedEvent objects,
		// where the changedEvent signature is <object, ChangedEventArgs>
		private void component_Changed_OMX(object sender, MivaNix.ChangedEventArgs e)
		{
			if ((e.StateFlags & stateFlag) != 0)
			{
				try
				{
					OnValueChanged(sender, System.EventArgs.Empty);
				}
				catch
				{
				}
			}
		}

		public override bool CanResetValue(object component)
		{
			return property_.CanResetValue(component);
		}

		public override Type ComponentType
		{

			get
			{
				return property_.ComponentType;
			}
		}

		public override object GetValue(object component)
		{
			return property_.GetValue(component);
		}

		public override void ResetValue(object component)
		{
			property_.ResetValue(component);
		}

		public override bool IsReadOnly
		{

			get
			{
				return property_.IsReadOnly;
			}
		}

		public override Type PropertyType
		{

			get
			{
				return property_.PropertyType;
			}
		}

		public override TypeConverter Converter
		{

			get
			{
				// Each call returns a fresh wrapper around the base converter.
				return new CogPropertyConverter(base.Converter);
			}
		}

		public override void SetValue(object component, object value)
		{
			property_.SetValue(component, value);
		}

		public override bool ShouldSerializeValue(object component)
		{
			// Verify that the value isn't our DefaultValue first
			DefaultValueAttribute attrib = (DefaultValueAttribute)property_.Attributes[typeof(DefaultValueAttribute)];
			if (attrib != null)
			{
				try
				{
					// get the value
					object realVal = property_.GetValue(component);
					// realVal will be null if the property is not set
					if (realVal == null)
						return attrib.Value != null;

					if (attrib.Value == null)
						return true;

					// The C++ subclasses of PropertyDescriptor were failing because realVal was returning a type in the proxy assembly for the property,
					// (for example, ICogImage), whereas attrib.Value had the type the actual type (for example, CogImage1Grey).
					Type realValType = realVal.GetType();
					Type attribValType = attrib.Value.GetType();
					if (attribValType == realValType)
					{
						// equals handles arrays properly; == doesn't
						return !realVal.Equals(attrib.Value);
					}
					else if (realValType.IsEnum)
					{
						// Enum values are compared as int, so this assumes an int-sized enum and
						// an int default; a bool value assumes an int default, where nonzero
						// counts as true.
						int ivalue = (int)realVal;
						int iattrib = (int)attrib.Value;
						return !(ivalue == iattrib);
					}
					else if (realValType == typeof(bool))
					{
						bool bvalue = (bool)realVal;
						bool battrib = ((int)attrib.Value != 0);
						return !(bvalue == battrib);
					}
					else if (property_.Converter.CanConvertTo(attribValType))
					{
						System.Object val = property_.Converter.ConvertTo(realVal, attribValType);
						return (!val.Equals(attrib.Value));
					}
				}
				catch (Exception)
				{
				}
			}
			// Otherwise let the underlying property decide
			return property_.ShouldSerializeValue(component);
		}

		string description;
		bool gotDescription;
		/// <summary>
		/// Shared by all instances with no locking, so the first load of each assembly's
		/// documentation file assumes single-threaded use.
		/// </summary>
		private static Hashtable xmlDocuments; // stores XmlDocument objects keyed on ComponentType.Assembly

		public override string Description
		{

			get
			{
				if (!gotDescription)
				{
					// Set before the lookup, so a missing description is searched for only once
					// per descriptor.
					gotDescription = true;

					// First try the normal base class way...
					description = base.Description;
					// If we didn't find it...
					if (description == null || description == "")
					{
						// Read the XML documentation file made by the C# compiler
						// to extract property doc comments, which you can't access otherwise.

						if (xmlDocuments == null)
						{
							xmlDocuments = new Hashtable();
						}
						XmlDocument description_file = (XmlDocument)xmlDocuments[ComponentType.Assembly];

						if (description_file == null)
						{
							description_file = new XmlDocument();
							description_file.XmlResolver = null;
							try
							{
								// CodeBase is a URI; a documentation file next to the assembly
								// with the same name and an .xml extension is expected. A failed
								// load still caches the empty document, so the load is not tried
								// again.
								string path = ComponentType.Assembly.CodeBase.Replace(".dll", ".xml");
								description_file.Load(path);
							}
							catch
							{
							}
							xmlDocuments[ComponentType.Assembly] = description_file;
						}

						if (description_file.DocumentElement != null)
						{
							try
							{
								// Look for the summary of this property in the documentation members.
								XmlNode node = description_file.SelectSingleNode("doc/members/member[@name='P:" + ComponentType.FullName + "." + property_.Name + "']/summary");
								if (node != null)
								{
									description = node.InnerText;
									// For example, "Gets the\r\n    width" becomes "Gets the
									// width" after line breaks are replaced and repeated spaces
									// are collapsed.
									description = description.Replace("\r\n", " ");
									// remove any double spaces
									while (description.IndexOf("  ") >= 0)
									{
										description = description.Replace("  ", " ");
									}
								}
							}
							catch
							{
							}
						}
					}
				}
				return description;
			}
		}

		public override object GetEditor(Type editorBaseType)
		{
			if (editorBaseType == typeof(UITypeEditor))
			{
				// Image types are matched by simple name and get the image editor even when
				// read-only; other properties get the value editor only when writable.
				if (property_.PropertyType.Name == "ICogImage" ||
					property_.PropertyType.Name == "ICogImage8Grey" ||
					property_.PropertyType.Name == "CogImage8Grey")
				{
					return new CogUIInputImageEditor();
				}
				else if (!property_.IsReadOnly)
				{
					return new CogUIInputPropertyEditor();
				}
			}

			return base.GetEditor(editorBaseType);
		}

		/// <summary>
		/// Builds the grid entries from the member list CogToolTerminals returns, then appends type
		/// descriptors for the class, each base class below object, and every interface.
		/// </summary>
		public static PropertyDescriptorCollection GetProperties(object component, Attribute[] attributes)
		{
			Type componentType = component.GetType();

			PropertyDescriptorCollection baseProps;
			PropertyDescriptorCollection props;
			PropertyDescriptor[] descriptors;

			ArrayList properties = new ArrayList();

			MemberInfo[] memberInfos = CogToolTerminals.GetMemberInfos(component, componentType, false, false);
			foreach (MemberInfo memberInfo in memberInfos)
			{
				if (memberInfo is PropertyInfo)
				{
					PropertyInfo propertyInfo = (PropertyInfo)memberInfo;
					if (propertyInfo.GetIndexParameters().Length == 0)
					{
						properties.Add(new CogPropertyDescriptor(propertyInfo, componentType));
					}
					else
					{
						// Indexed properties are grouped together.  Wherever the first
						// indexed property occurs, we want all the rest to occur there
						// too, as if they are together, but that is just so that the
						// PropertyGrid can figure out which entries go together.
						if (propertyInfo is Internal.CogToolTerminals.CogIndexedPropertyInfo)
						{
							Internal.CogToolTerminals.CogIndexedPropertyInfo indexedPropertyInfo = (Internal.CogToolTerminals.CogIndexedPropertyInfo)propertyInfo;
							properties.Add(new CogIndexedPropertyDescriptor(propertyInfo, componentType, indexedPropertyInfo.GetIndexParameterArguments()));
						}
						else
						{
							// Each expanded entry is built from the original indexed property
							// together with that entry's own index arguments.
							PropertyInfo[] expandedIndexedProperties = CogToolTerminals.ExpandIndexedProperty(propertyInfo, component);
							foreach (PropertyInfo newPropertyInfo in expandedIndexedProperties)
							{
								Internal.CogToolTerminals.CogIndexedPropertyInfo indexedPropertyInfo = (Internal.CogToolTerminals.CogIndexedPropertyInfo)newPropertyInfo;
								properties.Add(new CogIndexedPropertyDescriptor(propertyInfo, componentType, indexedPropertyInfo.GetIndexParameterArguments()));
							}
						}
					}
				}
				else if (memberInfo is MethodInfo)
				{
					System.Object[] userCodeRights = memberInfo.GetCustomAttributes(typeof(CogMethodDescriptorAttribute), true);
					// Methods carrying CogMethodDescriptorAttribute are left out of the list.
					if (userCodeRights == null || userCodeRights.Length == 0)
					{
						properties.Add(new CogMethodDescriptor(memberInfo.Name, (MethodInfo)memberInfo, null, null, null, componentType));
					}
				}
				else
				{
					throw new System.NotSupportedException("Unsupported member info type: " + memberInfo.GetType().Name);
				}
			}

			properties.Add(new CogTypeDescriptor(componentType, null));
			// Also include attributes of any base classes
			for (Type currType = componentType.BaseType; currType != null && currType != typeof(object); currType = currType.BaseType)
			{
				properties.Add(new CogTypeDescriptor(currType, null));
			}
			// Also include attributes of any interfaces
			Type[] interfaces = componentType.GetInterfaces();
			foreach (Type interfaceType in interfaces)
			{
				properties.Add(new CogTypeDescriptor(interfaceType, null));
			}

			baseProps = new PropertyDescriptorCollection((PropertyDescriptor[])properties.ToArray(typeof(PropertyDescriptor)));

			//We need to make this read-only with Reflection because some of our property attributes are derived from Collection.
			baseProps.GetType().InvokeMember("readOnly",
				BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.SetField,
				null, baseProps, new object[] { true });

			if (attributes == null || attributes.Length == 0)
			{
				return baseProps;
			}

			// With filter attributes, the framework's filtered list decides which entries appear
			// and their order; matching names are replaced by this class's descriptors.
			props = TypeDescriptor.GetProperties(component, attributes, true);
			descriptors = new PropertyDescriptor[props.Count];

			for (int i = 0; i < descriptors.Length; i++)
			{
				PropertyDescriptor propertyDescriptor = baseProps[props[i].Name];
				if (propertyDescriptor == null)
				{
					descriptors[i] = props[i];
				}
				else
				{
					descriptors[i] = propertyDescriptor;
				}
			}

			return new PropertyDescriptorCollection(descriptors);
		}

		/// <summary>
		/// Used for passwording of Tools only. Hides this item in the gui.
		/// </summary>
		public bool PasswordProtectedInGui
		{
			set
			{
				passwordProtectedInGui_ = value;
			}
			get
			{
				return passwordProtectedInGui_;
			}
		}

		/// <summary>
		/// Used for passwording of Tools only. Hides this item in the gui.
		/// </summary>
		public override bool IsBrowsable
		{
			get
			{
				// Hidden entries are reported both here and through an added
				// BrowsableAttribute(false), so either check hides them.
				return !passwordProtectedInGui_ && base.IsBrowsable;
			}
		}

		/// <summary>
		/// Used for passwording of Tools only. Hides this item in the gui.
		/// </summary>
		public override AttributeCollection Attributes
		{
			get
			{
				AttributeCollection attribs = base.Attributes;
				if (passwordProtectedInGui_)
				{
					if (attribs == null || attribs.Count == 0)
					{
						attribs = new AttributeCollection(new Attribute[] { new BrowsableAttribute(false) });
					}
					else
					{
						Attribute[] attribArray = new Attribute[attribs.Count + 1];
						attribs.CopyTo(attribArray, 0);
						attribArray[attribs.Count] = new BrowsableAttribute(false);
						attribs = new AttributeCollection(attribArray);
					}
				}
				return attribs;
			}
		}
	}
}
