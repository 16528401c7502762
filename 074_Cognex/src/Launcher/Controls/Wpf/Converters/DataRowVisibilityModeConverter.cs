/*
 * Maps a bool to a DataGrid row-details mode for one-way bindings: true becomes
 * VisibleWhenSelected and false becomes Collapsed.
 */
using System;
using System.Globalization;
using System.Windows.Controls;

namespace Cognex.Launcher.Controls.Wpf.Converters
{
    public class DataRowVisibilityModeConverter : BaseConverter<DataRowVisibilityModeConverter, bool, DataGridRowDetailsVisibilityMode>
    {
        #region Public Methods and Operators

        public override DataGridRowDetailsVisibilityMode Convert(bool value, object parameter, CultureInfo culture)
        {
            if (value == true) return DataGridRowDetailsVisibilityMode.VisibleWhenSelected;

            return DataGridRowDetailsVisibilityMode.Collapsed;
        }

        public override bool ConvertBack(DataGridRowDetailsVisibilityMode value, object parameter, CultureInfo culture)
        {
            // There is no reverse mapping, so a TwoWay binding fails here.
            throw new NotSupportedException();
        }

        #endregion
    }
}
