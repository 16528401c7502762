/*
 * Maps a bound value to a visibility for one-way bindings. It returns Visible only when the value
 * implements IProtectable and reports IsProtected. It returns Collapsed otherwise, including for
 * null or any other type. ConvertBack throws, so the converter cannot push a value back to the
 * source.
 */
using System;
using System.Globalization;
using System.Windows;
using Cognex.Designer.Core.Project;

namespace Cognex.Designer.IDE.Explorer
{
    public class SubjectToProtectionVisibilityConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value,
                              Type targetType,
                              object parameter,
                              CultureInfo culture)
        {
            var prot = value as IProtectable;

            if (prot == null)
                return Visibility.Collapsed;

            if (prot.IsProtected)
                return Visibility.Visible;
            else
                return Visibility.Collapsed;
        }

        public object ConvertBack(object value,
                                  Type targetType,
                                  object parameter,
                                  CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
