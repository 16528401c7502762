/*
 * Turns a bound Type into a display name using a type-name resolver fetched once from the service
 * locator, and yields null for anything that is not a Type. Converting back is not supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;

using TypeResolver = Cognex.Designer.Core.Internal.TypeLoader.ITypeNameResolver;
using Cognex.ServiceLocator;

namespace Cognex.Designer.IDE.Themes.Converters
{
	[ValueConversion(typeof(Type), typeof(String))]
	public class TypeToFriendlyName : IValueConverter
	{
		private readonly TypeResolver m_TypeResolver = null;

		//-------------------------------------------------------------------------
		public TypeToFriendlyName()
		{
			// The resolver is looked up when the converter is built, so the locator must already
			// hold one.
			m_TypeResolver = Locator.Current.GetInstance<TypeResolver>();
		}

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			var type = value as Type;

			return type == null ? null : m_TypeResolver.ResolveTypeName(type, true);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
