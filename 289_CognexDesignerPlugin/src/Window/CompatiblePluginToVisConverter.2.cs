/*
 * A WPF multi-value converter that turns bound version values into a visibility. Each value that
 * parses as a Version is collected. The result is Visible when any of them is not compatible with
 * the first, and Collapsed otherwise.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace Cognex.Designer.Plugin.Window
{
    public class CompatiblePluginToVisConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var versions = new List<Version>();

            foreach (var value in values)
            {
                Version version;
                // Null and unparsable values are skipped, so if nothing parses the result is
                // Collapsed.
                if (value == null || !Version.TryParse(value.ToString(), out version))
                    continue;

                versions.Add(version);
            }

            if (versions.Any())
            {
                // The first parsed value, in the binding's order, is the reference every value is
                // checked against; the list is never sorted.
                var largestVersion = versions.First();

                if (versions.Any(v => !PluginManager.IsVersionCompatible(largestVersion, v)))
                    return System.Windows.Visibility.Visible;
                else
                    return System.Windows.Visibility.Collapsed;
            }
            else
            {
                return System.Windows.Visibility.Collapsed;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // Converting back is not supported, so only one-way bindings work.
            throw new NotSupportedException();
        }
    }
}
