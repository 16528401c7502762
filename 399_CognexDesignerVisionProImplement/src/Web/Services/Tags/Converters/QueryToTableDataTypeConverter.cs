/*
 * A TypeConverter that reports it can convert to TableData or ITabularData;
 * TabularDataTagValueToWebValueConverter attaches it to IQuery when constructed.
 */
using System;
using System.ComponentModel;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Tags.Converters
{
    internal class QueryToTableDataTypeConverter : TypeConverter
    {
        public override bool CanConvertTo
        (ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(Cognex.Designer.Database.TableData) ||
                destinationType == typeof(Cognex.Designer.Database.ITabularData))
                return true;
            return base.CanConvertTo(context, destinationType);
        }

        public static void RegisterConverter(Type typeToSupport)
        {
            // Attaching through TypeDescriptor at runtime affects only type descriptions looked up
            // after this call.
            TypeDescriptor.AddAttributes(typeToSupport, new
            TypeConverterAttribute(typeof(QueryToTableDataTypeConverter)));
        }
    }
}
