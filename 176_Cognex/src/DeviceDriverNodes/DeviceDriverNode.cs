/*
 * Represents one device driver in an explorer tree and lets the user create new device connections
 * for it. The constructor stores the driver name, which also becomes the node's Subject, Text and
 * HelpTopic. ConfigureConnection builds a parameter dialog from the driver's required parameters
 * and shows it. If the user confirms, it wraps the entered values in a ProjectContent and passes
 * it, with the shared DeviceService, to a static DeviceNode method. On success it then sends
 * telemetry and raises a PeripheralParameters change; an ArgumentException instead ends in an
 * error message box.
 */
namespace DeviceDriverNodes
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.ObjectModel;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Core.Project;
    using Cognex.Designer.Devices;
    using Cognex.Designer.Devices.IDE.Internal;
    using Cognex.Designer.Devices.Internal;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.Controls.Internal;
    using Cognex.Designer.IDE.Explorer.Nodes;
    using Cognex.Designer.UI.Utils;
    using System;
    using System.Collections.Generic;
    using System.Windows;
    
    
    /// <summary>
    /// Explorer node for one device driver; it creates new device connections for that driver.
    /// </summary>
    internal class DeviceDriverNode : ExplorerBaseNode
    {
        
        /// <summary>
        /// The driver name passed in at construction; the Subject, Text and HelpTopic values all
        /// come from it.
        /// </summary>
        private readonly string deviceDriver;
        
        private readonly DeviceService deviceService;
        
        /// <summary>
        /// GetCompatibleTypes hands out this same list instance, so any change a caller makes to it
        /// changes this node's list.
        /// </summary>
        private readonly List<string> compatibleTypes;
        
        private readonly ITelemetryService telemetryService;
        
        public DeviceDriverNode(string deviceDriver, DeviceService deviceService, IDevEnvModeProvider host, IRegister register) : 
                base(host, register)
        {
            // The telemetry service comes from the global manager, not from the constructor
            // arguments.
            this.telemetryService = TelemetryServiceManager.GetInstance();
            this.compatibleTypes = new List<string>();
            this.deviceDriver = deviceDriver;
            this.Subject = deviceDriver;
            this.deviceService = deviceService;
            // Lets DeviceNode items be placed under this driver node.
            this.AddCompatibleType(typeof(yiZXxrj1gN9DkXYjh3.DeviceNode));
        }
        
        public override string HelpTopic
        {
            get
            {
                return this.deviceDriver;
            }
        }
        
        public override string Text
        {
            get
            {
                return this.deviceDriver;
            }
        }

        public List<string> GetCompatibleTypes()
        {
            return this.compatibleTypes;
        }

        /// <summary>
        /// Always true, whether or not any connection has been created under this driver yet.
        /// </summary>
        public override bool CanHaveChildren()
        {
            return true;
        }
        
        public void ConfigureConnection(DeviceConnection connection)
        {
            // The dialog is built from the connection's category and driver name, so its fields
            // match that driver's required parameters.
            ParameterConfigurationDialog dialog = DeviceDriverNode.CreateDriverDialog(connection.DeviceCategory, connection.DriverName);
            bool? result = WindowManager.ShowCenteredDialog(dialog);
            // Null or false from the dialog means cancelled, so no device is created.
            if (result != null)
            {
                if (result.Value)
                {
                    // Unlike reconfiguring, creating a device includes DeviceName, which becomes
                    // the content path.
                    string deviceName = Convert.ToString(((Dictionary<string, object>)(dialog.Values))["DeviceName"]);
                    try
                    {
                        // ContentTypeId is the driver type resolved from category and driver name,
                        // turned into a name string; Content is the whole dialog dictionary,
                        // including DeviceName.
                        var content = new ProjectContent()
                        {
                            ContentPath = deviceName,
                            ContentTypeId = SystemTypeResolver.TypeToName(DriverAssociations.GetDriverType(connection.DeviceCategory, connection.DriverName)),
                            Content = ((Dictionary<string, object>)(dialog.Values)),
                        };
                        yiZXxrj1gN9DkXYjh3.DeviceNode.W7bwDZf2k(this.deviceService, content);
                        // Telemetry is sent only after creation succeeds, tagged with the device
                        // category as Vendor.
                        this.telemetryService.Track(StringResources.ResourceLookup.dCpH2rE7Nn(1162), new Dictionary<string, string>() {
                                    {
                                        "Vendor",
                                        connection.DeviceCategory}}, null);
                        // Raises a change for PeripheralParameters so bound views refresh after a
                        // device is added.
                        this.NotifyParametersChanged();
                    }
                    catch (ArgumentException ex)
                    {
                        // After this message the method returns with no telemetry and no change
                        // notification; other exception types propagate to the caller.
                        MessageBox.Show(ex.Message, Cognex.Designer.Devices.IDE.Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
                    }
                }
            }
        }
        
        private static ParameterConfigurationDialog CreateDriverDialog(string deviceCategory, string driverName)
        {
            // The returned Parameter objects are changed in place by the loop below before they
            // reach the dialog.
            Parameter[] parameters = DriverAssociations.GetRequiredParameters(deviceCategory, driverName);
            var links = DriverAssociations.GetParametersLinks(deviceCategory, driverName);
            // The match ignores case, so an EditorName written in lower case still gets the
            // option. Any EditorOptions the parameter already had are replaced, not extended.
            for (int i = 0; (i < parameters.Length); i++)
            {
                Parameter parameter = parameters[i];
                // Channel pickers get the /NO_DEVICE option because no device exists yet while a
                // new connection is being set up.
                if ((parameter.EditorName != null)
                            && parameter.EditorName.Equals("Cognex.Designer.IDE.Controls.Internal.ChannelComboBox", StringComparison.OrdinalIgnoreCase))
                {
                    parameter.EditorOptions = new object[] {
                            "/NO_DEVICE"};
                }
            }
            // SetParameters runs after the loop, so the dialog receives parameters that already
            // carry the /NO_DEVICE option.
            ParameterConfigurationDialog dialog = new ParameterConfigurationDialog();
            dialog.SetParameters(parameters, links);
            return dialog;
        }
        
        private void NotifyParametersChanged()
        {
            // The string must match the bound property's name exactly, or the views listening for
            // that property won't refresh.
            this.OnPropertyChanged("PeripheralParameters");
        }
    }
}
