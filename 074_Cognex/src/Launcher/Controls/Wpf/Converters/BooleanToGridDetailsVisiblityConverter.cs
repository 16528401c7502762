using System.Windows;
using System.Windows.Controls;

namespace Cognex.Launcher.Controls.Wpf.Converters
{
    /// <summary>
    /// This class is used to convert a boolean value to a
    /// DataGridRowDetailsVisibilityMode value.
    /// </summary>
    public sealed class BooleanToGridDetailsVisiblityConverter :
        BooleanConverter<DataGridRowDetailsVisibilityMode>
    {
        /// <summary>
        /// Base arguments follow the order of the other boolean converters: the first value appears
        /// to be used for true and the second for false.
        /// </summary>
        public BooleanToGridDetailsVisiblityConverter() :
            base(DataGridRowDetailsVisibilityMode.Visible,
                 DataGridRowDetailsVisibilityMode.VisibleWhenSelected)
        { }
    }
}
