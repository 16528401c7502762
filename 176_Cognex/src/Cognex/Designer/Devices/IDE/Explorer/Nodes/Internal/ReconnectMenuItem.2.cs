/*
 * Shows a Reconnect context-menu entry for a device status monitor whose device reports it can
 * reconnect. On click it opens a parameter dialog prefilled with the device's current property
 * values, leaving out UID. After the user confirms, it builds a temporary device from the edited
 * values to learn which UID they would produce. If another available device already has that UID
 * it shows an error; otherwise the device reconnects with the new values.
 */
using System;
using System.Composition;
using System.Linq;
using System.Reflection;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Devices.IDE.Explorer.Nodes.Internal
{
	/// <summary>
	/// Reconnect menu item exports - set connection parameters and try to reconnect device
	/// </summary>
	[SharedAttribute]
	[ExportContextMenuEntry(typeof(Properties.Resources), nameof (Properties.Resources._Reconnect), null, CategorySet = "0New", OrderSet = 1d)]
	public class ReconnectMenuItem : SingleSubjectMenuItem
	{
		private static readonly ILogger Logger = LogManager.GetLogger(typeof(ReconnectMenuItem));

		protected override void InternalExecuteDefault(object subject)
		{
			// A hard cast, unlike InternalGetIsVisible, so a subject of any other type throws here
			// instead of being ignored.
			DeviceStatusMonitor deviceStatusMonitor = (DeviceStatusMonitor)subject;
			Device device = deviceStatusMonitor.Device as Device;
			ParameterConfigurationDialog parameterConfigurationDialog = ReconnectMenuItem.CreateParameterConfigurationDialog(device);
			// The dialog result is a nullable bool: only an explicit true continues, while false
			// or null means the user cancelled.
			if (WindowManager.ShowCenteredDialog(parameterConfigurationDialog) == true)
			{
				try
				{
					// A throwaway content record of the same device type is built so the factory
					// can create a temporary device whose UID reflects the edited values.
					ProjectContent projectContent = new ProjectContent();
					projectContent.ContentPath = device.Name;
					projectContent.ContentTypeId = SystemTypeResolver.TypeToName(device.GetType());
					projectContent.Content = parameterConfigurationDialog.Values;
					IDevice tempDevice = (IDevice)ProjectContentFactories.CreateInstance(projectContent);
					string tempDeviceUID = tempDevice.UID;
					// The device being reconnected is excluded, so keeping its own UID is not
					// treated as a conflict.
					if (Enumerable.FirstOrDefault<DeviceStatusMonitor>(((DeviceService)Host.Register.GetComponent(KnownDesignerComponentId.DeviceService)).Connections.GetAvailableDevices(), (DeviceStatusMonitor d) => d != deviceStatusMonitor && d.UID == tempDeviceUID) != null)
					{
						throw new ArgumentException(string.Format(Properties.Resources.IDS_ReconnectDeviceExists, tempDeviceUID));
					}
					device.Reconnect(parameterConfigurationDialog.Values);
				}
				catch (Exception ex)
				{
					// Failures from the factory, the duplicate check or Reconnect are all shown to
					// the user and not rethrown.
					MessageBox.Show(ex.Message, Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
				}
			}
		}

		protected override bool InternalGetIsVisible(object subject)
		{
			DeviceStatusMonitor deviceStatusMonitor = subject as DeviceStatusMonitor;
			Device device = (deviceStatusMonitor != null) ? deviceStatusMonitor.Device as Device : null;
			// Hidden when the subject is not a monitor, its device is not a Device, or
			// CanReconnect returns false.
			return device != null && device.CanReconnect();
		}

		private static ParameterConfigurationDialog CreateParameterConfigurationDialog(Device device)
		{
			ParameterConfigurationDialog parameterConfigurationDialog = new ParameterConfigurationDialog();
			parameterConfigurationDialog.Title = device.Name + Cognex.Designer.Devices.IDE.Properties.Resources.IDS_Reconnect + parameterConfigurationDialog.Title;
			ParameterLink[] parameterLinks = ObjectExplorer.GetParameterLinks(device);
			// The UID parameter is left out of the dialog, so it cannot be edited here.
			Parameter[] array = (from pr in ObjectExplorer.GetParameters(device)
			where pr.Id != "UID"
			select pr).ToArray<Parameter>();
			foreach (PropertyInfo propertyInfo in device.GetType().GetProperties())
			{
				try
				{
					// SingleOrDefault throws if two parameters share an Id; the catch below logs
					// it and skips that property.
					Parameter parameter = Enumerable.SingleOrDefault<Parameter>(array, (Parameter p) => p.Id == propertyInfo.Name);
					if (parameter != null)
					{
						// Prefilling with the current value lets the user edit from the device's
						// present settings.
						parameter.DefaultValue = ObjectExplorer.GetPropertyValue(device, propertyInfo.Name);
					}
					else
					{
						// Properties with no matching parameter, including UID, are only traced.
						Logger.Trace(LocalizedText.GetString(2810) + device.Name + LocalizedText.GetString(2832) + propertyInfo.Name + LocalizedText.GetString(2838));
					}
				}
				catch (Exception ex)
				{
					Logger.TraceException(LocalizedText.GetString(2892) + device.GetType().Name + LocalizedText.GetString(2832) + propertyInfo.Name, ex);
				}
			}
			parameterConfigurationDialog.SetParameters(array, parameterLinks);
			return parameterConfigurationDialog;
		}
	}
}
