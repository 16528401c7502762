/*
 * Turns enum values into display text for the component model. For a string target it finds the
 * enum field named by the value's ToString(). It then returns the first non-blank
 * System.ComponentModel description, otherwise the first non-blank Cognex.Designer.Core
 * description, otherwise the raw name. Every other target type is handled by EnumConverter.
 */
using Cognex.Designer.Core;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Cognex.Designer.VisionPro.Internal.Blocks.ImageRecorder
{
	public class EnumDescriptionTypeConverter : EnumConverter
	{
		public EnumDescriptionTypeConverter(Type type) : base(type) { }
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType != typeof(string))
			{
				return base.ConvertTo(context, culture, value, destinationType);
			}
			// A null value yields an empty string rather than the name fallback used below.
			if (value == null)
			{
				return string.Empty;
			}
			// The lookup uses the member name, so a value with no single named field gives null
			// here and converts to an empty string. One example is an undefined numeric value,
			// whose ToString() is digits.
			FieldInfo field = value.GetType().GetField(value.ToString());
			if (field == null)
			{
				return string.Empty;
			}
			string description = this.GetDescriptionFromDescriptionAttr(field);
			if (description != null)
			{
				return description;
			}
			description = this.GetDescriptionAttr(field);
			if (description != null)
			{
				return description;
			}
			return value.ToString();
		}

		private string GetDescriptionFromDescriptionAttr(MemberInfo field)
		{
			System.ComponentModel.DescriptionAttribute descriptionAttribute = field.GetCustomAttributes<System.ComponentModel.DescriptionAttribute>()
				.FirstOrDefault<System.ComponentModel.DescriptionAttribute>();
			// A description that is empty or only whitespace counts as absent. Returning null
			// makes ConvertTo try the next source.
			string description = ((descriptionAttribute != null) ? descriptionAttribute.Description : null);
			if (!string.IsNullOrWhiteSpace(description))
			{
				return description;
			}
			return null;
		}

		private string GetDescriptionAttr(FieldInfo field)
		{
			Cognex.Designer.Core.DescriptionAttribute descriptionAttribute = field.GetCustomAttributes<Cognex.Designer.Core.DescriptionAttribute>()
				.FirstOrDefault<Cognex.Designer.Core.DescriptionAttribute>();
			object obj = (descriptionAttribute != null) ? descriptionAttribute.Description : null;
			// The Description value is cast to string; null passes through and falls back to the
			// name.
			string text = (string)obj;
			if (!string.IsNullOrWhiteSpace(text))
			{
				return text;
			}
			return null;
		}
	}
}
