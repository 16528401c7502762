/*
 * Converts colors both ways between WPF Color and CjsColor: ConvertFrom copies a Color's four
 * 8-bit channels into a new CjsColor, and ConvertTo rebuilds a Color from them.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Media;

namespace Cognex.Designer.WebHMI.Controls
{
  /// <summary>
  /// Holds the Runtime value <see cref="CjsBackgroundCfg.Color"/>.
  /// </summary>
  /// <remarks>
  /// The class converts Json object to Csharp <see cref="CjsColor"/> and <see cref="System.Windows.Media.Color"/>.
  /// </remarks>
  internal class ColorTypeConverter : TypeConverter
  {
    /// <inheritdoc/>
    public override bool CanConvertFrom( ITypeDescriptorContext context, Type sourceType )
    {
      return sourceType == typeof( Color );
    }

    /// <inheritdoc/>
    public override Object ConvertFrom( ITypeDescriptorContext context, CultureInfo culture, Object value )
    {
      // A null value gives a default-constructed CjsColor instead of null.
      if( value == null )
        return new CjsColor();
      var webHmiColor = new CjsColor();
      // The unboxing cast throws InvalidCastException for anything other than a Color.
      var color = (Color)value;
      webHmiColor.R = color.R;
      webHmiColor.G = color.G;
      webHmiColor.B = color.B;
      webHmiColor.A = color.A;
      return webHmiColor;
    }

    /// <inheritdoc/>
    public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
    {
      return destinationType == typeof( Color );
    }

    /// <inheritdoc/>
    public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
    {
      var color = value as CjsColor;
      if( color != null )
      {
        // FromArgb takes alpha first, so A=255, R=10, G=20, B=30 gives an opaque color.
        return Color.FromArgb( color.A, color.R, color.G, color.B );
      }

      // Any value that is not a CjsColor, null included, yields null.
      return null;
    }
  }
}
