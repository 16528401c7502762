/*
 * Chooses a layout orientation for a collection of train data. It gives Vertical when more than
 * half the images are wider than tall. Otherwise, or for any other input, it gives Horizontal.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using MivaNix.ELCore;
using MivaNix.ELCore.Implementation;

namespace Cognex.VisionProUI.Controls.Internal.Converters
{
  public class TrainingDataToOrientationConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      if (!(value is ReadOnlyCollectionOfTrainDataPtr collection))
      {
        return Orientation.Horizontal;
      }

      // A missing image counts as 0 by 0 and is never wide. With 3 items, 2 wide images beat 3/2 =
      // 1 and give Vertical.
      return collection.Count(data => (data.Image?.Width ?? 0) > (data.Image?.Height ?? 0)) > collection.Count / 2 ? Orientation.Vertical : Orientation.Horizontal;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      throw new NotImplementedException();
    }
  }
}
