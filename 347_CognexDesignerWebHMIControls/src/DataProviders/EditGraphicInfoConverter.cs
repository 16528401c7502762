/*
 * Converts an EditGraphicInfo to a string through its ToString, giving the URL when one is set and
 * otherwise the display name.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI.Controls.DataProviders
{
  public class EditGraphicInfoConverter : TypeConverter
  {
    public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
    {
      return destinationType == typeof (string);
    }

    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value,
      Type destinationType)
    {
      // Any other value, including null, gives null.
      return (value as EditGraphicInfo)?.ToString();
    }
  }
}
