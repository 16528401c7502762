using System;
using System.Collections.Generic;
using System.Windows;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Devices.IDE.Internal;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.UI.Utils;

namespace DeviceExplorer
{
    /// <summary>
    /// Represents a devices node in the Explorer.
    /// </summary>
    internal class DeviceExplorerNode : ExplorerBaseNode
    {
        private readonly string _helpTopic;
        private readonly DeviceService _deviceService;
        private readonly List<string> references;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceExplorerNode" /> class.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="deviceService">The device database.</param>
        /// <param name="modeProvider">The mode provider.</param>
        /// <param name="register">The register.</param>
        public DeviceExplorerNode(string text, DeviceService deviceService, IDevEnvModeProvider modeProvider, IRegister register) : base(modeProvider, register)
        {
            _helpTopic = text;
            _deviceService = deviceService;
            Subject = text;
            AddCompatibleType(typeof(Cognex.Designer.Devices.IDE.Explorer.Nodes.Internal.DeviceNode));
            references = new List<string> { };
        }

        /// <summary>
        /// Gets the references.
        /// </summary>
        public List<string> References => references;

        #region ExplorerBaseNode Members

        /// <summary>
        /// Gets the help topic name.
        /// </summary>
        public override string HelpTopic => _helpTopic;

        /// <summary>
        /// Gets the Text.
        /// </summary>
        public override string Text => _helpTopic;

        /// <summary>
        /// Gets a value indicating whether can have children.
        /// </summary>
        /// <returns>True if can have children, otherwise returns false.</returns>
        public override bool CanHaveChildren()
        {
            return true;
        }
        #endregion

        /// <summary>
        /// Handles the AddDevice operation from the Device Explorer context menu.
        /// </summary>
        /// <param name="deviceConnection">The device connection.</param>
        public void AddDevice(DeviceConnection deviceConnection)
        {
            ParameterConfigurationDialog parameterConfigurationDialog = DeviceExplorerNode.GetCustomParamsDialog(deviceConnection.DeviceCategory, deviceConnection.DriverName);
            bool? flag = WindowManager.ShowCenteredDialog(parameterConfigurationDialog);
            // A null result means the dialog closed without a choice, so it is treated like Cancel
            // and nothing is added.
            if (!flag.HasValue || !flag.Value)
            {
                return;
            }
            // The instance name entered in the dialog becomes the content path of the new device;
            // a missing value converts to null rather than throwing.
            string text = Convert.ToString(parameterConfigurationDialog.Values[ExplorerResources.InstanceName]);
            try
            {
                ProjectContent projectContent = new ProjectContent();
                projectContent.ContentPath = text;
                // The content type is the resolved name of the driver type registered for this
                // category and driver pair.
                projectContent.ContentTypeId = Cognex.Designer.Core.ObjectModel.Internal.SystemTypeResolver.TypeToName(DriverAssociations.GetDriverType(deviceConnection.DeviceCategory, deviceConnection.DriverName));
                // The dialog's values are stored as the device content, so the instance name is
                // kept there as well as in the path.
                projectContent.Content = parameterConfigurationDialog.Values;
                ProjectContent content = projectContent;
                DeviceNode.AddDeviceToProject(_deviceService, content);
                // Raised only after the device was added, so the node label refreshes; a failed
                // add leaves it unchanged.
                OnPropertyChanged("Label");
            }
            catch (ArgumentException ex)
            {
                MessageBox.Show(ex.Message, Resources.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Gets the custom params dialog.
        /// </summary>
        /// <param name="deviceCategory">The device category.</param>
        /// <param name="driverName">Name of the driver.</param>
        /// <returns>ParameterConfigurationDialog object.</returns>
        private static ParameterConfigurationDialog GetCustomParamsDialog(string deviceCategory, string driverName)
        {
            Cognex.Designer.Core.Parameter[] requiredParameters = DriverAssociations.GetRequiredParameters(deviceCategory, driverName);
            Cognex.Designer.Core.Parameter[] array = requiredParameters;
            for (int i = 0; i < array.Length; i++)
            {
                Cognex.Designer.Core.Parameter parameter = array[i];
                // Parameters without an editor name are passed through unchanged.
                if (parameter.EditorName != null)
                {
                    // Folder browser editors get the dialog title as their only option, matched
                    // case-insensitively; the change is made on the parameter objects returned by
                    // DriverAssociations.
                    if (parameter.EditorName.Equals(Resources.FolderBrowser, StringComparison.OrdinalIgnoreCase))
                    {
                        parameter.EditorOptions = new object[]
                        {
                                Resources.FolderBrowserDialogTitle
                        };
                    }
                }
            }
            ParameterLink[] parametersLinks = DriverAssociations.GetParametersLinks(deviceCategory, driverName);
            ParameterConfigurationDialog parameterConfigurationDialog = new ParameterConfigurationDialog();
            // Links are passed together with the parameters so the dialog can relate dependent
            // parameters when it sets them up.
            parameterConfigurationDialog.SetParameters(requiredParameters, parametersLinks);
            return parameterConfigurationDialog;
        }
    }
}
