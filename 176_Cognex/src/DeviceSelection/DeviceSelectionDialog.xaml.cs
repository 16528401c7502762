/*
 * A WPF dialog that lists the simulated devices of one component type and records which one the
 * user picks. Callers set the device type, and optionally a preselected name, before the dialog
 * loads. On Loaded, the list is rebuilt from the host register. It keeps only simulation devices,
 * sorts them by handle name and reselects the item whose value matches the stored name. Later
 * selection changes overwrite the stored name, and OK sets DialogResult to true. After the dialog
 * closes, GetSelectedName returns the full handle name of the choice.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Devices;
using Cognex.Designer.Themes.Controls;

namespace DeviceSelection
{
    internal partial class DeviceSelectionDialog : DesignerDialogWindow
    {
        /// <summary>
        /// Makes InitializeDialog idempotent so the event handlers are attached at most once.
        /// </summary>
        private bool _initialized = false;
        /// <summary>
        /// True while Internal_Loaded refills the list, so selection events raised by that refill
        /// cannot change the stored name.
        /// </summary>
        private bool _loading = false;
        private string _selectedDeviceName;
        /// <summary>
        /// Passed to FindComponents on load, so it must be set before the dialog is shown.
        /// </summary>
        private System.Type _selectedDeviceType;

        public DeviceSelectionDialog()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it subscribes to ListBox1, which only exists
            // once the XAML is loaded.
            InitializeDialog();
        }

        public string GetSelectedName()
        {
            return _selectedDeviceName;
        }

        public void SetSelectedName(string value)
        {
            _selectedDeviceName = value;
        }

        public System.Type GetDeviceType()
        {
            return _selectedDeviceType;
        }

        public void SetDeviceType(System.Type value)
        {
            _selectedDeviceType = value;
        }

        private void ListBox1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_loading)
            {
                return;
            }

            // When the selection is cleared, SelectedItem is null and the previous name is kept.
            var itemInfo = (DeviceItem)ListBox1.SelectedItem;
            if (itemInfo == null)
            {
                return;
            }

            SetSelectedName(itemInfo.GetValue());
        }

        private void Ok_Button_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void Internal_Loaded(object sender, RoutedEventArgs e)
        {
            _loading = true;
            ListBox1.Items.Clear();
            foreach (var device in Host.Register
                                       .FindComponents(GetDeviceType())
                                       .OfType<IDevice>()
                                       .OrderBy(d => d.Handle.Name))
            {
                // Devices that are not simulations are left out, even if they match the requested
                // type.
                if (device.IsSimulation)
                {
                    DeviceItem deviceItem = new DeviceItem();
                    // The full handle name is the stored value, while only the short name is
                    // displayed.
                    deviceItem.SetValue(device.Handle.Name);
                    deviceItem.DisplayName = device.Handle.ShortName;
                    ListBox1.Items.Add(deviceItem);
                }
            }

            // If no item's value equals the stored name, FirstOrDefault yields null and nothing is
            // selected. The stored name still stays as it was.
            ListBox1.SelectedItem = ListBox1.Items
                                            .OfType<DeviceItem>()
                                            .FirstOrDefault(item => item.GetValue() == GetSelectedName());
            _loading = false;
        }

        private void InitializeDialog()
        {
            if (_initialized)
            {
                return;
            }

            ListBox1.SelectionChanged += new SelectionChangedEventHandler(this.ListBox1_SelectionChanged);
            this.Loaded += new RoutedEventHandler(this.Internal_Loaded);
            this.OkButtonClicked += new RoutedEventHandler(this.Ok_Button_Click);
            _initialized = true;
        }

        private class DeviceItem
        {
            private string _displayName;
            private string _value;

            public string DisplayName
            {
                get => _displayName;

                set => _displayName = value;
            }

            public string GetValue()
            {
                return _value;
            }

            public void SetValue(string value)
            {
                _value = value;
            }
        }
    }
}
