/*
 * Converts a WPF binding value into an image Uri. The value is expected to be a read-only
 * dictionary from InstanceDescription to path strings, and the converter parameter is the key to
 * look up. A missing dictionary, missing key, malformed string or blank string each return
 * DEFAULT_URI. Conversion is one-way.
 */
namespace Cognex.Designer.IDE.Controls.Internal.TypeBrowser
{
  using System;
  using System.Collections.ObjectModel;
  using System.Globalization;
  using System.Windows.Data;
  using Cognex.Designer.Core.Internal.TypeLoader;

  public class TypeToImageUriConverter : IValueConverter
  {
    public static readonly Uri DEFAULT_URI = new Uri("Cognex.Designer.IDE.Resources;Component/Explorer/Images/32-App-Unknown.png", UriKind.RelativeOrAbsolute);

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      var instanceTypes = value as ReadOnlyDictionary<InstanceDescription, string>;
      InstanceDescription type = default(InstanceDescription);
      try
      {
        // A parameter of any other type makes the cast throw; the exception is swallowed, so type
        // keeps its default value and is still used as the lookup key.
        type = (InstanceDescription)parameter;
      }
      catch (Exception)
      {
      }

      if (instanceTypes == null)
      {
        return DEFAULT_URI;
      }

      // A missing key falls back to DEFAULT_URI.
      string result;
      if (!instanceTypes.TryGetValue(type, out result))
      {
        return DEFAULT_URI;
      }

      if (!Uri.IsWellFormedUriString(result, UriKind.RelativeOrAbsolute))
      {
        return DEFAULT_URI;
      }

      if (string.IsNullOrWhiteSpace(result))
      {
        return DEFAULT_URI;
      }

      // RelativeOrAbsolute lets a relative resource path pass the check above and stay relative
      // here.
      return new Uri(result, UriKind.RelativeOrAbsolute);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      throw new NotSupportedException();
    }
  }
}
