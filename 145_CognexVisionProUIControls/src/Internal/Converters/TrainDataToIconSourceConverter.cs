/*
 * Picks an icon pack URI for a TrainData item: a brain image while it is training with
 * assignments, and a test image when it is not training.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using MivaNix.ELCore;

namespace Cognex.VisionProUI.Controls.Internal.Converters
{
  public class TrainDataToIconSourceConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      if (value is TrainData trainData)
      {
        // The null-conditional check treats missing Assignments like an empty list. A training
        // item without assignments therefore falls through to UnsetValue.
        if (trainData.IsTraining && trainData.Assignments?.Any() == true)
        {
          return "pack://application:,,,/Cognex.VisionProUI.Controls;Component/Images/brain32.png";
        }
        else if (!trainData.IsTraining)
        {
          return "pack://application:,,,/Cognex.VisionProUI.Controls;Component/Images/test32.png";
        }
        else
        {
          return DependencyProperty.UnsetValue;
        }
      }

      return DependencyProperty.UnsetValue;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      throw new NotImplementedException();
    }
  }
}
