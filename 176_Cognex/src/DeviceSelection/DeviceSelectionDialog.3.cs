/*
 * Modal dialog that lists simulation devices of a given type and reports which device name the
 * user picked. Before showing it, the caller sets the device type and can set a preselected name.
 * On Loaded, the list is rebuilt from the host register, sorted by full handle name, and the item
 * matching the preset name is selected. Picking an item stores its full name, and OK sets a true
 * dialog result, after which the caller reads the name back.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Cognex.Designer.Core.Internal;
using Cognex.Designer.Devices;
using Cognex.Designer.Themes.Controls;

namespace DeviceSelection
{
    internal partial class DeviceSelectionDialog : DesignerDialogWindow
    {
        /// <summary>
        /// Makes AttachEvents idempotent, because a second call would otherwise subscribe every
        /// handler twice.
        /// </summary>
        private bool eventsAttached;
        /// <summary>
        /// True while OnLoaded rebuilds the list, so selection changes caused by clearing and
        /// re-selecting items don't overwrite selectedDeviceName.
        /// </summary>
        private bool isLoading;
        private string selectedDeviceName;
        /// <summary>
        /// OnLoaded queries the register with this type, so it must be set before the dialog loads.
        /// </summary>
        private Type deviceType;

        public DeviceSelectionDialog()
        {
            InitializeComponent();
            AttachEvents();
        }

        public string GetSelectedDeviceName()
        {
            return selectedDeviceName;
        }
        public void SetSelectedDeviceName(string value)
        {
            selectedDeviceName = value;
        }

        public Type GetDeviceType()
        {
            return deviceType;
        }
        public void SetDeviceType(Type value)
        {
            deviceType = value;
        }

        private void OnOkButtonClicked(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (isLoading)
                return;
            var item = (DeviceItem)ListBox1.SelectedItem;
            // A null selection leaves the previously stored name in place rather than clearing it.
            if (item != null)
                SetSelectedDeviceName(item.GetDeviceName());
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            isLoading = true;
            ListBox1.Items.Clear();
            var devices = Host.Register.FindComponents(GetDeviceType()).OfType<IDevice>().OrderBy(c => c.Handle.Name);
            using (var enumerator = devices.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    IDevice device = enumerator.Current;
                    // Only devices whose IsSimulation is true are listed, and all others are
                    // skipped.
                    if (!device.IsSimulation)
                        continue;

                    var item = new DeviceItem()
                    {
                        DisplayName = device.Handle.ShortName
                    };
                    item.SetDeviceName(device.Handle.Name);
                    ListBox1.Items.Add(item);
                }
            }

            // If no item's name equals the preset name, or none was set, FirstOrDefault yields
            // null and nothing is selected, while the stored name stays as it was.
            ListBox1.SelectedItem = ListBox1.Items.OfType<DeviceItem>().FirstOrDefault(candidate => candidate.GetDeviceName() == GetSelectedDeviceName());
            isLoading = false;
        }

        private void AttachEvents()
        {
            if (eventsAttached)
                return;
            eventsAttached = true;
            Loaded += OnLoaded;
            OkButtonClicked += OnOkButtonClicked;
            ListBox1.SelectionChanged += OnSelectionChanged;
        }

        /// <summary>
        /// A list entry that shows the handle's short name while keeping the full handle name,
        /// which is what the dialog returns.
        /// </summary>
        private class DeviceItem
        {
            private string deviceName;

            public string DisplayName { get; set; }

            public string GetDeviceName()
            {
                return deviceName;
            }

            public void SetDeviceName(string value)
            {
                deviceName = value;
            }
        }
    }
}
