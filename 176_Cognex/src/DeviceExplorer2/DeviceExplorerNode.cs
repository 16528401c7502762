/*
 * An explorer tree node, labelled with the text it is given, that turns a device connection into a
 * project configuration. EditDeviceConfiguration builds a parameter dialog from the driver's
 * required parameters and shows it. On confirmation it wraps the entered values in a
 * ProjectContent and passes it to the static AddProjectComponent of the DeviceExplorer namespace's
 * node, together with this node's device service. It then records a telemetry event and raises a
 * property-changed notification. The node accepts children but rejects every drop.
 */
#pragma warning disable IDE1006 // Naming Styles
using System.Windows;
using Cognex.Designer.Core;
using System;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.Devices.IDE.Internal;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls.Internal;
using System.Collections.Generic;


namespace DeviceExplorer2
{
    /// <summary>
    /// Explorer node for device configurations.
    /// </summary>
    partial internal class DeviceExplorerNode : ExplorerBaseNode
    {
        /// <summary>
        /// The one string used as the label, the help topic and the node's Subject.
        /// </summary>
        private readonly string text;
        private readonly DeviceService deviceService;
        private readonly ITelemetryService telemetryService;
        /// <summary>
        /// Created empty in the constructor, and nothing here adds to it; GetChildNodeNames hands
        /// out this same list instance, not a copy.
        /// </summary>
        private readonly List<string> childNodeNames;
        [global::System.Runtime.CompilerServices.SpecialName]
        public List<string> GetChildNodeNames() => this.childNodeNames;

        /// <summary>
        /// Gets the help topic associated with the node.
        /// </summary>
        public override string HelpTopic => this.text;

        /// <summary>
        /// Gets the text label for the node.
        /// </summary>
        public override string Text => this.text;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceExplorerNode"/> class.
        /// </summary>
        public DeviceExplorerNode(string text, DeviceService deviceService, IDevEnvModeProvider modeProvider, IRegister register)
            : base(modeProvider, register)
        {
            // Obtained once per node and reused for every edit's tracking call.
            this.telemetryService = TelemetryServiceManager.GetInstance();
            this.text = text;
            this.deviceService = deviceService;
            // Registers the DeviceExplorer namespace's node type as compatible with this node.
            AddCompatibleType(typeof(global::DeviceExplorer.DeviceExplorerNode));
            this.childNodeNames = new List<string>();
            this.Subject = text;
        }

        /// <summary>
        /// Returns a value indicating whether data can be dropped on the node.
        /// </summary>
        public override bool CanDrop(DragEventArgs e) => false;

        /// <summary>
        /// Gets a value indicating whether the node can have children.
        /// </summary>
        public override bool CanHaveChildren() => true;

        /// <summary>
        /// Opens the parameter dialog for the connection and adds the entered configuration to the project.
        /// </summary>
        /// <param name="connection">The device connection to configure.</param>
        public void EditDeviceConfiguration(DeviceConnection connection)
        {
            var parameterConfigurationDialog = CreateParameterConfigurationDialog(connection.DeviceCategory, connection.DriverName);
            bool? dialogResult = WindowManager.ShowCenteredDialog(parameterConfigurationDialog);
            // A null result (the dialog closed without a result) and false are both treated as a
            // cancel, so nothing is added to the project.
            if (!dialogResult.HasValue || !dialogResult.Value)
            {
                return;
            }

            string contentPath;
            // The content path is read from the dialog's values by key; Convert.ToString turns a
            // null value into an empty string.
            contentPath = Convert.ToString(parameterConfigurationDialog.Values[StringTable.chhsGqSSWp(314)]);
            ProjectContent projectContent = null;
            try
            {
                // ContentTypeId is the name of the driver type resolved from the connection's
                // category and driver name. Content holds the whole value collection, so the path
                // appears both in ContentPath and inside Content.
                projectContent = new ProjectContent()
                {
                    ContentPath = contentPath,
                    ContentTypeId = SystemTypeResolver.TypeToName(Cognex.Designer.Devices.DriverAssociations.GetDriverType(connection.DeviceCategory, connection.DriverName)),
                    Content = parameterConfigurationDialog.Values
                };
                global::DeviceExplorer.DeviceExplorerNode.AddProjectComponent(deviceService, projectContent);
                telemetryService.Track(StringTable.chhsGqSSWp(1180), new Dictionary<string, string>
                {
                    { StringTable.chhsGqSSWp(1224), connection.DeviceCategory },
                }, null);
                // Runs only after the add and the telemetry call have both succeeded, so a failed
                // add raises no notification.
                this.NotifyContentChanged();
            }
            catch (System.ArgumentException exc)
            {
                // Only ArgumentException is caught, and it is reported in an error message box.
                // Any other exception propagates to the caller.
                MessageBox.Show(exc.Message, Cognex.Designer.Devices.IDE.Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        /// <summary>
        /// Fetches the driver's required parameters and their links, gives matching parameters
        /// fixed editor options, and hands both arrays to a new dialog.
        /// </summary>
        private static ParameterConfigurationDialog CreateParameterConfigurationDialog(string deviceCategory, string driverName)
        {
            var dialog = new ParameterConfigurationDialog();
            var requiredParameters = Cognex.Designer.Devices.DriverAssociations.GetRequiredParameters(deviceCategory, driverName);
            var parameterLinks = Cognex.Designer.Devices.DriverAssociations.GetParametersLinks(deviceCategory, driverName);
            for (int index = 0; index < requiredParameters.Length; index++)
            {
                var parameter = requiredParameters[index];
                // The null check must come before Equals, because parameters may have no editor
                // name; the match ignores case.
                if (parameter.EditorName != null && parameter.EditorName.Equals(StringTable.chhsGqSSWp(1256), StringComparison.OrdinalIgnoreCase))
                {
                    // Replaces any existing options with a single-element array.
                    parameter.EditorOptions = new object[] { StringTable.chhsGqSSWp(282) };
                }
            }
            dialog.SetParameters(requiredParameters, parameterLinks);
            return dialog;
        }
        private void NotifyContentChanged()
        {
            // Raises PropertyChanged under a fixed property name so that bound views can refresh
            // after a configuration is added.
            this.OnPropertyChanged(StringTable.chhsGqSSWp(1268));
        }
    }
}
