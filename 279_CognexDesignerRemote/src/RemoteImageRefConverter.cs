/*
 * Turns Ref values into remote images and remote images back into Ref values. ConvertFrom picks a
 * per-content-type converter from the service locator. ConvertTo builds a Ref from the image's
 * content type and URL.
 */
using Cognex.ServiceLocator;
using System;
using System.ComponentModel;
using System.Globalization;

namespace Cognex.Designer.Remote
{
  class RemoteImageRefConverter : TypeConverter
  {
    public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
    {
      return sourceType == typeof(Ref);
    }

    public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
    {
      if (value is Ref @ref)
      {
        // The lookup is keyed by the Ref's content type, so each content type is handled by its
        // own registered converter.
        IRemoteImageRefConverter converter = Locator.Current.GetInstance<IRemoteImageRefConverter>(@ref.ContentType);

        return converter.Convert(@ref);
      }

      // Any value that is not a Ref goes to the base TypeConverter, which throws
      // NotSupportedException.
      return base.ConvertFrom(context, culture, value);
    }

    public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
    {
      return destinationType == typeof(Ref);
    }

    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
    {
      if (value is IRemoteImage image && destinationType == typeof(Ref))
      {
        return new Ref(image.ContentType, false, image.Url);
      }

      return base.ConvertTo(context, culture, value, destinationType);
    }
  }
}
