using System.Drawing;

namespace Cognex.InSight.Controls.Display.Internal
{
  /// <summary>
  /// Utility class to calculate colors given particular representations of those colors, such as
  /// RGB, String, etc.
  /// </summary>
  public class ColorScheme
  {
    /// <summary>
    /// Calculates a color based on an RGB hex string value in the form "FFFFFF" where
    /// the first two characters "FF" is the red value, the next two represent the green value,
    /// and the last value represents the blue value resulting in the format: red, green, then
    /// blue.
    /// </summary>
    /// <param name="rgbHex">String containing a hex value to calculate the resulting color.
    /// </param>
    /// <returns>Returns the color based on the specified hex string value.</returns>
    static public Color GetColor( string rgbHex )
    {
      // Both null and "" mean no color. Only the first six characters are read. A shorter string
      // makes Substring throw, and non-hex digits make Convert.ToInt32 throw FormatException.
      if( rgbHex == "" || rgbHex == null ) return Color.Empty;

      return Color.FromArgb( System.Convert.ToInt32( rgbHex.Substring( 0, 2 ), 16 ),
                             System.Convert.ToInt32( rgbHex.Substring( 2, 2 ), 16 ),
                             System.Convert.ToInt32( rgbHex.Substring( 4, 2 ), 16 ) );
    }

    /// <summary>
    /// Gets the color defined by the specified RGB value.
    /// </summary>
    /// <param name="rgb">An integer containing the RGB color defined using the format
    /// 0x00RrGgBb.</param>
    /// <returns>Returns the color based on the specified integer RGB value.</returns>
    static public Color GetColor( int rgb )
    {
      // -1 is the no-color value. For any other value the top byte is dropped, so 0x00FF8000 gives
      // opaque (255,128,0).
      if( rgb == -1 ) return Color.Empty;

      return Color.FromArgb( ( rgb & 0x00FF0000 ) >> 16,
                             ( rgb & 0x0000FF00 ) >> 8,
                             ( rgb & 0x000000FF ) );
    }
  }
}
