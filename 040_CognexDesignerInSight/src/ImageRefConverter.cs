/*
 * Lets a type descriptor turn a Remote.Ref into an Image by wrapping it. CanConvertFrom accepts
 * Ref as a source type, and ConvertFrom wraps only a Ref whose content type equals the image
 * content type, ignoring case.
 */
namespace Cognex.Designer.InSight
{
    using System;
    using System.ComponentModel;
    using System.Globalization;

    public class ImageRefConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(Remote.Ref))
            {
                return true;
            }

            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            Remote.Ref reference = value as Remote.Ref;

            if (reference == null)
            {
                return base.ConvertFrom(context, culture, value);
            }

            // A Ref whose content type is not the image type falls through to the base converter,
            // as does any value that is not a Ref.
            if (reference.ContentType.Equals(Remote.Ref.CONTENTTYPE_IMAGE, StringComparison.OrdinalIgnoreCase))
            {
                Image image = new Image();
                image.Ref = (Remote.Ref)value;
                return image;
            }

            return base.ConvertFrom(context, culture, value);
        }
    }
}
