/*
 * Converts remote references into 3D images and images back into references, for the
 * component-model type conversion system. A reference tagged with the surface content type becomes
 * an image directly. A reference tagged with the view content type is opened as a view, and the
 * URL of its first 3D layer is rewrapped as a surface reference before the image is built.
 * Converting back returns the image's own reference.
 */
using System;
using System.Globalization;
using System.Linq;
using Cognex.Designer.Remote.View;

namespace RemoteRefConverters
{
    internal class RefTypeConverter : System.ComponentModel.TypeConverter
    {
        private const string SurfaceContentType = "image/x-halcon-json-surface";

        private const string ViewContentType = "text/x-halcon-surface";

        public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, Type sourceType)
        {
            return (((sourceType == (typeof(Cognex.Designer.Remote.Ref))) || (sourceType == (typeof(Cognex.Designer.Remote.View.View)))));
        }

        public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            Cognex.Designer.Remote.Ref reference = value as Cognex.Designer.Remote.Ref;
            if (reference == null)
            {
                return (base.ConvertFrom(context, culture, value));
            }

            // Content types are compared ordinally and ignoring case, so a differently cased tag
            // still matches.
            if (string.Equals(reference.ContentType, SurfaceContentType, StringComparison.OrdinalIgnoreCase))
            {
                return (Cognex.InSight3D.Data.Image3D.Create(reference));
            }

            if (!string.Equals(reference.ContentType, ViewContentType, StringComparison.OrdinalIgnoreCase))
            {
                return (base.ConvertFrom(context, culture, value));
            }

            // Only the first layer of the 3D layer type is used, and any further layers are
            // ignored.
            Cognex.InSight3D.Data.ThreeDLayer layer = ((Cognex.Designer.Remote.View.View)Cognex.Designer.Remote.View.View.Create(reference)).GetLayers<Cognex.InSight3D.Data.ThreeDLayer>().FirstOrDefault();
            // A view without any 3D layer is handed to the base converter, as are references with
            // unknown content types.
            if (layer == null)
            {
                return (base.ConvertFrom(context, culture, value));
            }

            // Tagging the layer URL with the surface type lets the image be built just as in the
            // direct surface case.
            return (Cognex.InSight3D.Data.Image3D.Create(new Cognex.Designer.Remote.Ref(SurfaceContentType, false, layer.Url)));
        }

        public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, Type destinationType)
        {
            return (destinationType == (typeof(Cognex.Designer.Remote.Ref)));
        }

        public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == (typeof(Cognex.Designer.Remote.Ref)))
            {
                Cognex.InSight3D.Data.Image3D image = (value as Cognex.InSight3D.Data.Image3D);
                // Values that are not images fall through to the base converter.
                if (image != null)
                {
                    return (image.Ref);
                }
            }

            return (base.ConvertTo(context, culture, value, destinationType));
        }
    }
}
