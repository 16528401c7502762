using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Themes.Controls;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Devices.IDE.Properties;

namespace DriverSelection
{
    /// <summary>
    ///   Interaction logic for DeviceSelectionDlg.xaml
    /// </summary>
    internal partial class DriverSelectionDialog : DesignerDialogWindow
    {
        /// <summary>
        /// True after initialization is complete
        /// </summary>
        private bool isInitialized;
        /// <summary>
        /// The _device name
        /// </summary>
        private string deviceName;
        /// <summary>
        /// The _device type
        /// </summary>
        private System.Type deviceType;

        /// <summary>
        /// True while the selection is being programatically changed
        /// </summary>
        private bool preventSelectionChanged;

        /// <summary>
        /// Gets the <see cref="System.Type"/> of devices to list in the dialog box
        /// </summary>
        /// <returns>The device type</returns>
        public System.Type GetDeviceType()
        {
            return this.deviceType;
        }

        /// <summary>
        /// Sets the <see cref="System.Type"/> of devices to list in the dialog box
        /// </summary>
        /// <param name="value">The device type</param>
        public void SetDeviceType(System.Type value)
        {
            this.deviceType = value;
        }

        /// <summary>
        /// Gets the device selected in the dialog
        /// </summary>
        /// <returns>The device name</returns>
        public string GetSelectedDriver()
        {
            return this.deviceName;
        }

        /// <summary>
        /// Sets the device selected in the dialog
        /// </summary>
        /// <param name="value">The device name</param>
        public void SetSelectedDriver(string value)
        {
            this.deviceName = value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DriverSelectionDialog"/> class.
        /// </summary>
        public DriverSelectionDialog()
        {
            this.InitializeComponent();

            // The flag is checked right after being declared false, so this guard only matters if
            // the constructor body runs again on the same instance; handlers are attached once.
            if (this.isInitialized)
            {
                return;
            }

            this.isInitialized = true;

            this.OkButtonClicked += this.OnOkClick;
            this.ListBox1.SelectionChanged += this.OnSelectionChanged;
            this.Loaded += this.OnLoaded;
        }

        /// <summary>
        /// Handles the Click event of the OkButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void OnOkClick(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the dialog; the caller reads the choice through
            // GetSelectedDriver afterwards.
            this.DialogResult = true;
        }

        /// <summary>
        /// Called when [selection change].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Controls.SelectionChangedEventArgs"/> instance containing the event data.</param>
        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Check to see if someone has set preventSelectionChanged and return if so
            if (this.preventSelectionChanged)
            {
                // Programmatic list rebuilding in OnLoaded must not overwrite the preset device
                // name, including the null selection that Items.Clear raises.
                return;
            }

            // Set the selected device name as the selection changes
            var item = (DriverItem)this.ListBox1.SelectedItem;
            if (item != null)
            {
                this.deviceName = item.GetDriverName();
            }
        }

        /// <summary>
        /// Called when [dialog loaded].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Prevent the selection changes from overwriting the selected device name if a device list includes the current device
            this.preventSelectionChanged = true;

            // The list is rebuilt on each load, so stale entries from an earlier load never
            // remain.
            this.ListBox1.Items.Clear();

            // The device type must be set before the dialog loads; the register is searched for
            // components of that type.
            IApplicationComponent[] components = ((IRegister)Host.Register).FindComponents(this.deviceType);
            for (int i = 0; i < components.Length; i++)
            {
                IApplicationComponent co = components[i];

                IDevice device = co as IDevice;

                // Only simulated devices are listed
                if ((device == null) || !device.IsSimulation)
                {
                    // Components that are not devices, or are real hardware, are skipped; an empty
                    // result leaves the list empty and OK returns the preset name.
                    continue;
                }

                // Add device path and name to list
                ItemCollection itemsRef = this.ListBox1.Items;
                DriverItem item = new DriverItem();
                // The full handle name is kept for matching and returning, while only the short
                // name is shown through DisplayMemberPath.
                item.SetDriverName(co.Handle.Name);
                item.DisplayName = co.Handle.ShortName;
                itemsRef.Add(item);
            }

            // Select item in list
            this.ListBox1.SelectedItem = this.ListBox1.Items.OfType<DriverItem>().FirstOrDefault(listItem => listItem.GetDriverName() == this.deviceName);

            // Cleared only after the preselection, so the assignment above does not feed back into
            // deviceName; later user clicks update it.
            this.preventSelectionChanged = false;
        }

        /// <summary>
        /// Lightweight class to wrap device name
        /// </summary>
        private class DriverItem
        {
            /// <summary>
            /// Holds the full handle name, compared with the preset device name to find the item to
            /// preselect.
            /// </summary>
            private string driverName;

            public string GetDriverName()
            {
                return this.driverName;
            }

            public void SetDriverName(string value)
            {
                this.driverName = value;
            }

            public string DisplayName { get; set; }
        }
    }
}
