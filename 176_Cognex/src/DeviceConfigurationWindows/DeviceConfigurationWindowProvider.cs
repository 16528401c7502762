/*
 * Opens a modal parameter dialog for a device and, when the user confirms it, reconnects that
 * device with the entered values. Calls that start from a Device find its status monitor among the
 * first DeviceService's available devices, then use the monitor overload. The dialog is pre-filled
 * with the device's current property values, with FriendlyName left out. Before reconnecting, a
 * project component is built from the entered values, and its UID is checked against the other
 * available devices. A duplicate UID, or any failure while building or reconnecting, is shown to
 * the user in an error message box.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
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
using System.Composition;
using System.Linq;
using System.Reflection;
using System.Windows;

namespace DeviceConfigurationWindows
{
  [Export(typeof (IDeviceConfigurationWindowProvider))]
  [Shared]
  internal class DeviceConfigurationWindowProvider : IDeviceConfigurationWindowProvider
  {
    private static readonly ILogger Logger = LogManager.GetLogger(typeof (DeviceConfigurationWindowProvider));

    public void OpenWindow(Device device)
    {
      // The monitor is matched by reference identity of its Device, not by equality. First throws
      // if no DeviceService is registered.
      DeviceStatusMonitor statusMonitorFromDevice = Host.Register.FindComponents<DeviceService>().First<DeviceService>().Connections.GetAvailableDevices().FirstOrDefault<DeviceStatusMonitor>((Func<DeviceStatusMonitor, bool>) (ds => (object) ds.Device == (object) device));
      if (statusMonitorFromDevice == null)
      {
        DeviceConfigurationWindowProvider.Logger.Warn("No devices.");
        MessageBox.Show("No Available Device(s)", Cognex.Designer.Devices.IDE.Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
        return;
      }
      this.OpenWindow(statusMonitorFromDevice);
    }

    public void OpenWindow(DeviceStatusMonitor deviceMonitor)
    {
      Device device = deviceMonitor.Device as Device;
      // Monitors whose device is not a Device, or that cannot reconnect, return without showing
      // any dialog.
      if (device == null || !device.CanReconnect())
        return;
      ParameterConfigurationDialog dialog = DeviceConfigurationWindowProvider.BuildParameterConfigurationDialog(device);
      bool? nullable1 = WindowManager.ShowCenteredDialog((Window) dialog);
      // A null result, such as a window closed without a result, counts as a cancel just like
      // false.
      if (!nullable1.GetValueOrDefault())
        return;
      try
      {
        // The component is only used to read the UID that the entered values would produce, and
        // its content path is the device's current name.
        IProjectComponent instance = ProjectContentFactories.CreateInstance(new ProjectContent()
        {
          ContentPath = device.Name,
          ContentTypeId = SystemTypeResolver.TypeToName(device.GetType()),
          Content = (Dictionary<string, object>) dialog.Values
        });
        string uid = ((IDevice) instance).UID;
        if (Host.Register.FindComponents<DeviceService>().First<DeviceService>().Connections.GetAvailableDevices().FirstOrDefault<DeviceStatusMonitor>((Func<DeviceStatusMonitor, bool>) (d =>
        {
          // The monitor being edited is skipped, so keeping the device's current UID does not
          // count as a clash.
          if (d == deviceMonitor)
            return false;
          return d.UID == uid;
        })) != null)
          throw new ArgumentException(string.Format("Error: Device with name '{0}' already exists", (object) uid));
        // This is reached only after the uniqueness check passes. A duplicate throws first, so the
        // device keeps its old settings.
        device.Reconnect((Dictionary<string, object>) dialog.Values);
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, Cognex.Designer.Devices.IDE.Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
      }
    }

    private static ParameterConfigurationDialog BuildParameterConfigurationDialog(Device device)
    {
      // FriendlyName is excluded from the dialog, so it is never offered for editing.
      Cognex.Designer.Core.Parameter[] parameters = Enumerable.ToArray<Cognex.Designer.Core.Parameter>(Enumerable.Where<Cognex.Designer.Core.Parameter>((IEnumerable<Cognex.Designer.Core.Parameter>) ObjectExplorer.GetParameters((object) device), (Func<Cognex.Designer.Core.Parameter, bool>) (p => p.Id != "FriendlyName")));
      ParameterLink[] parameterLinks = ObjectExplorer.GetParameterLinks((IApplicationComponent) device);
      Type type = device.GetType();
      PropertyInfo[] properties = type.GetProperties();
      for (int index = 0; index < properties.Length; ++index)
      {
        PropertyInfo pi = properties[index];
        try
        {
          // Parameters are matched to public properties by Id. If two parameters share an Id,
          // SingleOrDefault throws, and the catch below logs the error and skips that property.
          Cognex.Designer.Core.Parameter parameter = Enumerable.SingleOrDefault<Cognex.Designer.Core.Parameter>((IEnumerable<Cognex.Designer.Core.Parameter>) parameters, (Func<Cognex.Designer.Core.Parameter, bool>) (p => p.Id == pi.Name));
          if (parameter != null)
            parameter.DefaultValue = ObjectExplorer.GetPropertyValue((object) device, pi.Name);
          else
            DeviceConfigurationWindowProvider.Logger.Trace("Device (" + device.Name + ") does not have parameter " + pi.Name);
        }
        catch (Exception ex)
        {
          DeviceConfigurationWindowProvider.Logger.TraceException("Error Fetching Device parameter: " + pi.Name + " for device type: " + type.Name, ex);
        }
      }
      ParameterConfigurationDialog configurationDialog = new ParameterConfigurationDialog();
      // The device name goes in front of the dialog's default title, giving for example "Cam1 "
      // followed by that title.
      configurationDialog.Title = device.Name + " " + configurationDialog.Title;
      configurationDialog.SetParameters(parameters, parameterLinks);
      return configurationDialog;
    }
  }
}
