/*
 * Wraps a framework brush in the advanced brush class that matches its runtime kind (solid, linear
 * gradient, radial gradient or image), as an extension method on Brush.
 */
using Cognex.Designer.HMI.AdvBrushes.Internal;

using System.Windows.Media;

namespace Cognex.Designer.HMI.AdvBrushes
{
  /// <summary>
  /// Static helper only (an extension of the framework's brushes, as the controls call it).
  /// </summary>
  public static class BrushUtility
  {
    public static BrushBase ToAdvBrush(this Brush brush)
    {
      // Null input maps to a transparent solid wrapper rather than to null, so a null result means
      // only an unrecognised brush kind, which callers must handle.
      if ( brush == null )
        return new AdvSolidColorBrush( new SolidColorBrush( Colors.Transparent ) );
      else if ( brush as SolidColorBrush != null )
        return new AdvSolidColorBrush( brush as SolidColorBrush );
      else if ( brush as LinearGradientBrush != null )
        return new AdvLinearGradientBrush( brush as LinearGradientBrush );
      else if ( brush as RadialGradientBrush != null )
        return new AdvRadialGradientBrush( brush as RadialGradientBrush );
      else if ( brush as ImageBrush != null )
        return new AdvImageBrush( brush as ImageBrush );
      else
        return null;
    }
  }
}
