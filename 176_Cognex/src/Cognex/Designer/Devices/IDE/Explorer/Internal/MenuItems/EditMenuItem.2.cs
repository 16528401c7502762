/*
 * Context-menu entry that opens a window for a DeviceStatusMonitor subject, offered only when the
 * monitor's Device is a Device that reports it can reconnect.
 */
using System.Composition;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Devices.IDE.Explorer.Internal.MenuItems
{
    using Resources = Cognex.Designer.Devices.IDE.Properties.Resources;
	/// <summary>
	/// The entry is exported for menu discovery with a localized "_Edit" header, order 1.0 and
	/// category "0New", and [Shared] has the composition container hand out a single instance.
	/// </summary>
	[ExportContextMenuEntry(typeof(Resources), "_Edit", null, OrderSet = 1.0, CategorySet = "0New")]
	[Shared]
	public class EditMenuItem : SingleSubjectMenuItem
	{
		private static readonly ILogger Logger = LogManager.GetLogger(typeof(EditMenuItem));

		protected override void InternalExecuteDefault(object subject)
		{
			DeviceStatusMonitor deviceStatusMonitor = subject as DeviceStatusMonitor;
			// Any subject that is not a DeviceStatusMonitor makes execution a silent no-op.
			bool flag = deviceStatusMonitor == null;
			if (!flag)
			{
				WindowService.OpenWindow(deviceStatusMonitor);
			}
		}

		protected override bool InternalGetIsVisible(object subject)
		{
			DeviceStatusMonitor deviceStatusMonitor = subject as DeviceStatusMonitor;
			bool flag = deviceStatusMonitor == null;
			bool result;
			if (flag)
			{
				result = false;
			}
			else
			{
				// A null Device, or one of another type, hides the entry.
				Device device = deviceStatusMonitor.Device as Device;
				result = ((device != null) && device.CanReconnect());
			}
			return result;
		}
	}
}
