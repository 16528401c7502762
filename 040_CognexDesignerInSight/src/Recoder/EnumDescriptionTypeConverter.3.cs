/*
 * Turns enum values into display strings by finding the enum field named by the value and using
 * its System.ComponentModel description, then the designer's own DescriptionAttribute, then the
 * plain member name. Conversions to types other than string go to the base EnumConverter.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.InSight.Recoder
{
	public class EnumDescriptionTypeConverter : EnumConverter
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public EnumDescriptionTypeConverter(Type type) : base(type)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType != typeof(string))
			{
				return base.ConvertTo(context, culture, value, destinationType);
			}
			if (value == null)
			{
				return string.Empty;
			}
			// Only a single defined member name matches a field, so a value like 5 or a flag
			// combination "A, B" finds nothing and yields an empty string.
			FieldInfo fieldInfo = value.GetType().GetField(value.ToString());
			if (fieldInfo == null)
			{
				return string.Empty;
			}
			// When both attributes are present, the System.ComponentModel text wins.
			string text = GetComponentModelDescription(fieldInfo);
			if (text != null)
			{
				return text;
			}
			text = GetDesignerDescription(fieldInfo);
			if (text != null)
			{
				return text;
			}
			return value.ToString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetComponentModelDescription(MemberInfo fieldInfo)
		{
			object obj;
			if (fieldInfo == null)
			{
				obj = null;
			}
			else
			{
				obj = (from i in fieldInfo.GetCustomAttributes<DescriptionAttribute>()
				select i.Description).FirstOrDefault<string>();
			}
			string text = (string)obj;
			// A blank or whitespace-only description counts as missing, so the lookup falls
			// through to the next source.
			if (string.IsNullOrWhiteSpace(text))
			{
				return null;
			}
			return text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetDesignerDescription(FieldInfo fieldInfo)
		{
			object obj;
			if (fieldInfo == null)
			{
				obj = null;
			}
			else
			{
				// If several attributes are present, FirstOrDefault keeps the first one returned.
				obj = (from i in fieldInfo.GetCustomAttributes<global::Cognex.Designer.Core.DescriptionAttribute>()
				select i.Description).FirstOrDefault<string>();
			}
			string text = (string)obj;
			if (string.IsNullOrWhiteSpace(text))
			{
				return null;
			}
			return text;
		}
	}
}
