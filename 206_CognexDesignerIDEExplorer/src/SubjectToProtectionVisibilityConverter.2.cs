using Cognex.Designer.Core.Project;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Cognex.Designer.IDE.Explorer
{
    /// <summary>
    /// A node <-> is the lock symbol should be visible or not
    /// </summary>
    public class SubjectToProtectionVisibilityConverter : IValueConverter
    {
        #region Interface System.Windows.Data.IValueConverter

        /// <summary>
        /// Convert a node to Visible if the subject is protected. Visibility.Collapsed otherwise.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Values that are not IProtectable, including null, give Collapsed instead of
            // throwing.
            IProtectable item = value as IProtectable;

            if (item != null && item.IsProtected)
            {
                return Visibility.Visible;
            }

            return Visibility.Collapsed;
        }

        /// <summary>
        /// Not supported
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The lock icon is display-only, so a binding that tries to write back through this
            // converter throws.
            throw new NotSupportedException();
        }
        #endregion
    }
}
