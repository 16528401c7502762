using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Cognex.Designer.Core;
using Cognex.Designer.Devices.IO.IDE.ViewModels;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;

namespace Cognex.Designer.Devices.IO.IDE.Editors.Controls
{
    using Texts = Cognex.Designer.Devices.IO.IDE.Properties.Resources;

    /// <summary>
    /// Document editor of a precision I/O device's events: the list of its events (name and host
    /// notification script) with commands to add and remove events.
    /// </summary>
    public class PrioEventEditorWindow : DocumentEditor
    {
        private readonly PrioEventCollectionViewModel viewModel;

        public PrioEventEditorWindow(IPrecisionIOEventProvider device, IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
            Subject = device as IApplicationComponent;
            viewModel = new PrioEventCollectionViewModel(device);
            DataContext = viewModel;

            var buttons = new StackPanel { Orientation = Orientation.Horizontal };
            buttons.Children.Add(CommandButton("+", nameof(PrioEventCollectionViewModel.AddEventCommand), null));
            buttons.Children.Add(CommandButton("-", nameof(PrioEventCollectionViewModel.RemoveEventCommand), nameof(PrioEventCollectionViewModel.SelectedItem)));
            buttons.Children.Add(CommandButton(Texts.NewScriptName, nameof(PrioEventCollectionViewModel.AddScriptCommand), null));

            var grid = new DataGrid { AutoGenerateColumns = false, CanUserAddRows = false };
            grid.SetBinding(ItemsControl.ItemsSourceProperty, nameof(PrioEventCollectionViewModel.RegisteredEvents));
            grid.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty,
                new Binding(nameof(PrioEventCollectionViewModel.SelectedItem)) { Mode = BindingMode.TwoWay });
            grid.Columns.Add(new DataGridTextColumn
            {
                Header = Texts.EventName,
                Binding = new Binding(nameof(PrioEventViewModel.DisplayName)) { ValidatesOnDataErrors = true, UpdateSourceTrigger = UpdateSourceTrigger.LostFocus }
            });
            var scripts = new DataGridComboBoxColumn { Header = Texts.IOHandlerScript, DisplayMemberPath = nameof(ScriptablePointWrapper.Name) };
            scripts.SelectedItemBinding = new Binding(nameof(PrioEventViewModel.HostNotificationEvent)) { Mode = BindingMode.TwoWay };
            BindingOperations.SetBinding(scripts, DataGridComboBoxColumn.ItemsSourceProperty, new Binding(nameof(PrioEventCollectionViewModel.AppliableScripts)) { Source = viewModel });
            grid.Columns.Add(scripts);

            var panel = new DockPanel();
            DockPanel.SetDock(buttons, Dock.Top);
            panel.Children.Add(buttons);
            panel.Children.Add(grid);
            Content = panel;
        }

        /// <summary>The ID of the event to select (as the navigator passes it); unknown IDs select nothing.</summary>
        public string PreselectEventID
        {
            get => viewModel.SelectedItem?.Subject.ID;
            set => viewModel.SelectedItem = viewModel.RegisteredEvents.FirstOrDefault(e => e.Subject.ID == value);
        }

        protected override void OnClosed()
        {
            viewModel.Dispose();
            base.OnClosed();
        }

        private static Button CommandButton(string text, string command, string parameter)
        {
            var button = new Button { Content = text, Margin = new Thickness(2), Padding = new Thickness(6, 0, 6, 0) };
            button.SetBinding(Button.CommandProperty, command);
            if (parameter != null) button.SetBinding(Button.CommandParameterProperty, parameter);
            return button;
        }
    }
}
