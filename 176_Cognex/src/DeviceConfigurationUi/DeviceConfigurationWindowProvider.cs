/*
 * Lets the user change the settings of an existing device and reconnect it. OpenWindow shows a
 * parameter dialog that is prefilled with the device's current property values. When the user
 * confirms, it builds a project component from the entered values and reads its UID. If another
 * available device already has that UID, an error is shown; otherwise the device reconnects with
 * the new values.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Devices.IDE.Internal.Windows;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;

namespace DeviceConfigurationUi
{
	[Export(typeof(IDeviceConfigurationWindowProvider))]
	[Shared]
	internal class DeviceConfigurationWindowProvider : IDeviceConfigurationWindowProvider
	{
		private static readonly ILogger logger = LogManager.GetLogger(typeof(DeviceConfigurationWindowProvider));

		public void OpenWindow(DeviceStatusMonitor monitor)
		{
			Device device = (monitor.Device as Device);
			// Monitors whose device is not a Device, or whose device cannot reconnect, get no
			// dialog.
			if (device == null)
			{
				return;
			}
			if (!device.CanReconnect())
			{
				return;
			}
			ParameterConfigurationDialog parameterConfigurationDialog = CreateConfigurationDialog(device);
			bool? flag = WindowManager.ShowCenteredDialog(parameterConfigurationDialog);
			// A cancelled or closed dialog (false or null) leaves the device untouched.
			if (flag != true)
			{
				return;
			}
			try
			{
				// The component is built from the entered values only so that the resulting UID
				// can be compared against other devices.
				IProjectComponent projectComponent = Cognex.Designer.Core.Project.ProjectContentFactories.CreateInstance(new ProjectContent
				{
					ContentPath = device.Name,
					ContentTypeId = SystemTypeResolver.TypeToName(device.GetType()),
					Content = ((Dictionary<string, object>)parameterConfigurationDialog.Values)
				});
				string deviceUid = ((IDevice)projectComponent).UID;
				// The monitor itself is excluded, so keeping the current identifier is allowed.
				// Any other available device with the same UID makes this throw, and the catch
				// below shows the error.
				if (Enumerable.FirstOrDefault(((DeviceService)Host.Register.GetComponent("IDevices")).Connections.GetAvailableDevices(), (DeviceStatusMonitor d) => d != monitor && (string)d.UID == deviceUid) != null)
				{
					throw new ArgumentException(string.Format("A device with the identifier {0} already exists.", deviceUid));
				}
				device.Reconnect((Dictionary<string, object>)parameterConfigurationDialog.Values);
			}
			catch (Exception ex)
			{
				// Every failure, including a duplicate UID, is shown to the user instead of
				// propagating.
				MessageBox.Show(ex.Message, Resources.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
			}
		}

		private static ParameterConfigurationDialog CreateConfigurationDialog(Device device)
		{
			System.Reflection.PropertyInfo[] properties = device.GetType().GetProperties();
			ParameterConfigurationDialog parameterConfigurationDialog = new ParameterConfigurationDialog();
			// The "Device" parameter is left out of this dialog.
			Parameter[] parameters = (from p in ObjectExplorer.GetParameters(device)
				where !string.Equals(p.Id, "Device")
				select p).ToArray();
			ParameterLink[] parameterLinks = ObjectExplorer.GetParameterLinks(device);
			parameterConfigurationDialog.Title = device.Name + Resources.Device + parameterConfigurationDialog.Title;
			for (int i = 0; i < properties.Length; i++)
			{
				System.Reflection.PropertyInfo property = properties[i];
				try
				{
					// SingleOrDefault throws if two parameters share an Id. The catch logs that
					// and moves on to the next property.
					Parameter parameter = parameters.SingleOrDefault((Parameter p) => p.Id == property.Name);
					if (parameter == null)
					{
						logger.Trace("There is no parameter " + device.Name + "." + property.Name + ".");
					}
					else
					{
						// Properties whose name matches a parameter supply its prefilled value.
						parameter.DefaultValue = ObjectExplorer.GetPropertyValue(device, property.Name);
					}
				}
				catch (Exception ex)
				{
					logger.TraceException("Cannot assign property " + device.GetType().Name + "." + property.Name, ex);
				}
			}
			parameterConfigurationDialog.SetParameters(parameters, parameterLinks);
			return parameterConfigurationDialog;
		}
	}
}
