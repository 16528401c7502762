/*
 * Converts between a bool and a WPF window ResizeMode for data binding: false gives NoResize, true
 * gives CanResize, and converting back gives true only for CanResize.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection
{
  [ValueConversion(typeof(bool), typeof(ResizeMode))]
  public class BoolToResizeModeConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      ResizeMode resizeMode;

      // Unboxing throws if value is null or not a bool.
      if ((bool)value == false)
      {
        resizeMode = ResizeMode.NoResize;
      }
      else
      {
        resizeMode = ResizeMode.CanResize;
      }

      return resizeMode;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // CanMinimize and CanResizeWithGrip also convert back to false, so only CanResize survives a
      // round trip as true.
      return ((ResizeMode)value) == ResizeMode.CanResize;
    }
  }
}
