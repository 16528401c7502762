/*
 * A string converter that also accepts character arrays and turns them into strings. Every other
 * source type falls back to the standard StringConverter behavior.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Cognex.Designer.Sequences.Internal
{
internal class CustomStringConverter : StringConverter
{
	public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
	{
		if (!(sourceType == typeof(char[])))
		{
			return base.CanConvertFrom(context, sourceType);
		}
		return true;
	}

	public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
	{
		char[] strings = default(char[]);
		if ((strings = value as char[]) == null)
		{
			return base.ConvertFrom(context, culture, value);
		}
		// The array's characters become a new string.
		return new string(strings);
	}
}
}
