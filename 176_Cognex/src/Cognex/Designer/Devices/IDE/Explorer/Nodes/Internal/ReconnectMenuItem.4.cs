/*
 * Offers a context-menu command that reconnects a device shown by a device status node, using
 * settings the user edits in a parameter dialog. The command is visible only when the device can
 * reconnect. Running it builds the dialog from the device's parameters, with each one prefilled
 * from the current property value of the same name. If the dialog is accepted, the entered values
 * are turned into a temporary component to learn the resulting UID. Reconnection goes ahead only
 * when no other available device already uses that UID.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Reflection;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Devices.IDE.Explorer.Nodes.Internal
{
	/// <summary>
	/// Context menu item for reconnect device.
	/// </summary>
	[ExportContextMenuEntry(typeof (Resources), "_Reconnect", OrderSet = 1, CategorySet = "0New")]
	[Shared]
	public class ReconnectMenuItem : SingleSubjectMenuItem
	{
		private static readonly ILogger logger = LogManager.GetLogger(typeof (ReconnectMenuItem));

		/// <summary>
		/// Initializes a new instance of the <see cref="ReconnectMenuItem"/> class.
		/// </summary>
		/// <param name="modeProvider">Provides editor mode.</param>
		[ImportingConstructor]
		public ReconnectMenuItem(IDevEnvModeProvider modeProvider)
			: base(modeProvider)
		{
		}

		#region Protected methods

		/// <inheritdoc />
		protected override void InternalExecuteDefault(object subject)
		{
			var deviceStatus = (DeviceStatusMonitor)subject;

		    var device = deviceStatus.Device as Device;

			var dialog = CreateConfigurationDialog(device);

            bool? result = WindowManager.ShowCenteredDialog(dialog);

			if (result == true)
			{
				try
				{
				    // The component is built from the dialog values only to read the UID those
				    // values produce, since the dialog itself never shows the UID parameter.
				    IProjectComponent component = ProjectContentFactories.CreateInstance(new ProjectContent
				    {
				        ContentPath = device.Name,
                        ContentTypeId = SystemTypeResolver.TypeToName(device.GetType()),
				        Content = dialog.Values
				    });

					string tempDeviceUID = ((IDevice)component).UID;

					// The subject itself is skipped, so reconnecting with an unchanged UID does
					// not count as a duplicate.
					if (((DeviceService)Host.Register.GetComponent(DependencyProperties.DeviceService))
                        .Connections.GetAvailableDevices().FirstOrDefault(d => d != deviceStatus && d.UID == tempDeviceUID) != null)
					{
						throw new ArgumentException(String.Format(Resources.DeviceWithUIDAlreadyExist, tempDeviceUID));
					}

					// The cast requires the dialog values to be a Dictionary<string, object>.
					device.Reconnect((Dictionary<string, object>)dialog.Values);
				}
				catch (Exception ex)
				{
					// Any failure, including the duplicate-UID error, is shown to the user rather
					// than propagated.
					MessageBox.Show(ex.Message, Resources.Error, MessageBoxButton.OK, MessageBoxImage.Error);
				}
			}
		}

		/// <inheritdoc />
		protected override bool InternalGetIsVisible(object subject)
		{
		    var deviceStatus = subject as DeviceStatusMonitor;
            var device = deviceStatus?.Device as Device;

            // Returns false when the subject is not a DeviceStatusMonitor or its device is not a
            // Device.
            return device != null && device.CanReconnect();
		}

		#endregion

		#region Private methods

		private static ParameterConfigurationDialog CreateConfigurationDialog(Device d)
		{
			Type deviceType = d.GetType();

			// The UID parameter is left out so the user cannot edit it directly.
			var allDeviceParameters =
				ObjectExplorer.GetParameters(d)
					.Where(p => p.Id != DevicesProjectContent.DeviceUidKey)
					.ToArray();

			var allDeviceParameterLinks = ObjectExplorer.GetParameterLinks(d);

			foreach (PropertyInfo propertyInfo in deviceType.GetProperties())
			{
				try
				{
					// SingleOrDefault throws if two parameters share an Id; the catch below logs
					// it and moves on to the next property.
					var param = allDeviceParameters.SingleOrDefault(p => p.Id == propertyInfo.Name);

					if (param == null)
					{

						logger.Trace("Parameter delegate for device '" + d.Name + "' with id '" + propertyInfo.Name + "' not exist");

						continue;
					}


					// The device's current value becomes the default, so the dialog opens showing
					// the existing settings.
					param.DefaultValue = ObjectExplorer.GetPropertyValue(d, propertyInfo.Name);
				}
				catch (Exception ex)
				{
					logger.TraceException("Can't set parameter for " + deviceType.Name + "." + propertyInfo.Name, ex);
				}
			}

			var dialogResult = new ParameterConfigurationDialog();

			dialogResult.Title = d.Name + Resources.PropertyValues + dialogResult.Title;
			dialogResult.SetParameters(allDeviceParameters, allDeviceParameterLinks);

			return dialogResult;
		}

		#endregion
	}
}
