/*
 * Converts between Ref values and remote images: a Ref becomes an image through the
 * IRemoteImageRefConverter registered under its content type in the service locator, and an
 * IRemoteImage becomes a Ref built from its content type and URL.
 */
using Cognex.ServiceLocator;
using System;
using System.ComponentModel;
using System.Globalization;

namespace Cognex.Designer.Remote
{
    internal class RemoteImageRefTypeConverter : TypeConverter
    {
        /// <inheritdoc />
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(Ref);
        }

        /// <inheritdoc />
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var remoteRef = value as Ref;
            // Values that are not a Ref, including null, go to the base converter instead.
            if (remoteRef != null)
                return Locator.Current.GetInstance<IRemoteImageRefConverter>(remoteRef.ContentType).Convert(remoteRef);
            return base.ConvertFrom(context, culture, value);
        }

        /// <inheritdoc />
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(Ref);
        }

        /// <inheritdoc />
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            var img = value as IRemoteImage;
            // Only an IRemoteImage going to Ref is handled here; other values or targets go to the
            // base conversion.
            if (img != null && destinationType == typeof(Ref))
                return new Ref(img.ContentType, false, img.Url);
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
