/*
 * An explorer tree node for a device driver that lets the user add a device by entering driver
 * parameters. EditDeviceParameters gets a dialog from CreateDialog, built from the driver's
 * required and linked parameters, and shows it centered. On confirmation it packs the entered
 * values into a ProjectContent and registers it through DeviceNode.AddDevice with the node's
 * device service. A property change notice for HasFaultyChild follows.
 */
using System;
using System.Collections.Generic;

using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Devices.IDE.Internal;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.UI.Utils;

namespace DeviceParameters
{
    internal partial class DeviceDriverNode : Cognex.Designer.IDE.Explorer.Nodes.ExplorerBaseNode
    {
        public List<string> GetSupportedTypeNames()
        {
            // Returns the stored list itself, so a caller that edits it changes this node's list.
            return compatibleTypeNames;
        }

        public override string HelpTopic
        {
            get { return displayText; }
        }

        public override string Text
        {
            get { return displayText; }
        }

        public override bool CanHaveChildren()
        {
            return true;
        }

        public void EditDeviceParameters(DeviceConnection device)
        {
            ParameterConfigurationDialog dlg = CreateDialog(device.DeviceCategory, device.DriverName);

            //Check for user-entered parameters
            bool? result = WindowManager.ShowCenteredDialog(dlg);
            // Only an explicit true result goes on; a null or false result leaves the project
            // unchanged.
            if (result.HasValue == true && result.Value == true)
            {
                string file = Convert.ToString(dlg.Values["ConfigFile"]);

                // Only ArgumentException is caught and shown in an error box; any other exception
                // leaves this method.
                try
                {
                    ProjectContent content = new ProjectContent();
                    content.ContentPath = file;
                    // The content type id is the resolved name of the driver type for this
                    // category and driver.
                    content.ContentTypeId =
                        SystemTypeResolver.TypeToName(
                            DriverAssociations.GetDriverType(device.DeviceCategory, device.DriverName));

                    // The dialog's value collection is stored as the content, including the
                    // ConfigFile entry.
                    content.Content = dlg.Values;

                    DeviceNode.AddDevice(deviceService, content);
                    // Reached only when AddDevice returns without throwing.
                    RaiseDevicesChanged();
                }
                catch (ArgumentException exc)
                {
                    System.Windows.MessageBox.Show(exc.Message, Cognex.Designer.Devices.IDE.Properties.Resources.Error,
                                                   System.Windows.MessageBoxButton.OK,
                                                   System.Windows.MessageBoxImage.Error);
                }
            }
        }

        private static ParameterConfigurationDialog CreateDialog(string category, string driverName)
        {
            Parameter[] necessaryParameters = DriverAssociations.GetRequiredParameters(category, driverName);
            ParameterLink[] extraParameters = DriverAssociations.GetParametersLinks(category, driverName);

            foreach (Parameter param in necessaryParameters)
            {
                // Null editor names are skipped, and the match ignores case, so any casing of
                // FileBrowserEntry gets the *.cdkf filter.
                if (param.EditorName != null &&
                    param.EditorName.Equals("FileBrowserEntry", StringComparison.OrdinalIgnoreCase))
                {
                    // This sets the option on the parameter objects returned by DriverAssociations
                    // before the dialog receives them.
                    param.EditorOptions = new object[] { "*.cdkf" };
                }
            }

            ParameterConfigurationDialog dialog = new ParameterConfigurationDialog();
            dialog.SetParameters(necessaryParameters, extraParameters);
            return dialog;
        }

        private void RaiseDevicesChanged()
        {
            // Only HasFaultyChild is announced, so anything bound to that property re-reads it
            // after a device is added.
            OnPropertyChanged("HasFaultyChild");
        }
    }
}
