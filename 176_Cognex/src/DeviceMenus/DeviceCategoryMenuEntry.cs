/*
 * Adds an "Add" context-menu entry to explorer nodes that are DeviceParameterNode, so the user can
 * create a device connection for one of the node's compatible categories and drivers. When the
 * node has exactly one category with exactly one driver, the entry acts as a plain command:
 * GetInternalMetaData supplies its header and Execute configures the device at once. Otherwise
 * GetSubItems builds a submenu with one entry per category. Each of those entries either
 * configures the device directly or nests a DriverMenuEntry for choosing among drivers.
 * ShowSubmenu is the shared test that keeps these two paths apart.
 */
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using DeviceParameters;
using DriverMenus;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.IDE.Internal;
using Cognex.Designer.Devices.IDE.Properties;

namespace DeviceMenus
{
	[ExportContextMenuEntry(CategorySet = "1New",
		HeaderSet = "_Add",
		OrderSet = 1)]
	[Shared]
	internal class DeviceCategoryMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
	{
	    [System.Composition.ImportingConstructor]
	    public DeviceCategoryMenuEntry(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider) { }
		public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes)
		{
			var deviceCatNode = (DeviceParameterNode)selectedNodes.First();
			// In the one-category, one-driver case no submenu is returned (null), and Execute
			// handles the click instead.
			if (!ShowSubmenu(deviceCatNode))
			{
				return null;
			}
			var entries = new List<IBaseNodeContextMenuEntry>();
			for (var i = 0; i < deviceCatNode.GetCompatibleTypeNames().Count; i++)
			{
				var category = deviceCatNode.GetCompatibleTypeNames()[i];
				// Order = i keeps the submenu entries in the order the node lists its compatible
				// categories.
				var metaData = new SimpleContextMenuEntryMetadata(string.Format(Resources._0Device, category))
				{
					Category = DeviceCategoryExplorerContextMenuEntryAttributes.CategorySetName,
					Order = i
				};
				var dirvers = DriverAssociations.GetDrivers(category);
				// A category with no registered driver gets no entry at all.
				if (dirvers.Length > 0)
				{
					IBaseNodeContextMenuEntry menu;
					if (dirvers.Length == 1)
					{
						// Declared inside the loop, so each lambda captures its own connection and
						// not the one from the last iteration.
						var dConnection = new DeviceConnection
						{
							DeviceCategory = category,
							DriverName = dirvers[0]
						};
						menu = new DynamicBaseNodeContextMenuEntry(ö => deviceCatNode.ConfigureDevice(dConnection), metaData, ModeProvider);
					}
					else
					{
						menu = new DriverMenuEntry(deviceCatNode, category, dirvers, ModeProvider);
					}
					entries.Add(menu);
				}
			}
			return entries;
		}

		public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] selectedNodes)
		{
			var deviceCatNode = (DeviceParameterNode)selectedNodes.First();
			// A header is given only when there is a single category; with several categories this
			// returns null.
			if (deviceCatNode.GetCompatibleTypeNames().Count == 1)
			{
				return new SimpleContextMenuEntryMetadata(string.Format(Resources.Add0Device, deviceCatNode.GetCompatibleTypeNames().First()))
				{
					Category = DeviceCategoryExplorerContextMenuEntryAttributes.CategorySetName,
					Order = 1
				};
			}
			return null;
		}

		public bool IsVisible(IBaseNode[] selectedNodes)
		{
			if (selectedNodes.Count() == 1)
			{
				var deviceCatNode = selectedNodes.First() as DeviceParameterNode;
				if (deviceCatNode != null)
				{
					// Visible only for a single selected DeviceParameterNode that has at least one
					// category with a driver whose SupportedConnectionOptions equals the enum's
					// default value.
					return deviceCatNode.GetCompatibleTypeNames().Any(category => DriverAssociations.GetDrivers(category).Any(driver => {
						return DriverAssociations.GetConnectionOptions(category, driver).SupportedConnectionOptions == default(DriverConnectionOptions.ConnectOptions);
					}));
				}
			}
			return false;
		}

		public void Execute(IBaseNode[] selectedNodes)
		{
			DeviceParameterNode deviceCatNode = null;
			string category = null;
			string[] drivers = null;
			DeviceConnection dConnection = null;

			deviceCatNode = (DeviceParameterNode)selectedNodes.First();

			// When a submenu is shown, Execute does nothing because the subentries do the
			// configuring. drivers[0] is in range here because ShowSubmenu is false only when the
			// single category has exactly one driver.
			if (!ShowSubmenu(deviceCatNode))
			{
				category = deviceCatNode.GetCompatibleTypeNames()[0];
				drivers = DriverAssociations.GetDrivers(category);

				dConnection = new DeviceConnection();
				dConnection.DeviceCategory = category;
				dConnection.DriverName = drivers[0];
				deviceCatNode.ConfigureDevice(dConnection);
			}
		}

		private bool ShowSubmenu(DeviceParameterNode d)
		{
			// False only for exactly one category that has exactly one driver; for example, one
			// category with two drivers gives true.
			return d.GetCompatibleTypeNames().Count == 1 && DriverAssociations.GetDrivers(d.GetCompatibleTypeNames()[0]).Length == 1 ? false : true;
		}
	}
}
