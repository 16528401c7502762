/*
 * Converts between DateTime and CjsDateTime: ConvertFrom wraps a DateTime in a new CjsDateTime,
 * and ConvertTo parses the CjsDateTime's ISOString back into a DateTime.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Cognex.Designer.WebHMI.Controls
{
  /// <summary>
  /// Holds the Runtime value of CjsTimeCfg.SetValue.
  /// </summary>
  /// <remarks>
  /// The class converts Json object to Csharp DateTime.
  /// </remarks>
  internal class DateTypeConverter : TypeConverter
  {
    /// <inheritdoc/>
    public override bool CanConvertFrom( ITypeDescriptorContext context, Type sourceType )
    {
      return sourceType == typeof(DateTime);
    }

    /// <inheritdoc/>
    public override Object ConvertFrom( ITypeDescriptorContext context, CultureInfo culture, Object value )
    {
      if( value == null )
        return new CjsDateTime();
      return new CjsDateTime( (DateTime)value );
    }

    /// <inheritdoc/>
    public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
    {
      // GetUnderlyingType returns null for a non-nullable type, so DateTime? becomes DateTime and
      // a plain DateTime falls back to itself; either one is accepted.
      var underlyingType = Nullable.GetUnderlyingType( destinationType );
      if( underlyingType == null )
      {
        underlyingType = destinationType;
      }

      return underlyingType == typeof( DateTime );
    }

    /// <inheritdoc/>
    public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
    {
      var dateTime = value as CjsDateTime;
      if( dateTime != null )
      {
        // Parse uses the current culture and ignores the culture argument; it throws
        // FormatException if ISOString cannot be parsed.
        return DateTime.Parse( dateTime.ISOString );
      }

      return null;
    }
  }
}
