/*
 * Lets a user edit a device's parameters in a dialog and then reconnect the device with the new
 * values. The overload that takes a device looks up that device's status monitor among the device
 * service's available connections and hands it to the overload that takes a monitor. That overload
 * builds the dialog from the device's current property values and shows it centered. On
 * confirmation it creates a separate instance from the entered values to learn the resulting UID.
 * It then reconnects only if no other available monitor already uses that UID.
 */
namespace DeviceConfigurationWindows
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.ObjectModel;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Core.Project;
    using Cognex.Designer.Devices;
    using Cognex.Designer.Devices.IDE.Internal.Windows;
    using Cognex.Designer.Devices.Internal;
    using Cognex.Designer.IDE.Controls.Internal;
    using Cognex.Designer.UI.Utils;
    using Cognex.Diagnostics.Logging;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    
    
    /// <summary>
    /// Exported through System.Composition as a shared part, so one instance per container serves
    /// every request.
    /// </summary>
    [System.Composition.ExportAttribute(typeof(IDeviceConfigurationWindowProvider))]
    [System.Composition.SharedAttribute()]
    internal class DeviceConfigurationWindowProvider : IDeviceConfigurationWindowProvider
    {
        
        /// <summary>
        /// Assigned once by the static constructor at the end of the class.
        /// </summary>
        private static readonly ILogger Logger;
        
        public void OpenWindow(Device device)
        {
            var deviceService = Host.Register.FindComponents<DeviceService>().First();
            // Monitors are matched to the device with ==; when none matches, a warning is logged
            // and a message box is shown instead of a dialog.
            var monitor = deviceService.Connections.GetAvailableDevices().FirstOrDefault(d => d.Device == device);
            if (monitor == null)
            {
                Logger.Warn(StringResources.ResourceLookup.dCpH2rE7Nn(422));
                MessageBox.Show("Device not found", Cognex.Designer.Devices.IDE.Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
            {
                OpenWindow(monitor);
            }
        }

        public void OpenWindow(DeviceStatusMonitor monitor)
        {
            ParameterConfigurationDialog dialog;
            // Only a Device that reports CanReconnect gets a dialog; any other monitor makes this
            // method return without feedback.
            var device = monitor.Device as Device;
            if ((device != null) && device.CanReconnect())
            {
                dialog = CreateConfigurationDialog(device);
                var result = WindowManager.ShowCenteredDialog(dialog);
                // ShowCenteredDialog returns a nullable bool, so a cancelled dialog (false) or one
                // closed without a result (null) changes nothing.
                if (result == true)
                {
                    try
                    {
                        // The content mirrors a stored project item named after the current
                        // device, so the new instance yields the UID these values would give.
                        IDevice createdDevice = ProjectContentFactories.CreateInstance(
                            new ProjectContent()
                            {
                                ContentPath = device.Name,
                                ContentTypeId = SystemTypeResolver.TypeToName(device.GetType()),
                                Content = ((Dictionary<string, object>)(dialog.Values)),
                            }) as IDevice;
                        var deviceId = createdDevice.UID;
                        var deviceService = Host.Register.FindComponents<DeviceService>().First();
                        var availableDevices = deviceService.Connections.GetAvailableDevices();
                        // Excluding the monitor being edited lets a reconfiguration that keeps the
                        // same UID pass the check.
                        DeviceStatusMonitor existing = availableDevices.FirstOrDefault(d => d != monitor && d.UID == deviceId);
                        if (existing != null)
                        {
                            throw new ArgumentException(string.Format("Device with id {0} havs been exist already.", deviceId));
                        }
                        // The same value dictionary used for the UID check is applied here; any
                        // exception from creation, the cast, the check or the reconnect is shown
                        // in the catch below.
                        device.Reconnect(((Dictionary<string, object>)(dialog.Values)));
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, Cognex.Designer.Devices.IDE.Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
                    }
                }
            }
        }
        
        /// <summary>
        /// Seeds each parameter's default from the device's public property whose name equals the
        /// parameter Id, leaving DeviceName out of the dialog.
        /// </summary>
        private static ParameterConfigurationDialog CreateConfigurationDialog(Device device)
        {
            var links = ObjectExplorer.GetParameterLinks(device);
            Type type = device.GetType();
            System.Reflection.PropertyInfo[] properties = type.GetProperties();
            Parameter[] parameters = ObjectExplorer.GetParameters(device).Where(p => (p.Id != "DeviceName")).ToArray();
            for (int i = 0; i < properties.Length; i++)
            {
                var classProperty = properties[i];
                try
                {
                    // SingleOrDefault throws if two parameters share an Id; the catch traces it
                    // and the loop continues with the next property.
                    Parameter parameter = parameters.SingleOrDefault(p => p.Id == classProperty.Name);
                    if ((parameter != null))
                    {
                        parameter.DefaultValue = ObjectExplorer.GetPropertyValue(device, classProperty.Name);
                    }
                    else
                    {
                        Logger.Trace(("Property " + (device.Name + ("." + (classProperty.Name + " not used when configuring a device.")))));
                    }
                }
                catch (Exception ex)
                {
                    Logger.TraceException(("Exception updating parameter " + (type.Name + ("." + classProperty.Name))), ex);
                }
            }
            ParameterConfigurationDialog dialog = new ParameterConfigurationDialog();
            // Puts the device name in front of the dialog's existing title.
            dialog.Title = (device.Name + ("" + dialog.Title));
            dialog.SetParameters(parameters, links);
            return dialog;
        }
        static DeviceConfigurationWindowProvider()
        {
            Logger = LogManager.GetLogger(typeof(DeviceConfigurationWindowProvider));
        }
    }
}
