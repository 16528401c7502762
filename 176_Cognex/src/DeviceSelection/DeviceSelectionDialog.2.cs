using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Devices;
using Cognex.Designer.Themes.Controls;

namespace DeviceSelection
{
    /// <summary>
    /// Dialog that lets the user pick a simulated device of a given type.
    /// </summary>
    internal partial class DeviceSelectionDialog : DesignerDialogWindow
    {
        private bool _handlersAttached;
        private bool _isPopulating;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceSelectionDialog" /> class.
        /// </summary>
        public DeviceSelectionDialog()
        {
            InitializeComponent();
            AttachHandlers();
        }

        /// <summary>
        /// Gets or sets the name of the selected device.
        /// </summary>
        public string SelectedDeviceName { get; set; }

        /// <summary>
        /// Gets or sets the type of the devices to list.
        /// </summary>
        public Type DeviceType { get; set; }

        private void OnOkButtonClicked(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_isPopulating)
            {
                return;
            }
            // Only a real entry updates the name; clearing the selection leaves the last chosen
            // name in place.
            if (ListBox1.SelectedItem is SelectedDeviceItem item)
            {
                SelectedDeviceName = item.Name;
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Suppresses OnSelectionChanged while the list is rebuilt, so clearing and refilling
            // the items cannot overwrite SelectedDeviceName with null or with the first item.
            _isPopulating = true;
            ListBox1.Items.Clear();
            // Devices are sorted by full handle name, though the list shows the short name, so
            // entries with equal short names keep a stable order.
            foreach (IDevice device in Host.Register.FindComponents(DeviceType).OfType<IDevice>().OrderBy(d => ((IApplicationComponent)d).Handle.Name))
            {
                // Only simulated devices are offered; all other devices of the type are skipped.
                if (!device.IsSimulation)
                {
                    continue;
                }
                Handle handle = ((IApplicationComponent)device).Handle;
                SelectedDeviceItem item = new SelectedDeviceItem();
                item.Name = handle.Name;
                item.DisplayName = handle.ShortName;
                ListBox1.Items.Add(item);
            }
            // Restores the preselected device by its full handle name; if no listed device
            // matches, or SelectedDeviceName is null, the selection stays empty.
            ListBox1.SelectedItem = ListBox1.Items.OfType<SelectedDeviceItem>().FirstOrDefault(item => item.Name == SelectedDeviceName);
            _isPopulating = false;
        }

        private void AttachHandlers()
        {
            // Guards against subscribing twice, which would run each handler twice per event.
            if (_handlersAttached)
            {
                return;
            }
            _handlersAttached = true;
            Loaded += OnLoaded;
            OkButtonClicked += OnOkButtonClicked;
            ListBox1.SelectionChanged += OnSelectionChanged;
        }

        /// <summary>
        /// An entry of the device list.
        /// </summary>
        private class SelectedDeviceItem
        {
            public string DisplayName { get; set; }

            public string Name { get; set; }
        }
    }
}
