/*
 * Adds an explorer context-menu entry that reconnects a device. The entry is visible only when the
 * subject's device reports that it can reconnect. When run, it opens a parameter dialog filled
 * with the device's current property values. If the user confirms, it builds a temporary component
 * from the entered values to learn its UID and checks the other available connections for that
 * UID. It then calls Reconnect with the values, and any error along the way is shown in a message
 * box.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Reflection;
using System.Windows;
using Resources = Cognex.Designer.Devices.IDE.Properties.Resources;

namespace Cognex.Designer.Devices.IDE.Explorer.Nodes.Internal
{
	using Resources = Cognex.Designer.Devices.IDE.Properties.Resources;
	/// <summary>
	/// The attribute files the entry under category "0New" with order 1, and [Shared] has the
	/// composition container hand out a single instance.
	/// </summary>
	[ExportContextMenuEntry(typeof(Cognex.Designer.Devices.IDE.Properties.Resources), "_Reconnect", null, CategorySet = "0New", OrderSet = 1)]
	[Shared]
	public class ReconnectMenuItem : SingleSubjectMenuItem
	{
		private static readonly ILogger Log = LogManager.GetLogger(typeof(ReconnectMenuItem));

		[ImportingConstructor]
		public ReconnectMenuItem(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider)
		{
		}

		protected override void InternalExecuteDefault(object subject)
		{
			// The subject is cast without a type check, unlike InternalGetIsVisible, which returns
			// false for any subject that is not a device monitor.
			Device device = ((DeviceStatusMonitor)subject).Device as Device;
			ParameterConfigurationDialog val = CreateParameterDialog(device);
			bool? flag = WindowManager.ShowCenteredDialog(val);
			// A null or false dialog result, meaning cancelled or closed, ends here and leaves the
			// device unchanged.
			if (!(flag == true))
			{
				return;
			}
			try
			{
				// The throwaway component takes the device name as its path, the device's type
				// name as its type id and the dialog values as its content, so the UID those
				// values produce can be read before the real device is touched.
				ProjectContent val2 = new ProjectContent();
				val2.ContentPath = device.Name;
				val2.ContentTypeId = SystemTypeResolver.TypeToName(((object)device).GetType());
				val2.Content = val.Values;
				IProjectComponent val3 = ProjectContentFactories.CreateInstance(val2);
				string tempDeviceUID = ((IDevice)val3).UID;
				DeviceService deviceService = (DeviceService)Cognex.Designer.Core.Internal.Host.Register.GetComponent("Designer.Devices.DeviceService");
				// Only connections other than this subject are searched, so the device's own
				// monitor never counts as a match.
				DeviceStatusMonitor target = (from d in deviceService.Connections.GetAvailableDevices()
					where (object)d != subject && d.UID == tempDeviceUID
					select d).FirstOrDefault();
				if (target != null)
				{
					throw new ArgumentException($"Unable to find a device connection with the Uid {tempDeviceUID}");
				}
				// The cast requires the dialog's Values to be a Dictionary<string, object>.
				device.Reconnect((Dictionary<string, object>)val.Values);
			}
			catch (Exception ex)
			{
				// Exceptions from building the component, the lookup or the reconnect are shown to
				// the user instead of being propagated.
				MessageBox.Show(ex.Message, Resources.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
			}
		}

		protected override bool InternalGetIsVisible(object subject)
		{
			DeviceStatusMonitor val = subject as DeviceStatusMonitor;
			Device val2 = ((val != null) ? val.Device : null) as Device;
			if (val2 == null)
			{
				return false;
			}
			return val2.CanReconnect();
		}

		/// <summary>
		/// Collects the device's parameters minus one excluded id, then seeds each parameter's
		/// DefaultValue from the public property with the same name.
		/// </summary>
		private static ParameterConfigurationDialog CreateParameterDialog(Device device)
		{
			Parameter[] left = (from p in ObjectExplorer.GetParameters(device)
				where p.Id != ResourceStrings.jeVxChR49m(314)
				select p).ToArray();
			ParameterLink[] links = ObjectExplorer.GetParameterLinks(device);
			Type deviceType = device.GetType();
			PropertyInfo[] properties = deviceType.GetProperties();
			foreach (PropertyInfo targetProperty in properties)
			{
				try
				{
					// SingleOrDefault throws when two parameters share an id. That exception, like
					// a failed property read, is logged for that property and the loop moves on.
					Parameter parameter = left.SingleOrDefault((Parameter p) => p.Id == targetProperty.Name);
					if (parameter != null)
					{
						parameter.DefaultValue = ObjectExplorer.GetPropertyValue(device, targetProperty.Name);
					}
					else
					{
						Log.Trace("No paramater found on device " + device.Name + " for property " + targetProperty.Name + " ignoring.");
					}
				}
				catch (Exception ex)
				{
					Log.TraceException(ResourceStrings.jeVxChR49m(1450) + deviceType.Name + " for property " + targetProperty.Name, ex);
				}
			}
			ParameterConfigurationDialog val = new ParameterConfigurationDialog();
			((Window)val).Title = device.Name + " - " + ((Window)val).Title;
			val.SetParameters(left, links);
			return val;
		}
	}
}
