/*
 * Submenu entry for one device category that offers a choice among its drivers, using the
 * category, driver names and target node held in its fields. With several drivers, GetSubItems
 * gives one "using driver" command for each, and every command configures the same node; with a
 * single driver, Execute configures it directly.
 */
using System.Collections.Generic;
using DeviceParameters;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.IDE.Internal;
using Cognex.Designer.Devices.IDE.Properties;

namespace DriverMenus
{
	internal partial class DriverMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
	{
	    [System.Composition.ImportingConstructor]
	    public DriverMenuEntry(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider) { }
		public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes)
		{
			// With one driver or none, null is returned and no submenu appears.
			if (driverNames.Length > 1)
			{
				var entries = new List<IBaseNodeContextMenuEntry>();
				foreach (var driver in driverNames)
				{
					var dConnection = new DeviceConnection { DeviceCategory = deviceCategory, DriverName = driver };
					// Each command captures the connection built in its own loop iteration, so it
					// configures with its own driver name.
					var command = new DynamicBaseNodeContextMenuEntry(ö => deviceCatNode.ConfigureDevice(dConnection), new SimpleContextMenuEntryMetadata(string.Format(Resources.Using0, driver)), ModeProvider);
					entries.Add(command);
				}
				return entries;
			}
			return null;
		}

		public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] selectedNodes)
		{
			return new SimpleContextMenuEntryMetadata(deviceCategory);
		}

		public bool IsVisible(IBaseNode[] selectedNodes)
		{
			// Visible for any selection, because nothing in the selection is checked.
			return true;
		}

		public void Execute(IBaseNode[] selectedNodes)
		{
			DeviceConnection dConnection = null;
			// With no drivers or with more than one, nothing happens here; in the multi-driver
			// case the submenu commands configure the device.
			if (driverNames.Length == 1)
			{
				dConnection = new DeviceConnection();
				dConnection.DeviceCategory = deviceCategory;
				dConnection.DriverName = driverNames[0];
				deviceCatNode.ConfigureDevice(dConnection);
			}
		}

	}
}
