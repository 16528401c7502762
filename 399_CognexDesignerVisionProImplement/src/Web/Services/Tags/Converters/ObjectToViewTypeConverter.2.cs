using System;
using System.Collections.Generic;
using System.ComponentModel;
using Cognex.Designer.Remote.View;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Tags.Converters
{
    /// <summary>
    /// A <see cref="TypeConverter"/> that converts an object into a <see cref="View"/>
    /// </summary>
    internal class ObjectToViewTypeConverter : TypeConverter
    {
        /// <summary>
        /// Static, so registrations are shared across all instances; a type registered twice is
        /// listed twice.
        /// </summary>
        private static readonly IList<Type> ConvertedTypes = new List<Type>();

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Reports View as a target but overrides no ConvertTo, so the actual conversion falls
            // to the base TypeConverter.
            if (destinationType == typeof (View))
                return true;             

            return base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// Makes the Tag Value Service aware that the given <see cref="Type"/> should be converted with <see cref="ObjectToViewTypeConverter"/> to <see cref="View"/>.
        /// </summary>
        public static void RegisterConverter(Type typeToSupport)
        {
            ConvertedTypes.Add(typeToSupport);

            // Adds the converter attribute through TypeDescriptor at runtime, affecting every
            // later lookup for that type in the process.
            TypeDescriptor.AddAttributes(typeToSupport, new TypeConverterAttribute(typeof(ObjectToViewTypeConverter)));
        }
    }
}
