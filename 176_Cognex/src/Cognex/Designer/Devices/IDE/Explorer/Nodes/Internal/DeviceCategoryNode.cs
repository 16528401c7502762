using System;
using System.Collections.Generic;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Devices.IDE.Internal;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Devices.IDE.Explorer.Nodes.Internal
{
    public class DeviceCategoryNode : DeviceFamilyNode
    {
        private readonly List<string> deviceNames = new List<string>();
        private readonly DeviceService deviceService;

        public DeviceCategoryNode(string name, DeviceService deviceService, IDevEnvModeProvider modeProvider, IRegister register)
            : base(name, modeProvider, register)
        {
            this.deviceService = deviceService;
        }

        public List<string> GetDeviceNames()
        {
            return this.deviceNames;
        }

        /// <summary>
        /// Adds a device of the category with the driver that the connection names: the driver's required parameters
        /// are asked for in the configuration dialog, and the device is made from them (as DeviceNode connects an
        /// address). A cancelled dialog adds nothing; a device that is there already is reported in a message box.
        /// </summary>
        public void Connect(DeviceConnection connection)
        {
            var dlg = new ParameterConfigurationDialog();
            dlg.SetParameters(DriverAssociations.GetRequiredParameters(connection.DeviceCategory, connection.DriverName),
                DriverAssociations.GetParametersLinks(connection.DeviceCategory, connection.DriverName));

            if (WindowManager.ShowCenteredDialog(dlg) != true)
            {
                return;
            }

            try
            {
                var content = new ProjectContent();
                content.ContentPath = Convert.ToString(dlg.Values["Name"]);
                content.ContentTypeId = SystemTypeResolver.TypeToName(DriverAssociations.GetDriverType(connection.DeviceCategory, connection.DriverName));
                content.Content = dlg.Values;

                DeviceNode.CreateDeviceNodesForSubtreeFromProjectContent(this.deviceService, content);
            }
            catch (ArgumentException ex)
            {
                MessageBox.Show(ex.Message, Cognex.Designer.Devices.IDE.Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }
    }
}
