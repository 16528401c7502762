using System;
using System.Windows.Data;
using System.Windows.Media;
using MivaNix.ELCore;

namespace Cognex.VisionProUI.Controls.Internal.Converters
{
  public class LastRunVerificationResultToBrushConverter : IValueConverter
  {
    /// <summary>
    /// Maps a verification status to a background brush; anything that is not a known status leaves
    /// the binding unset so its fallback or default applies.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      if (value is TrainDataVerificationStatusConstants trainDataVerificationStatusConstants)
      {
        switch (trainDataVerificationStatusConstants)
        {
          case TrainDataVerificationStatusConstants.NotTested:
            return Brushes.Beige;
          case TrainDataVerificationStatusConstants.Good:
            return Brushes.LightGreen;
          case TrainDataVerificationStatusConstants.Bad:
            return Brushes.OrangeRed;
          case TrainDataVerificationStatusConstants.Confused:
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
