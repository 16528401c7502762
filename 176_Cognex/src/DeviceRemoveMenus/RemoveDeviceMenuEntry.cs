/*
 * Adds a context menu entry that disconnects device nodes, with no sub-items. It is shown only for
 * a single device node whose status monitor already has a device. The entry is also hidden when
 * the connection options for that device's type support no disconnection.
 */
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE;
using Cognex.Designer.Devices.IDE.Properties;

namespace DeviceRemoveMenus
{
	[ExportContextMenuEntry(typeof(Resources), nameof(Resources._Remove), null, OrderSet = 1.0d, CategorySet = "0Custom")]
	[Shared]
	internal class RemoveDeviceMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
	{
		[ImportingConstructor]
		public RemoveDeviceMenuEntry(IDevEnvModeProvider modeProvider)
			: base(modeProvider)
		{
		}

		public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] nodes)
		{
			return null;
		}

		public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] nodes)
		{
			return null;
		}

		public bool IsVisible(IBaseNode[] nodes)
		{
			if (nodes.Count() != 1)
				return false;

			var deviceNode = nodes.First() as DeviceNode;
			if (deviceNode == null)
				return false;

			var subject = deviceNode.Subject as DeviceStatusMonitor;

			if (subject != null && subject.Device != null)
			{
				var device = subject.Device;
				var options = DriverAssociations.GetConnectionOptions(device.GetType());

				// Only None hides the entry; OpenBothDisconnectable and every other option value
				// show it.
				if (options.SupportedDisconnectionOptions == DriverConnectionOptions.DisconnectOptions.None)
					return false;

				if (options.SupportedDisconnectionOptions == DriverConnectionOptions.DisconnectOptions.OpenBothDisconnectable)
					return true;

				return true;
			}
			return false;

		}

		public void Execute(IBaseNode[] nodes)
		{
			// Every selected node is disconnected, and each one must be a DeviceNode or the cast
			// throws.
			foreach (var _node in nodes)
			{
				DeviceNode deviceNode = (DeviceNode)_node;
				deviceNode.Disconnect();
			}
		}
	}
}
