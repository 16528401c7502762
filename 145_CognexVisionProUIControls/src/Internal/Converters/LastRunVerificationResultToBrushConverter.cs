/*
 * Maps a train-data verification status to a background brush: beige for not run, light green for
 * pass, orange-red for fail and yellow for invalid. Any other status, or a value that is not a
 * status, returns UnsetValue so the binding falls back. ConvertBack returns Binding.DoNothing, so
 * the target never pushes a value back.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;
using MivaNix.ELCore;

namespace Cognex.VisionProUI.Controls.Internal.Converters
{
  public class LastRunVerificationResultToBrushConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      if (value is TrainDataVerificationStatusConstants trainDataVerificationStatusConstants)
      {
        switch (trainDataVerificationStatusConstants)
        {
          case TrainDataVerificationStatusConstants.NotRun:
            return Brushes.Beige;
          case TrainDataVerificationStatusConstants.Pass:
            return Brushes.LightGreen;
          case TrainDataVerificationStatusConstants.Fail:
            return Brushes.OrangeRed;
          case TrainDataVerificationStatusConstants.Invalid:
            return Brushes.Yellow;
          default:
            return System.Windows.DependencyProperty.UnsetValue;
        }
      }

      return System.Windows.DependencyProperty.UnsetValue;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      return System.Windows.Data.Binding.DoNothing;
    }
  }
}
