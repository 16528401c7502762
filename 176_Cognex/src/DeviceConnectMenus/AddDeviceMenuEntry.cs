/*
 * Adds a context menu entry for a single device node whose status monitor has no device attached.
 * When the address's device category has more than one driver, GetSubItems builds one sub-entry
 * per driver, and each sub-entry connects the node with that driver. In that case Execute on the
 * parent entry does nothing. With zero or one driver there are no sub-items, and Execute calls
 * Connect() without naming a driver.
 */
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.Devices;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.IDE;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Devices.IDE.Properties;


namespace DeviceConnectMenus
{
	[ExportContextMenuEntry(typeof(Resources), nameof(Resources._Add), null, OrderSet = 1.0d, CategorySet = "0Custom")]
	[Shared]
	internal class AddDeviceMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
	{
		[ImportingConstructor]
		public AddDeviceMenuEntry(IDevEnvModeProvider modeProvider)
			: base(modeProvider)
		{ }

		public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] nodes)
		{
			// Only a selection of exactly one node gets a driver submenu.
			if (nodes.Count() != 1)
				return null;

			var deviceNode = nodes.First() as DeviceNode;
			if (deviceNode == null)
				return null;

			DeviceStatusMonitor subject = (DeviceStatusMonitor)deviceNode.Subject;
			if (subject.Address == null)
				return null;

			string[] allCategoryDrivers = DriverAssociations.GetDrivers(subject.Address.DeviceCategory);

			// With zero or one driver no submenu is returned, so Execute connects directly
			// instead.
			if (allCategoryDrivers.Length <= 1)
				return null;

			List<IBaseNodeContextMenuEntry> res = new List<IBaseNodeContextMenuEntry>();

			for (int i = allCategoryDrivers.GetLowerBound(0); i <= allCategoryDrivers.GetUpperBound(0); i++)
			{
				// The for-loop index is shared across iterations, so copying the element into this
				// local gives each lambda its own driver name.
				string driver = allCategoryDrivers[i];
				var cm = new DynamicBaseNodeContextMenuEntry(node => deviceNode.Connect(driver), new SimpleContextMenuEntryMetadata(string.Format(Resources.Using0, driver)), ModeProvider);

				res.Add(cm);
			}

			return res;
		}

		public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] nodes)
		{
			return null;
		}

		public bool IsVisible(IBaseNode[] nodes)
		{
			// IsVisible does not check the address; Execute and GetSubItems return early when it
			// is null.
			if (nodes.Count() != 1)
				return false;

			var deviceNode = nodes.First() as DeviceNode;
			if (deviceNode == null)
				return false;

			var subject = deviceNode.Subject as DeviceStatusMonitor;

			// The entry is shown only while the monitor has no device.
			if (subject != null && subject.Device == null)
				return true;

			return false;

		}

		public void Execute(IBaseNode[] nodes)
		{
			// The casts assume what IsVisible required: the first node is a DeviceNode whose
			// subject is a DeviceStatusMonitor.
			DeviceNode deviceNode = (DeviceNode)nodes.First();

			DeviceStatusMonitor subject = (DeviceStatusMonitor)deviceNode.Subject;
			// When several drivers fit, the choice is made through the sub-entries, so the parent
			// entry does nothing; without an address there is nothing to connect.
			if (subject.Address == null || DriverAssociations.GetDrivers(subject.Address.DeviceCategory).Length > 1)
				return;

			deviceNode.Connect();

		}
	}
}
