/*
 * Converts components to display strings and to InstanceDescriptor for designer serialization, and
 * refuses conversion from strings. Values implementing an interface named ICogImage show as their
 * pixel size, read by reflection; other values use ToString. InstanceDescriptor conversion calls a
 * non-public instance method named GetInstanceDescriptor on the value, found once per converter
 * and cached. All other cases go to ComponentConverter.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Reflection.Emit;
using System.Globalization;

namespace Cognex.VisionPro.Implementation
{
	public class CogComponentConverter : ComponentConverter
	{
		Type componentType;
		/// <summary>
		/// True once the method lookup has run, so a missing method is not searched for again and
		/// getInstDesc stays null.
		/// </summary>
		bool checkedGetInstanceDescriptor;
		MethodInfo getInstDesc;

		public CogComponentConverter(Type type)
			: base(type)
		{
			componentType = type;
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(string))
			{
				return true;
			}

			if (destinationType == typeof(InstanceDescriptor))
			{
				if (haveGetInstanceDescriptor())
					return true;
			}

			return base.CanConvertTo(context, destinationType);
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			// String input is refused even where the base converter would accept it.
			if (sourceType == typeof(string))
				return false;
			return base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, Object value, Type destinationType)
		{
			if (destinationType == typeof(string))
			{
				if (value == null)
				{
					return base.ConvertTo(context, culture, value, destinationType);
				}

				Type type = value.GetType();
				// Width and Height must be public int properties, or the cast throws; for example
				// 640 and 480 give "640 x 480".
				if (type.GetInterface("ICogImage") != null)
				{
					int width = (int)type.InvokeMember("Width", BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty, null, value, null);
					int height = (int)type.InvokeMember("Height", BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty, null, value, null);
					return width.ToString() + " x " + height.ToString();
				}

				return value.ToString();
			}
			else if (destinationType == typeof(InstanceDescriptor))
			{
				if (value != null && haveGetInstanceDescriptor())
				{
					// The method takes no arguments, and its result is returned as it is.
					object res = getInstDesc.Invoke(value, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.InvokeMethod, null, null, CultureInfo.InvariantCulture);
					return res;
				}
			}

			return base.ConvertTo(context, culture, value, destinationType);
		}

		bool haveGetInstanceDescriptor()
		{
			if (!checkedGetInstanceDescriptor)
			{
				checkedGetInstanceDescriptor = true;

				getInstDesc = componentType.GetMethod("GetInstanceDescriptor", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.InvokeMethod);
			}

			return getInstDesc != null;
		}
	}
}
