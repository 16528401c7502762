using System.Drawing;

namespace Cognex.InSight.Controls.Display.Internal
{
  /// <summary>
  /// Base factory hands colors back untranslated; subclasses such as the blend factory override
  /// both overloads to change every color drawn.
  /// </summary>
  public class ColorFactory
  {
    /// <summary>
    /// Gets the color defined by the specified RGB value.
    /// </summary>
    /// <param name="color">An integer containing the RGB color defined using the format
    /// 0x00RrGgBb.</param>
    /// <returns>Returns the color based on the specified integer RGB value.</returns>
    public virtual Color GetColor(int color)
    {
      // A value of -1 means no color and maps to Color.Empty.
      return ColorScheme.GetColor(color);
    }

    /// <summary>
    /// Gets the color to use for the specified color.
    /// </summary>
    /// <param name="color">The color to translate.</param>
    /// <returns>Returns the specified color unchanged.</returns>
    public virtual Color GetColor(Color color)
    {
      return color;
    }
  }
}
