using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.Devices.IO.IDE.ViewModels;

namespace Cognex.Designer.Devices.IO.IDE.Editors.Controls
{
    /// <summary>
    /// Dialog that lists an I/O block's available pins with a check box each, to choose which are shown.
    /// No part held it; IOBlockEditor and PinCollectionVisibilityEditControl open it and read VisiblePins
    /// when DialogResult is true.
    /// </summary>
    public class PinCollectionVisibilityWindow : Window
    {
        private readonly ObservableCollection<VisiblePinViewModel> pins;

        public PinCollectionVisibilityWindow(PinCollectionVisibility visibility)
        {
            var visible = new HashSet<string>(visibility.VisiblePins);
            pins = new ObservableCollection<VisiblePinViewModel>(
                visibility.AvailablePins.Select(p => new VisiblePinViewModel { Name = p, Visible = visible.Contains(p) }));
            Title = "Visible Pins";
            Width = 320;
            Height = 400;

            var grid = new DataGrid { AutoGenerateColumns = false, CanUserAddRows = false, CanUserDeleteRows = false, ItemsSource = pins, Margin = new Thickness(4), IsEnabled = visibility.IsEditable };
            grid.Columns.Add(new DataGridCheckBoxColumn { Header = "Visible", Binding = new Binding("Visible") { Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged } });
            grid.Columns.Add(new DataGridTextColumn { Header = "Pin", Binding = new Binding("Name"), IsReadOnly = true });

            var ok = new Button { Content = "OK", IsDefault = true, Width = 80, Margin = new Thickness(4) };
            ok.Click += (s, e) => DialogResult = true;
            var cancel = new Button { Content = "Cancel", IsCancel = true, Width = 80, Margin = new Thickness(4) };
            var buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            buttons.Children.Add(ok);
            buttons.Children.Add(cancel);

            var panel = new DockPanel();
            DockPanel.SetDock(buttons, Dock.Bottom);
            panel.Children.Add(buttons);
            panel.Children.Add(grid);
            Content = panel;
        }

        /// <summary>The pins checked in the dialog, in the order of the available pins.</summary>
        public IEnumerable<string> VisiblePins => pins.Where(p => p.Visible).Select(p => p.Name).ToList();
    }
}
