/*
 * Part of the device node in the explorer: it exposes the node's category list and uses the driver
 * name as both display text and help topic. ShowConfigurationDialog builds a parameter dialog for
 * a given category and driver and shows it centered. Only when the user confirms does it store the
 * entered values as project content under the path given by the device ID value, record a
 * telemetry event and raise a property change. GetParameterConfigurationDialog prepares the
 * driver's required parameters and links for that dialog.
 */
#region Using Directives

using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.IDE.Internal;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.UI.Utils;
using System;
using System.Collections.Generic;
using System.Windows;

#endregion

namespace DeviceNodes
{
    /// <summary>
    /// Class used to describe a Device Driver
    /// </summary>
    internal partial class DeviceNode : ExplorerBaseNode
    {
        /// <summary>
        /// Returns the field's List reference itself, so callers that change it change the node's
        /// categories.
        /// </summary>
        public List<string> GetCategories()
        {
            return deviceCategories;
        }

        public override string HelpTopic
        {
            get { return DriverName; }
        }

        public override string Text
        {
            get { return DriverName; }
        }

        public override bool CanHaveChildren()
        {
            return true;
        }

        /// <summary>
        /// Opens the dialog used to configure the device
        /// </summary>
        public void ShowConfigurationDialog(DeviceConnection connection)
        {
            // The dialog's fields come from the driver's required parameters for this category and
            // driver.
            ParameterConfigurationDialog configDlg = (ParameterConfigurationDialog)GetParameterConfigurationDialog(connection.DeviceCategory, connection.DriverName);

            bool? result = WindowManager.ShowCenteredDialog(configDlg);

            // Both a null result and false mean the dialog was not confirmed, so nothing is stored
            // or tracked.
            if (result == null)
                return;

            if (result == false)
            {
                return;
            }

            // The value entered under the Resources.deviceId key becomes the content path; the
            // indexer throws KeyNotFoundException if the dialog did not produce that key.
            string contentPath = Convert.ToString(((Dictionary<string, object>)configDlg.Values)[Resources.deviceId]);

            try
            {
                // ContentTypeId stores the resolver's name for the driver type, tying the stored
                // values to the driver that will read them.
                ProjectContent content = new ProjectContent()
                {
                    ContentPath = contentPath,
                    ContentTypeId = SystemTypeResolver.TypeToName(DriverAssociations.GetDriverType(connection.DeviceCategory, connection.DriverName)),
                    Content = (Dictionary<string, object>)configDlg.Values
                };

                // Only ArgumentException raised while building or adding the content is caught and
                // shown to the user; any other exception propagates to the caller.
                DeviceServices.DeviceServiceHelper.AddContent(Service, content);

                AnalyticsTracker.Track(Strings.SettingsChanged_TelemetryEvent,
                    new Dictionary<string, string>
                    {
                            { Strings.SettingsChanged_Driver, connection.DriverName }
                    }, null);

                // Raised only after a successful add, so bindings on the device name refresh only
                // when content really changed.
                this.OnPropertyChanged(Resources.DeviceName);
            }
            catch (ArgumentException ex)
            {
                MessageBox.Show(ex.Message, Resources.Error, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Creates a parameter dialog for the editing the configuration parameters of the driver.
        /// </summary>
        /// <param name="category">Device category the driver belongs to.</param>
        /// <param name="drivername">Name of the driver whose configuration is being edited.</param>
        /// <returns>
        /// Returns a dialog for the editing the configuration parameters of the driver.
        /// </returns>
        private static ParameterConfigurationDialog GetParameterConfigurationDialog(string category, string drivername)
        {
            // The loop below edits these Parameter objects in place before they are given to the
            // dialog.
            Parameter[] parameters = DriverAssociations.GetRequiredParameters(category, drivername);

            foreach (Parameter par in parameters)
            {
                // Parameters without an editor name are skipped, so Equals is never called on
                // null.
                if (par.EditorName == null)
                    continue;

                // Any editor named "Device ID" in any letter case gets the single option "ID".
                if (par.EditorName.Equals("Device ID", StringComparison.OrdinalIgnoreCase))
                {
                    par.EditorOptions = new object[] { "ID" };
                }
            }

            // The links are passed to the dialog together with the parameters they refer to.
            ParameterLink[] links = DriverAssociations.GetParametersLinks(category, drivername);

            ParameterConfigurationDialog dialog = new ParameterConfigurationDialog();
            dialog.SetParameters(parameters, links);
            return dialog;
        }


    }
}
