/*
 * Decides whether a warning element should be visible when several bound version values might not
 * work together. Each bound value is read as a Version, and any value that does not parse is
 * skipped. If no value parses, the element stays collapsed. Otherwise it becomes visible when any
 * parsed version is incompatible with the first one, as judged by
 * PluginManager.IsVersionCompatible.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace Cognex.Designer.Plugin.IDE
{
    public class CompatiblePluginToVisConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            List<Version> list = new List<Version>();
            object[] array = values;
            foreach (object obj in array)
            {
                Version result;
                if (Version.TryParse(obj.ToString(), out result))
                {
                    list.Add(result);
                }
            }
            if (!list.Any())
            {
                return System.Windows.Visibility.Collapsed;
            }

            Version first = list.First();
            // The first version is also checked against itself. If "abc" and "1.0" are bound, only
            // 1.0 parses, so it is compared only with itself.
            if (list.Any(v => !PluginManager.IsVersionCompatible(first, v)))
            {
                return System.Windows.Visibility.Visible;
            }

            return System.Windows.Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // The binding is one-way, so it never converts back.
            throw new NotSupportedException();
        }
    }
}
