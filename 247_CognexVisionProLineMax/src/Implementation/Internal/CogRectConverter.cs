/*
 * Turns four bound numbers, read as left, top, right and bottom edges, into a WPF Rect, and splits
 * a Rect back into those four edges. Convert reads each value as a signed integer first, then
 * unsigned, then double, and throws if none of these fits.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Cognex.VisionProUI.LineMax.Implementation.Internal;

namespace Cognex.VisionPro.LineMax.Implementation.Internal
{
  // a converter implementation used by XAML bindings to convert between a System.Windows.Rect (x,y,width,height) and left,top,right,bottom
  public class CogRectConverter : IMultiValueConverter
  {
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
      double left = 0, top = 0, right = 0, bottom = 0;
      // Only the first four values are read; with fewer than four, indexing values throws.
      for (int index = 0; index < 4; ++index)
      {
        long signedValue;
        // The signed read comes first so that negative integers keep their sign; the unsigned read
        // then covers values too large for a long.
        if (PrimitiveExtensions.Unbox(values[index], out signedValue))
        {
          if (index == 0)
            left = signedValue;
          else if (index == 1)
            top = signedValue;
          else if (index == 2)
            right = signedValue;
          else if (index == 3)
            bottom = signedValue;
        }
        else
        {
          ulong unsignedValue;
          if (PrimitiveExtensions.Unbox(values[index], out unsignedValue))
          {
            if (index == 0)
              left = unsignedValue;
            else if (index == 1)
              top = unsignedValue;
            else if (index == 2)
              right = unsignedValue;
            else if (index == 3)
              bottom = unsignedValue;
          }
          else
          {
            double doubleValue;
            if (PrimitiveExtensions.Unbox(values[index], out doubleValue))
            {
              if (index == 0)
                left = doubleValue;
              else if (index == 1)
                top = doubleValue;
              if (index == 2)
                right = doubleValue;
              else if (index == 3)
                bottom = doubleValue;
            }
            else
              throw new InvalidCastException();
          }
        }
      }

      // Rect built from two corner points normalizes them, so left 10 and right 4 give X 4 and
      // Width 6.
      Rect rect = new Rect(new Point(left, top), new Point(right, bottom));
      return rect;
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
      // Returns the four edges in left, top, right, bottom order.
      Rect rect = (Rect)value;
      // The edges always come back as doubles, whatever numeric types the bound sources use.
      return new object[] { rect.Left, rect.Top, rect.Right, rect.Bottom };
    }
  }
}
