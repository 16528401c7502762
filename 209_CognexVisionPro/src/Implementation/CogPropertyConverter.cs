using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace Cognex.VisionPro.Implementation
{
	/// <summary>
	/// The converter that CogPropertyDescriptor hands out: it passes every call to the property's
	/// own converter, and gives the dotted path of the property that a property grid context
	/// stands for.
	/// </summary>
	public class CogPropertyConverter : TypeConverter
	{
		private readonly TypeConverter mInner;

		public CogPropertyConverter(TypeConverter inner)
		{
			mInner = inner ?? new TypeConverter();
		}

		/// <summary>
		/// The names of the property and of the properties above it in the grid, outermost
		/// first, joined with '.'; the property's own name when the context is no grid item.
		/// </summary>
		public static string GetPropertyPath(ITypeDescriptorContext context)
		{
			if (context == null)
				return "";
			GridItem item = context as GridItem;
			if (item == null)
				return context.PropertyDescriptor != null ? context.PropertyDescriptor.Name : "";
			string path = "";
			for (; item != null && item.GridItemType == GridItemType.Property; item = item.Parent)
			{
				string name = item.PropertyDescriptor != null ? item.PropertyDescriptor.Name : item.Label;
				path = path.Length == 0 ? name : name + "." + path;
			}
			return path;
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) { return mInner.CanConvertFrom(context, sourceType); }
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) { return mInner.CanConvertTo(context, destinationType); }
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) { return mInner.ConvertFrom(context, culture, value); }
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) { return mInner.ConvertTo(context, culture, value, destinationType); }
		public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues) { return mInner.CreateInstance(context, propertyValues); }
		public override bool GetCreateInstanceSupported(ITypeDescriptorContext context) { return mInner.GetCreateInstanceSupported(context); }
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes) { return mInner.GetProperties(context, value, attributes); }
		public override bool GetPropertiesSupported(ITypeDescriptorContext context) { return mInner.GetPropertiesSupported(context); }
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) { return mInner.GetStandardValues(context); }
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) { return mInner.GetStandardValuesExclusive(context); }
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context) { return mInner.GetStandardValuesSupported(context); }
		public override bool IsValid(ITypeDescriptorContext context, object value) { return mInner.IsValid(context, value); }
	}
}
