/*
 * Turns a core count into a WPF GridView for a CPU scheduling table. The columns are a Name text
 * column, a ComboBox column for thread priority bound to Priority, and one CheckBox column per
 * core bound to CpuScheduler.Scheduler[i]. When there is more than one core, a Select All CheckBox
 * column bound to Selected is added. Every column shares one header style that stretches header
 * content. The conversion works in one direction only.
 */
using Cognex.Designer.VisionPro.IDE.Properties;
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using System.Globalization;


namespace Cognex.Designer.VisionPro.IDE.Internal.Converters
{
   using Resources = Cognex.Designer.VisionPro.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
   [ValueConversion(typeof(int), typeof(System.Windows.Controls.ViewBase))]
   internal class CpuSchedulerToGridViewConverter : System.Windows.Data.IValueConverter
   {

      public Object Convert(Object value, System.Type targetType,
          Object parameter, CultureInfo culture)
      {
         // A boxed int unboxes into int?, while null or any other type gives null.
         // Binding.DoNothing then leaves the target's current view unchanged.
         var coreCount = value as int?;
         if (!coreCount.HasValue)
         {
            return Binding.DoNothing;
         }

         var gridView = new GridView();
         // This one style instance is reused by every column header, so each header stretches its
         // content across the column width.
         var style = new Style(typeof(GridViewColumnHeader));
         style.Setters.Add(new Setter(Control.HorizontalContentAlignmentProperty, HorizontalAlignment.Stretch));

         // Name Column created from a DisplayMemberBinding
         gridView.Columns.Add(new GridViewColumn
         {
            Header = Resources.Name,
            DisplayMemberBinding = new Binding("Name"),
            HeaderContainerStyle = style
         });

         // Thread priority column
         var priorityColumn = new DataTemplate();
         var factory = new FrameworkElementFactory(typeof(ComboBox));
         factory.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, new Binding("Priority"));
         // The ComboBox items are the ThreadPriority member names as strings, not the enum values
         // themselves.
         factory.SetValue(ItemsControl.ItemsSourceProperty, Enum.GetNames(typeof(ThreadPriority)));
         factory.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Stretch);
         factory.SetValue(Control.VerticalContentAlignmentProperty, VerticalAlignment.Stretch);
         priorityColumn.VisualTree = factory;
         gridView.Columns.Add(new GridViewColumn
         {
            Header = Resources.ThreadPriority,
            HeaderContainerStyle = style,
            CellTemplate = priorityColumn
         });

         // A count of zero or less adds no core columns. Example: coreCount 4 adds core columns 0
         // to 3, with headers formatted from Resources.Core0 using those indexes, so the grid has
         // seven columns in all, including Select All.
         for (int column = 0; column < coreCount.Value; column++)
         {
            // Columns for the CPU scheduler checkbox values
            var schedulingColumn = new DataTemplate();
            var schedulingColumnCheckBoxFactory = new FrameworkElementFactory(typeof(CheckBox));
            // The indexed path reads element column of the row's CpuScheduler.Scheduler. For
            // column 2 the path is CpuScheduler.Scheduler[2], so each row needs a Scheduler with
            // at least coreCount entries.
            schedulingColumnCheckBoxFactory.SetBinding(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, new Binding("CpuScheduler." + string.Format("Scheduler[{0}]", column)));
            schedulingColumnCheckBoxFactory.SetValue(Control.HorizontalContentAlignmentProperty, HorizontalAlignment.Stretch);
            schedulingColumnCheckBoxFactory.SetValue(Control.VerticalContentAlignmentProperty, VerticalAlignment.Stretch);
            schedulingColumn.VisualTree = schedulingColumnCheckBoxFactory;
            gridView.Columns.Add(new GridViewColumn
            {
               Header = string.Format(Resources.Core0, column),
               HeaderContainerStyle = style,
               CellTemplate = schedulingColumn
            }); 
         }

         // With exactly one core the Select All column is left out, so coreCount 1 gives three
         // columns: Name, priority and Core 0.
         if (coreCount.Value > 1)
         {
            // Selected can be created in a legit control template
            var selectedColumn = new DataTemplate();
            var selecedColumnCheckBoxFactory = new FrameworkElementFactory(typeof(CheckBox));
            selecedColumnCheckBoxFactory.SetBinding(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, new Binding("Selected"));
            selecedColumnCheckBoxFactory.SetValue(Control.HorizontalContentAlignmentProperty, HorizontalAlignment.Stretch);
            selecedColumnCheckBoxFactory.SetValue(Control.VerticalContentAlignmentProperty, VerticalAlignment.Stretch);
            selectedColumn.VisualTree = selecedColumnCheckBoxFactory;
            gridView.Columns.Add(new GridViewColumn
            {
               Header = Resources.SelectAll,
               HeaderContainerStyle = style,
               CellTemplate = selectedColumn
            });
         }

         return gridView;



      }

      public Object ConvertBack(Object value, System.Type targetType,
          Object parameter, CultureInfo culture) {
         // Only source-to-target conversion is implemented, so a two-way binding that writes back
         // fails here.
         throw new NotSupportedException();
      }





   }
}
