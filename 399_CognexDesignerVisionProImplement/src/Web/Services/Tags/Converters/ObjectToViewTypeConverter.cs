/*
 * A TypeConverter that reports it can convert to View, plus a static hook that attaches it to a
 * given type at runtime through TypeDescriptor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Cognex.Designer.Remote.View;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Tags.Converters
{
    internal class ObjectToViewTypeConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(View))
                return true;
            return base.CanConvertTo(context, destinationType);
        }

        public static void RegisterConverter(Type typeToSupport)
        {
            supportedTypes.Add(typeToSupport);
            // After this call, TypeDescriptor.GetConverter for that type returns this converter;
            // each registered type is also recorded in supportedTypes.
            TypeDescriptor.AddAttributes(typeToSupport, new TypeConverterAttribute(typeof(ObjectToViewTypeConverter)));
        }

        private static readonly IList<Type> supportedTypes = new List<Type>();
    }
}
