using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace Cognex.Designer.InSight.Recoder
{
	/// <summary>
	/// Handles enumerations that use descriptions via the DescriptionAttribute or Cognex.Designer.Core.DescriptionAttribute.
	/// </summary>
	public class EnumDescriptionTypeConverter : EnumConverter
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="EnumDescriptionTypeConverter"/> class.
		/// </summary>
		/// <param name="type">The enumeration type.</param>
		public EnumDescriptionTypeConverter(Type type)
			: base(type)
		{
		}

		/// <summary>
		/// Converts an enum value to a string, taking DescriptionAttributes into account.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <param name="culture">The culture.</param>
		/// <param name="value">The value.</param>
		/// <param name="destinationType">Type of the destination.</param>
		/// <returns></returns>
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			FieldInfo fieldInfo = null;
			if (destinationType == typeof(string))
			{
				if (value != null)
				{
					// A value with no single named member (e.g. a combination of flag bits or an
					// undefined number) formats to a string matching no field, so GetField returns
					// null and the method yields an empty string rather than a name.
					fieldInfo = value.GetType().GetField(value.ToString());
				}
				if (fieldInfo != null)
				{
					// The standard attribute wins over the Core one; a blank or whitespace
					// description counts as absent, so the next source is tried.
					return
						GetDescription(fieldInfo)
						??
						GetCoreDescription(fieldInfo)
						??
						value.ToString();
				}
				return string.Empty;
			}

			// Only string conversion is customised; every other target uses EnumConverter's
			// behaviour.
			return base.ConvertTo(context, culture, value, destinationType);
		}

		private string GetDescription(MemberInfo member)
		{
			string description = member.GetCustomAttributes<DescriptionAttribute>().FirstOrDefault()?.Description;
			if (string.IsNullOrWhiteSpace(description))
			{
				return null;
			}
			return description;
		}

		private string GetCoreDescription(FieldInfo fieldInfo)
		{
			string description = fieldInfo.GetCustomAttributes<Core.DescriptionAttribute>().FirstOrDefault()?.Description;
			if (string.IsNullOrWhiteSpace(description))
			{
				return null;
			}
			return description;
		}
	}
}
