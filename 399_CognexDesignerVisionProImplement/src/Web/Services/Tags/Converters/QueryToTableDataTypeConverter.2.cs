using System;
using System.ComponentModel;
using Cognex.Designer.Database;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Tags.Converters
{
    /// <summary>
    /// A <see cref="TypeConverter"/> that converts a <see cref="IQuery"/> into a <see cref="TableData"/> for the WebHMI to use
    /// </summary>
    internal class QueryToTableDataTypeConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Claims TableData and ITabularData as targets without a ConvertTo override; the real
            // reshaping of IQuery happens in TabularDataTagValueToWebValueConverter.
            if (destinationType == typeof (TableData) || destinationType == typeof(ITabularData))
                return true;             

            return base.CanConvertTo(context, destinationType);
        }

        public static void RegisterConverter(Type typeToSupport)
        {
            // Attaches the attribute to any given type at runtime, with no check that it is an
            // IQuery.
            TypeDescriptor.AddAttributes(typeToSupport, new TypeConverterAttribute(typeof(QueryToTableDataTypeConverter)));
        }
    }
}
