/*
 * Builds an instance of the binding's target type by passing every bound value, in order, to a
 * matching constructor.
 */
using System;
using System.Linq;
using System.Windows.Data;
using Vision = MivaNix;

namespace Cognex.VisionProUI.Controls.Internal.Converters
{
  public class ValueCollectionToTypeConverter : IMultiValueConverter
  {
    public virtual object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      // If any input is unset, it returns null instead of attempting construction.
      if (values.Any(v => v == System.Windows.DependencyProperty.UnsetValue))
      {
        return null;
      }

      try
      {
        // Argument errors from either library, thrown directly or wrapped by reflection, give
        // null. Other exceptions, such as a missing constructor, propagate.
        return Activator.CreateInstance(targetType, values);
      }
      catch (ArgumentException)
      {
      }
      catch (Vision.ArgumentException)
      {
      }
      catch (System.Reflection.TargetInvocationException ex) when (ex.InnerException is ArgumentException || ex.InnerException is Vision.ArgumentException)
      {
      }

      return null;
    }

    public virtual object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
    {
      throw new NotImplementedException();
    }
  }
}
