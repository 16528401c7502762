using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.Devices.IO.IDE.ViewModels;

namespace Cognex.Designer.Devices.IO.IDE.Editors.Controls
{
    /// <summary>
    /// Dialog that edits a block's notification settings (method, number of cameras and the method's arguments)
    /// through NotificationSettingsWindowViewModel. No part held it; NotificationSettingsEditControl and
    /// NotifyPlcBlockEditor open it and read Settings when DialogResult is true.
    /// </summary>
    public class NotificationSettingsWindow : Window
    {
        private readonly NotificationSettingsWindowViewModel viewModel;

        public NotificationSettingsWindow(NotificationSettings settings)
        {
            viewModel = new NotificationSettingsWindowViewModel(settings ?? new NotificationSettings());
            DataContext = viewModel;
            Title = "Notification Settings";
            Width = 520;
            Height = 420;

            var methods = new ComboBox { ItemsSource = Enum.GetValues(typeof(NotificationMethodTypeConstants)), Margin = new Thickness(4) };
            methods.SetBinding(ComboBox.SelectedItemProperty, new Binding("MethodType") { Mode = BindingMode.TwoWay });
            var cameras = new TextBox { Margin = new Thickness(4) };
            cameras.SetBinding(TextBox.TextProperty, new Binding("NbrOfCameras") { Mode = BindingMode.TwoWay });

            var grid = new DataGrid { AutoGenerateColumns = false, CanUserAddRows = false, CanUserDeleteRows = false, Margin = new Thickness(4) };
            grid.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("Arguments"));
            grid.Columns.Add(new DataGridTextColumn { Header = "Name", Binding = new Binding("Name"), IsReadOnly = true });
            grid.Columns.Add(new DataGridCheckBoxColumn { Header = "Pin", Binding = new Binding("ShowAsPin") { Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged } });
            var valueColumn = new DataGridTextColumn { Header = "Value", Binding = new Binding("Value") { Mode = BindingMode.OneWay } };
            grid.Columns.Add(valueColumn);
            // An edited value is converted to the argument's own type, so the model keeps typed values.
            grid.CellEditEnding += (s, e) =>
            {
                var argument = e.Row.Item as NotificationArgumentViewModel;
                if (e.Column != valueColumn || e.EditAction != DataGridEditAction.Commit || argument == null || !(e.EditingElement is TextBox box))
                    return;
                argument.Value = argument.DataType == null ? box.Text : TypeDescriptor.GetConverter(argument.DataType).ConvertFromInvariantString(box.Text);
            };

            var ok = new Button { Content = "OK", IsDefault = true, Width = 80, Margin = new Thickness(4), CommandParameter = this };
            ok.SetBinding(Button.CommandProperty, new Binding("AcceptCommand"));
            var cancel = new Button { Content = "Cancel", IsCancel = true, Width = 80, Margin = new Thickness(4), CommandParameter = this };
            cancel.SetBinding(Button.CommandProperty, new Binding("CancelCommand"));
            var buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            buttons.Children.Add(ok);
            buttons.Children.Add(cancel);

            var panel = new DockPanel();
            var top = new StackPanel();
            top.Children.Add(new Label { Content = "Method" });
            top.Children.Add(methods);
            top.Children.Add(new Label { Content = "Number of cameras" });
            top.Children.Add(cameras);
            DockPanel.SetDock(top, Dock.Top);
            DockPanel.SetDock(buttons, Dock.Bottom);
            panel.Children.Add(top);
            panel.Children.Add(buttons);
            panel.Children.Add(grid);
            Content = panel;
        }

        /// <summary>The settings as edited in the dialog.</summary>
        public NotificationSettings Settings => viewModel.ToModel();
    }
}
