/*
 * Produces a sequence of fully saturated, full-brightness colors whose hue moves by a fixed
 * fraction of the color wheel on each call, so consecutive colors differ widely. The hue lives in
 * the instance, so each new generator starts the same sequence again from zero.
 */
using System;
using System.Windows.Media;

namespace Cognex.Designer.InSight.IDE.SpreadsheetBlock.PublishAsHmiControls
{
  public class ColorGenerator
  {
    /// <summary>
    /// Current hue as a fraction of a full turn, kept in the range from 0 up to but not including
    /// 1.
    /// </summary>
    private double _phi = 0;

    public Color GetNext()
    {
      // Worked case: the first call gives 0.618…, a hue of about 222.5°; the second gives 1.236…,
      // which wraps to 0.236…, a hue of about 84.9°.
      _phi += 0.618033988749895;
      _phi %= 1;

      return ColorFromHSV(_phi * 360, 1, 1);
    }


    //https://en.wikipedia.org/wiki/HSL_and_HSV#Converting_to_RGB
    private Color ColorFromHSV(double hue, double saturation, double value)
    {
      double v2 = value;
      double v1 = saturation * v2;
      // Sector index: which sixth of the wheel the hue falls in, for example 222.5° gives 3.708.
      double i = hue / 60;
      // Middle channel, rising and falling within each sector; for 3.708 it is 1 − |1.708 − 1| ≈
      // 0.292.
      double x = v1 * (1 - Math.Abs(i % 2 - 1));


      double red = default(double);
      double green = default(double);
      double blue = default(double);

      if (hue >= 300 && hue < 360)
      {
        red = v1;
        green = 0;
        blue = x;
      }
      else
      {
        switch (i)
        {
          case var case1 when 0 <= i && i < 1:
            {
              red = v1;
              green = x;
              blue = 0;
              break;
            }

          case var case2 when 1 <= i && i < 2:
            {
              red = x;
              green = v1;
              blue = 0;
              break;
            }

          case var case3 when 2 <= i && i < 3:
            {
              red = 0;
              green = v1;
              blue = x;
              break;
            }

          case var case4 when 3 <= i && i < 4:
            {
              red = 0;
              green = x;
              blue = v1;
              break;
            }

          case var case5 when 4 <= i && i < 5:
            {
              red = x;
              green = 0;
              blue = v1;
              break;
            }

          case var case6 when 5 <= i && i < 6:
            {
              red = v1;
              green = 0;
              blue = x;
              break;
            }
        }
      }

      // Adding value minus chroma lifts all channels to the requested brightness; with saturation
      // 1 this is zero, so 222.5° ends as red 0, green 74, blue 255.
      red = (red + (value - v1)) * 255;
      green = (green + (value - v1)) * 255;
      blue = (blue + (value - v1)) * 255;

      // The byte casts truncate rather than round, so 74.4 becomes 74.
      return Color.FromRgb((byte)red, (byte)green, (byte)blue);
    }
  }
}
