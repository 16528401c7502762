/*
 * Converts between View and Ref for component-model consumers: a Ref carrying the view content
 * type becomes a View with that URL, and a View becomes a view-typed Ref.
 */
using Cognex.Designer.Remote;
using System;
using System.ComponentModel;

namespace Cognex.Designer.WebHMI
{
    class ViewTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(Ref);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            // A null value or a Ref of another content type yields an empty View with no URL
            // instead of null.
            if(value == null || BaseWebhmiRefs.ViewContentType != ((Ref)value).ContentType)
                return new View();

            return new View() { Url = ((Ref)value).Url };
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(Ref);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if(value is View)
            {
                var view= (View)value;

                // Only the URL is carried into the Ref; the title is dropped.
                return new Ref(BaseWebhmiRefs.ViewContentType, false, view.Url);
            }

            // Any value other than a View, including null, converts to null rather than to a Ref.
            return null;
        }
    }
}
