/*
 * A modal dialog that lists simulated devices of a caller-chosen type and records the name the
 * user picks. The caller sets the device type, and optionally a preselected name, before the
 * window loads. On each Loaded event the list is rebuilt, sorted by full handle name, and the
 * entry matching the stored name is selected. Selection changes update the stored name except
 * while the list is being rebuilt. OK sets DialogResult to true, and the caller then reads
 * GetSelectedDeviceName.
 */
#pragma warning disable IDE1006
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Themes.Controls;
using Cognex.Designer.Devices;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;

namespace DeviceSelection
{
    partial internal class DeviceSelectionDialog : DesignerDialogWindow
    {
        /// <summary>
        /// Makes the local attach routine wire up the handlers at most once per instance.
        /// </summary>
        private bool eventsAttached = false;

        /// <summary>
        /// True while the list is rebuilt, so that clearing the list and the programmatic selection
        /// do not reach the stored name through the selection handler.
        /// </summary>
        private bool isLoadingItems;
        private string selectedDeviceName;
        private Type deviceType;
        public DeviceSelectionDialog()
        {
            this.InitializeComponent();

            void AttachEventHandlers()
            {
                if (eventsAttached)
                    return;
                eventsAttached = true;
                this.Loaded += new RoutedEventHandler((sender, e) =>
                {
                    void LoadDevices()
                    {
                        // Takes only the components registered under the current device type that
                        // implement IDevice, ordered by full handle name.
                        foreach (var device in Host.Register.FindComponents(this.GetDeviceType()).OfType<IDevice>().OrderBy(d => d.Handle.Name))
                        {
                            // Non-simulation devices are skipped, so only simulated devices ever
                            // appear.
                            if (!device.IsSimulation)
                                continue;
                            var listItem = new DeviceListItem();
                            // Each entry keeps the full handle name as its matching key and the
                            // short name for display.
                            listItem.SetDeviceName(device.Handle.Name);
                            listItem.DisplayName = device.Handle.ShortName;
                            ListBox1.Items.Add(listItem);
                        }
                    }
                    isLoadingItems = true;
                    // Clearing first keeps a repeated Loaded event from duplicating entries.
                    ListBox1.Items.Clear();
                    LoadDevices();
                    // If no entry matches, for example because the stored name is null or that
                    // device is gone, nothing is selected and the stored name is left as it was.
                    ListBox1.SelectedItem = ListBox1.Items.OfType<DeviceListItem>().FirstOrDefault(item => item.GetDeviceName() == this.GetSelectedDeviceName());
                    isLoadingItems = false;
                });
                // Setting DialogResult to true closes a window that was shown modally.
                this.OkButtonClicked += new RoutedEventHandler(this.OnOkButtonClicked);
                this.ListBox1.SelectionChanged += new SelectionChangedEventHandler(this.OnListBoxSelectionChanged);
            }
            AttachEventHandlers();
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        public string GetSelectedDeviceName()
        {
            return this.selectedDeviceName;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        public void SetSelectedDeviceName(string value)
        {
            this.selectedDeviceName = value;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        public Type GetDeviceType()
        {
            return this.deviceType;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        public void SetDeviceType(Type value)
        {
            this.deviceType = value;
        }

        private void OnOkButtonClicked(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        private void OnListBoxSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Ignores changes caused by the Loaded rebuild.
            if (this.isLoadingItems)
                return;
            // Clearing the selection leaves the last chosen name in place.
            var item = (DeviceListItem)this.ListBox1.SelectedItem;
            if (item != null)
                this.SetSelectedDeviceName(item.GetDeviceName());
        }
        /// <summary>
        /// A list entry pairing a display name with the full device name that is used to match and
        /// report the selection.
        /// </summary>
        private class DeviceListItem
        {
            private string displayName;
            public string DisplayName { get => this.displayName; set => this.displayName = value; }

            private string deviceName;

            [global::System.Runtime.CompilerServices.SpecialName]
            public string GetDeviceName() => this.deviceName;

            [global::System.Runtime.CompilerServices.SpecialName]
            public void SetDeviceName(string value) => this.deviceName = value;
        }
    }
}
