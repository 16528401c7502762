/*
 * Multi-binding converter that shows an element only when the bound versions disagree on
 * compatibility. Each value is parsed as a Version and unparsable or null values are dropped. The
 * result is Visible if any version fails PluginManager.IsVersionCompatible against the first,
 * otherwise Collapsed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace Cognex.Designer.Plugin.Window
{
  public class CompatiblePluginToVisConverter : IMultiValueConverter
  {
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
      List<Version> versions = new List<Version>();
      var strings = values;
      for (int i = 0; i < strings.Length; i++)
      {
        if (Version.TryParse(strings[i]?.ToString(), out var v))
          versions.Add(v);
      }

      // No parsable values hides the element.
      if (!versions.Any())
        return Visibility.Collapsed;

      var first = versions.First();
      //visible when any version is incompatible with the first one
      if (versions.Any(v => !PluginManager.IsVersionCompatible(first, v)))
      {
        return Visibility.Visible;
      }

      return Visibility.Collapsed;
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
      // The conversion is one-way only.
      throw new NotSupportedException();
    }
  }
}
