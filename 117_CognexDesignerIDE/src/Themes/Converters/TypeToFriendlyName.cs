namespace Cognex.Designer.IDE.Themes.Converters
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using Cognex.Designer.Core.Internal.TypeLoader;
    using Cognex.ServiceLocator;

    /// <summary>
    /// Converts a Type to its friendly name.
    /// </summary>
    [ValueConversion(typeof(Type), typeof(string))]
    public class TypeToFriendlyName : IValueConverter
    {
        private readonly ITypeNameResolver resolver;

        /// <summary>
        /// Initializes a new instance of the <see cref="TypeToFriendlyName"/> class.
        /// </summary>
        public TypeToFriendlyName()
        {
            // The resolver is looked up once, when the converter is constructed, not on each
            // conversion.
            this.resolver = Locator.Current.GetInstance<ITypeNameResolver>();
        }

        /// <summary>
        /// Converts the specified <see cref="Type"/> to its friendly name.
        /// </summary>
        /// <returns>The friendly name as a string.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Type type = value as Type;
            // Null or any value that is not a Type gives null instead of throwing.
            if (type == null)
            {
                return null;
            }

            return this.resolver.ResolveTypeName(type, true);
        }

        /// <summary>
        /// Not supported.
        /// <exception cref="NotSupportedException"/>
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Bindings using this converter must be one-way; writing back always throws.
            throw new NotSupportedException();
        }
    }
}
