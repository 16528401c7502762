using System.Drawing;
using System.Drawing.Imaging;

namespace Cognex.InSight.Controls.Display.Internal
{
  /// <summary>
  /// This class is used by the overlay system to blend the base image colors with the overlay
  /// colors.
  /// </summary>
  public class ColorBlendFactory : ColorFactory
  {
    private Color m_BlendColor = Color.Empty;

    /// <summary>
    /// Creates an instance of the ColorBlendFactory class.
    /// </summary>
    /// <param name="blendColor">The color with which to mix with the base color.</param>
    public ColorBlendFactory(Color blendColor)
    {
      m_BlendColor = blendColor;
    }

    /// <summary>
    /// Gets the blended color based on the specified integer RGB value.
    /// </summary>
    /// <param name="rgb">An integer containing the RGB color defined using the format
    /// 0x00RrGgBb.</param>
    /// <returns>Returns the result of blending the blend color of this factory with the specified
    /// color.</returns>
    public override Color GetColor( int rgb )
    {
      // No color
      if( rgb == -1 ) return Color.Empty;

      // Masking before shifting keeps the top byte out of each channel. Input alpha is ignored, so
      // the blended color is always opaque.
      return Color.FromArgb( SoftLight( (int)( ( rgb & 0x00FF0000 ) >> 16 ), m_BlendColor.R ),
                             SoftLight( (int)( ( rgb & 0x0000FF00 ) >> 8 ), m_BlendColor.G ),
                             SoftLight( (int)( rgb & 0x000000FF ), m_BlendColor.B ) );
    }


    /// <summary>
    /// Gets the blended color based on the specified color.
    /// </summary>
    /// <param name="c">The color to be blended.</param>
    /// <returns>Returns the result of blending the blend color of this factory with the specified
    /// color.</returns>
    public override Color GetColor(Color c)
    {
      // No color
      if( c.IsEmpty ) return Color.Empty;

      return Color.FromArgb( SoftLight( c.R, m_BlendColor.R ),
                             SoftLight( c.G, m_BlendColor.G ),
                             SoftLight( c.B, m_BlendColor.B ) );
    }

    /// <summary>
    /// Applies softlight blending mode to the two input values.
    /// </summary>
    /// <param name="a">One of the blend components.</param>
    /// <param name="b">The other blend color.</param>
    /// <returns>Returns the result of blending both colors together using the softlight method.
    /// </returns>
    static internal int SoftLight( int a, int b )
    {
      // Soft light per channel, with both inputs in 0..255. With m = a*b/255 and screen =
      // 255-(255-a)*(255-b)/255, the result is m + a*(screen-m)/255. For a=128, b=128: m=64,
      // screen=192, result 64+64=128. For b=0 the result is a*a/255, so a=128 gives 64. Integer
      // division truncates each step. The largest product is 255*255, so nothing overflows.
      int temp = 0;
      temp = a * b / 255;
      return temp + ( ( a * ( 255 - ( 255 - a ) * ( 255 - b ) / 255 - temp ) ) / 255 );
    }

    /// <summary>
    /// Blends the specified colors using the SoftLight blending mechanism.
    /// </summary>
    /// <param name="c">The color to be blended.</param>
    /// <param name="light">The color with which to mix with.</param>
    /// <returns>Returns the result of blending the first color with the second color.</returns>
    static internal Color SoftLight( Color c, Color light )
    {
      // Unlike GetColor(Color), an empty color is blended as black here, not returned as
      // Color.Empty.
      return Color.FromArgb( SoftLight( c.R, light.R ),
                             SoftLight( c.G, light.G ),
                             SoftLight( c.B, light.B ) );
    }
  }
}
