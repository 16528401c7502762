/*
 * Represents a named device-configuration node in the explorer tree and adds new device
 * connections to the project. AddDeviceConnection builds a parameter dialog from the driver's
 * required parameters and links, then shows it centred. If the user confirms, the entered values
 * are wrapped in a ProjectContent whose path is the "fileName" value and whose type id names the
 * resolved driver type. That content goes to DeviceNode.AddDeviceToProject, and a PluginName
 * change notification follows. An ArgumentException raised along the way is shown to the user in
 * an error box instead.
 */
using System;
using System.Collections.Generic;
using System.Windows;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Devices.IDE.Internal;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.UI.Utils;

namespace DeviceExplorer
{
    internal class DeviceConfigNode : ExplorerBaseNode
    {
        private readonly string name;
        private readonly DeviceService deviceService;
        private readonly List<string> deviceNames;
        public DeviceConfigNode(string name, DeviceService deviceService, IDevEnvModeProvider devEnvModeProvider, IRegister register) : base(devEnvModeProvider, register)
        {
            this.AddCompatibleType(typeof(DeviceNode));
            // The name string itself is the node's subject, and it is also returned as both Text
            // and HelpTopic.
            this.Subject = (object) name;
            this.name = name;
            this.deviceService = deviceService;
            this.deviceNames = new List<string>();
        }
        public List<string> GetDeviceNames()
        {
            return this.deviceNames;
        }
        public override string HelpTopic
        {
            get
            {
                return this.name;
            }
        }
        public override string Text
        {
            get
            {
                return this.name;
            }
        }

        public override bool CanHaveChildren()
        {
            return true;
        }

        public void AddDeviceConnection(DeviceConnection selectedDevice)
        {
            ParameterConfigurationDialog parameterConfigurationDialog = CreateParameterDialog(selectedDevice.DeviceCategory, selectedDevice.DriverName);
            // Any result other than true, including no result, ends the method without touching
            // the project.
            if (WindowManager.ShowCenteredDialog(parameterConfigurationDialog) != true)
                return;

            // Values must contain a "fileName" key, or the dictionary indexer throws
            // KeyNotFoundException, which the ArgumentException handler below does not catch.
            string contentPath = Convert.ToString(((Dictionary<string, object>)parameterConfigurationDialog.Values)["fileName"]);
            try
            {
                ProjectContent projectContent = new ProjectContent()
                {
                    ContentPath = contentPath
                };
                projectContent.ContentTypeId = SystemTypeResolver.TypeToName(DriverAssociations.GetDriverType(selectedDevice.DeviceCategory, selectedDevice.DriverName));
                // The whole value dictionary is stored as the content, so every dialog entry,
                // including fileName, is kept.
                projectContent.Content = parameterConfigurationDialog.Values;

                DeviceNode.AddDeviceToProject(this.deviceService, projectContent);
                // The notification runs only after a successful add, so a throwing add raises no
                // property change.
                this.RaisePluginNameChanged();
            }
            catch (ArgumentException ex)
            {
                MessageBox.Show(ex.Message, Resources.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }
        /// <summary>
        /// Fetches the required parameters and links for the category and driver pair, adjusts
        /// editor options, and loads both into a new dialog that is returned without being shown.
        /// </summary>
        private static ParameterConfigurationDialog CreateParameterDialog(string aDeviceType, string driverName)
        {
            Parameter[] requiredParameters = DriverAssociations.GetRequiredParameters(aDeviceType, driverName);
            ParameterLink[] parametersLinks = DriverAssociations.GetParametersLinks(aDeviceType, driverName);
            for (int index = 0; index < requiredParameters.Length; ++index)
            {
                Parameter parameter = requiredParameters[index];
                // The type-name match ignores case, and a matching parameter gets the device
                // category as its single editor option, replacing any options it already had.
                if (parameter.EditorName != null && string.Equals(parameter.EditorName, "Cognex.Designer.Devices.IDE.Controls.DeviceModelParameterEditor", StringComparison.OrdinalIgnoreCase))
                    parameter.EditorOptions = new object[1]
                    {
                        aDeviceType
                    };
            }
            ParameterConfigurationDialog dialog = new ParameterConfigurationDialog();
            dialog.SetParameters(requiredParameters, parametersLinks);
            return dialog;
        }
        private void RaisePluginNameChanged()
        {
            this.OnPropertyChanged("PluginName");
        }
    }
}
