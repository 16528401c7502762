/*
 * Reconnects a device from its explorer context menu. The entry is visible only for a
 * DeviceStatusMonitor whose Device can reconnect. Executing it opens a dialog prefilled with the
 * device's current settings. On OK, it builds a temporary instance from the entered values to
 * learn the UID those settings produce, and rejects them if another available device already has
 * that UID. Otherwise it calls Reconnect, and any failure is shown in an error message box.
 */
using System;
using System.Composition;
using System.Linq;
using System.Windows;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.IDE.Explorer.ContextMenu;

namespace Cognex.Designer.Devices.IDE.Explorer.Nodes.Internal
{
    /// <summary>
    /// Device 'Reconnect' context menu entry.
    /// </summary>
	[ExportContextMenuEntry(typeof(Properties.Resources), "_Reconnect", CategorySet = "0New", OrderSet = 1)]
	[Shared] // a MEF term for single instance, unrelated to the "Singleton" pattern per se.
    public class ReconnectMenuItem : SingleSubjectMenuItem
    {
        /// <inheritdoc />
        protected override void InternalExecuteDefault(object subject)
        {
			DeviceStatusMonitor dsm = subject as DeviceStatusMonitor;
			Device d = dsm.Device as Device;
			ParameterConfigurationDialog dialog = GetInitialParameterValues(d);
			if (WindowManager.ShowCenteredDialog(dialog) == true)
			{
				try
				{
					// Starts as the device name and is replaced by the UID computed from the
					// dialog values.
					var tempDeviceUID = d.Name;
					// Builds a separate instance of the same device type from the entered values,
					// so its UID can be checked before touching the real device.
					IProjectComponent tempDevice = new ProjectContent() { ContentPath = d.Name, ContentTypeId = SystemTypeResolver.TypeToName(d.GetType()), Content = dialog.Values }.CreateInstance();
					tempDeviceUID = ((IDevice)tempDevice).UID;
					// The subject itself is excluded. A match means another device already uses
					// this UID, and the thrown exception skips Reconnect.
					if (Host.Register.GetComponent<DeviceService>(Properties.Resources.DeviceService).Connections.GetAvailableDevices().FirstOrDefault(c => c != subject && c.UID == tempDeviceUID) != null)
					{
						throw new ArgumentException(String.Format(Properties.Resources._ErrorDeviceAlreadyConnected, tempDeviceUID));
                    }
					d.Reconnect(dialog.Values);
				}
				catch (Exception ex)
				{
					// Errors, including the duplicate-UID case, are reported to the user rather
					// than propagated.
					MessageBox.Show(ex.Message, Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Error);
				}
			}
		}
		/// <inheritdoc />
		protected override bool InternalGetIsVisible(object subject)
		{
			// The entry is hidden for any subject that is not a monitor wrapping a Device.
			DeviceStatusMonitor dsm = subject as DeviceStatusMonitor;
			if (dsm == null)
			{
				return false;
			}
            Device d = dsm.Device as Device;
            if (d == null)
            {
                return false;
            }
            return d.CanReconnect();
		}
        /// <summary>
		/// Loads all device connection settings from previous connection.
        /// </summary>
		static ParameterConfigurationDialog GetInitialParameterValues(Device d)
		{
            // DiscoveredDevice is dropped from the parameters, so the dialog does not offer it.
            Parameter[] cp = ObjectExplorer.GetParameters(d).Where(p => p.Id != nameof(TargetDevice<IDevice>.DiscoveredDevice)).ToArray();
            foreach (var propertyInfo in d.GetType().GetProperties())
            {
                try
                {
                    // SingleOrDefault throws if two parameters share an Id; that is caught below,
                    // logged, and the loop continues.
                    Parameter parameter = cp.SingleOrDefault(p => p.Id == propertyInfo.Name);
                    if (parameter != null)
                    {
                        // The property's current value becomes the default, so the dialog opens
                        // with the previous connection settings.
                        parameter.DefaultValue = ObjectExplorer.GetPropertyValue(d, propertyInfo.Name);
                    }
                    else
                    {
                        s_log.Trace($"Device '{d.Name}' has a parameter '{propertyInfo.Name}' with cannot be mapped to device connection settings.");
                    }
                }
                catch (Exception ex)
                {
                    s_log.TraceException($"{d.GetType().Name}.{propertyInfo.Name}", ex);
                }
            }
            var links = ObjectExplorer.GetParameterLinks(d);
            ParameterConfigurationDialog dialog = new ParameterConfigurationDialog();
            // The title joins the device name, the resource text and the dialog's existing title.
            dialog.Title = string.Concat(d.Name, Properties.Resources._ConfigureConnectionOn, dialog.Title);
            dialog.SetParameters(cp, links);
            return dialog;
        }
        // static logger private field using Cognex.Diagnostics.Logging library:
        private static ILogger s_log = LogManager.GetLogger(typeof(ReconnectMenuItem));
    }
}
