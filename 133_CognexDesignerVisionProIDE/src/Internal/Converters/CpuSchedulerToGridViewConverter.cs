/*
 * Builds a WPF GridView for a CPU scheduling table from a core count. It adds a Name text column,
 * a Thread Priority combo box column and one check box column per core, each bound by index into
 * the row's CpuAllowanceList. With more than one core it adds a further check box column headed
 * Select All. Every header shares one style that stretches its content, and the conversion works
 * in one direction only.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Cognex.Designer.VisionPro.IDE.Properties;

namespace Cognex.Designer.VisionPro.IDE.Internal.Converters
{
    [ValueConversion(typeof(int), typeof(ViewBase))]
    internal class CpuSchedulerToGridViewConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a boxed int passes; null or any other type gives Binding.DoNothing, so the
            // target keeps its current view.
            int? cpuCount = value as int?;

            if (cpuCount == null)
                return Binding.DoNothing;

            // One style object is shared by every column header, so all headers stretch their
            // content the same way.
            var columnHeaderCenteredStyle = new Style(typeof(GridViewColumnHeader));
            columnHeaderCenteredStyle.Setters.Add(new Setter(Control.HorizontalContentAlignmentProperty, HorizontalAlignment.Stretch));

            GridView gridView = new GridView();

            // Name 
            gridView.Columns.Add(new GridViewColumn
            {
                Header = Resources.Name,
                DisplayMemberBinding = new Binding("Name"),
                HeaderContainerStyle = columnHeaderCenteredStyle
            });

            // Thread Priority
            var cpDataTemplate = new DataTemplate();
            var cpTextFactoryElement = new FrameworkElementFactory(typeof(ComboBox));
            // The items are the names of all ThreadPriority members, as strings.
            cpTextFactoryElement.SetValue(ItemsControl.ItemsSourceProperty, Enum.GetNames(typeof(ThreadPriority)));

            cpTextFactoryElement.SetBinding(Selector.SelectedItemProperty, new Binding("ThreadPriority"));
            cpTextFactoryElement.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Stretch);
            cpTextFactoryElement.SetValue(Control.VerticalContentAlignmentProperty, VerticalAlignment.Stretch);
            cpDataTemplate.VisualTree = cpTextFactoryElement;

            gridView.Columns.Add(new GridViewColumn
            {
                Header = Resources.ThreadPriority,
                HeaderContainerStyle = columnHeaderCenteredStyle,
                CellTemplate = cpDataTemplate
            });

            // Generate per cpu columns
            for (int i = 0; cpuCount != null && i < cpuCount; i++)
            {
                // Each column binds to its own index, so a cpuCount of 4 gives columns for
                // CpuAllowanceList[0] to CpuAllowanceList[3]; a count of zero or less adds no core
                // columns.
                Binding cbBinding = new Binding($"CpuAllowanceList[{i}]");

                var cbDataTemplate = new DataTemplate();
                var cbFactoryElement = new FrameworkElementFactory(typeof(CheckBox));
                cbFactoryElement.SetBinding(ToggleButton.IsCheckedProperty, cbBinding);
                cbFactoryElement.SetValue(Control.HorizontalContentAlignmentProperty, HorizontalAlignment.Stretch);
                cbFactoryElement.SetValue(Control.VerticalContentAlignmentProperty, VerticalAlignment.Stretch);
                cbDataTemplate.VisualTree = cbFactoryElement;

                // The header is the Core0 resource formatted with the zero-based index i.
                gridView.Columns.Add(new GridViewColumn
                {
                    Header = string.Format(Resources.Core0, i),
                    HeaderContainerStyle = columnHeaderCenteredStyle,
                    CellTemplate = cbDataTemplate
                });
            }

            // The select all header
            if (cpuCount > 1)
            {
                // This column is added only for two or more cores, so a count of 1 gives Name,
                // Thread Priority and a single core column.
                var selectAllDataTemplate = new DataTemplate();
                var selectAllFactoryElement = new FrameworkElementFactory(typeof(CheckBox));
                var selectAllBinding = new Binding("ShowGridLines");

                selectAllFactoryElement.SetBinding(ToggleButton.IsCheckedProperty, selectAllBinding);
                selectAllFactoryElement.SetValue(Control.HorizontalContentAlignmentProperty, HorizontalAlignment.Stretch);
                selectAllFactoryElement.SetValue(Control.VerticalContentAlignmentProperty, VerticalAlignment.Stretch);
                selectAllDataTemplate.VisualTree = selectAllFactoryElement;

                gridView.Columns.Add(new GridViewColumn
                {
                    Header = Resources.SelectAll,
                    HeaderContainerStyle = columnHeaderCenteredStyle,
                    CellTemplate = selectAllDataTemplate
                });
            }

            // A new GridView is built on every conversion, so each change of the bound count
            // replaces the whole set of columns.
            return gridView;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Converting a view back to a count is not supported, so a binding that calls
            // ConvertBack throws.
            throw new NotSupportedException();
        }
    }
}
