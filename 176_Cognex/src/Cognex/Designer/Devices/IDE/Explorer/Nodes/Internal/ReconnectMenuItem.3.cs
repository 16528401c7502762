/*
 * Adds a "Reconnect" entry to the explorer context menu for device status monitor nodes, shown
 * only when the monitored device reports that it can reconnect. Running it opens a parameter
 * dialog prefilled from the device's current property values. On confirmation, a component is
 * built from the entered values to learn the UID they would produce. The reconnect is refused if
 * another available device already has that UID; otherwise the existing device reconnects with the
 * new values, and any failure is shown in a message box.
 */
#region Using directives

using System;
using System.Composition;
using System.Linq;
using System.Reflection;

using System.Windows;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Internal;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.UI.Utils;

using Cognex.Diagnostics.Logging;

#endregion

namespace Cognex.Designer.Devices.IDE.Explorer.Nodes.Internal
{
	[ExportContextMenuEntry(typeof(Devices.IDE.Properties.Resources), "_Reconnect", null, OrderSet=1.0, CategorySet="0New")]
	[Shared]
	public class ReconnectMenuItem : SingleSubjectMenuItem
	{
		protected override void InternalExecuteDefault(object subject)
		{
			ParameterConfigurationDialog dialog;
			Boolean? dialogResult;
			IProjectComponent createdDevice = null;

			DeviceStatusMonitor monitor = subject as DeviceStatusMonitor;
			Device device = monitor.Device as Device;

			dialog = createParameterConfigurationDialog(device);

			dialogResult = WindowManager.ShowCenteredDialog(dialog);

			// A null result, where the dialog closed without a choice, is handled the same as
			// cancel.
			if (dialogResult.HasValue && (bool)dialogResult)
			{
				try
				{
					ProjectContent content = new ProjectContent();
					content.ContentPath = device.Name;
					content.ContentTypeId = SystemTypeResolver.TypeToName(device.GetType());
					content.Content = dialog.Values;
					// This component is built only to read the UID these values would yield; the
					// existing device, not this one, is reconnected below.
					createdDevice = (IProjectComponent)ProjectContentFactories.CreateInstance(content);

					String tempDeviceUID = ((IDevice)createdDevice).UID;

					// If a matching available device exists, the reconnect stops with an
					// exception, which the catch below reports.
					var otherDevice = ((DeviceService)Host.Register.GetComponent(StringLookup.Key_DeviceService)).Connections.GetAvailableDevices()
						.FirstOrDefault(d => d != subject && (String)d.UID == tempDeviceUID);
					if (otherDevice != null)
					{
						throw new ArgumentException(String.Format(StringLookup._ErrorDevice_AlreadyExists, tempDeviceUID));	
					}

					device.Reconnect(dialog.Values);
				}
				catch (Exception e)
				{
					// Errors from creation, lookup or reconnect are all shown to the user here and
					// the method then returns normally.
					MessageBox.Show(e.Message, Devices.IDE.Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
				}
			}
		}
		
		protected override bool InternalGetIsVisible(object subject)
		{
			DeviceStatusMonitor monitor = subject as DeviceStatusMonitor;
			// The null-conditional hides the item for subjects that are not monitors or whose
			// device is not a Device.
			Device device = monitor?.Device as Device;

			if (device == null)
			{ return false; }

			return device.CanReconnect();
		}

		private static ParameterConfigurationDialog createParameterConfigurationDialog(Device d)
		{
			// The UID parameter is left out so the dialog never offers it for editing.
			Parameter[] parameters = ObjectExplorer.GetParameters(d)
				.Where(p => p.Id != StringLookup.Key_DeviceUID)
				.ToArray();

			ParameterLink[] parameterLinks = ObjectExplorer.GetParameterLinks(d);

			Type currentType = d.GetType();
			PropertyInfo[] currentTypeProperties = currentType.GetProperties();
			for (int propindex = 0; propindex < currentTypeProperties.Length; ++propindex)
			{
				var propertyInfo = currentTypeProperties[propindex];
				try
				{
					Parameter parameter =
						parameters.SingleOrDefault(p => p.Id == propertyInfo.Name);
					if (null != parameter)
					{
						parameter.DefaultValue =
							ObjectExplorer.GetPropertyValue(d, propertyInfo.Name);
					}
					else
					{
						log.Trace("No parameter for property " + d.Name + "." + propertyInfo.Name + ", skipping");
					}
				}
				catch (Exception e)
				{
					log.TraceException("Failed to assign default value to parameter for property: "+currentType.Name+"."+propertyInfo.Name, e);
				}
			}

			var dialog = new ParameterConfigurationDialog();
			// The title joins the device name, the reconnect text and the dialog's existing title,
			// in that order.
			dialog.Title = (d.Name + StringLookup._Reconnect + dialog.Title);
			dialog.SetParameters(parameters, parameterLinks);
			return dialog;
		}
		
		static readonly Logger log = LogManager.GetLogger(typeof(ReconnectMenuItem));
	}
}
