/*
 * Provides a context-menu entry, labelled with a device category, that starts device creation on a
 * DriverNode. With exactly one driver name, executing the entry configures that driver directly.
 * With two or more, it offers one sub-entry per driver, labelled through Resources.Using0, and
 * each sub-entry calls ConfigureConnection with its own category and driver pair. With no driver
 * names it shows neither a submenu nor an action.
 */
using Cognex.Designer.Devices.IDE.Internal;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using DeviceConnectionNodes;
using System;
using System.Collections.Generic;
using DynamicBaseNodeContextMenuEntry = Cognex.Designer.IDE.Explorer.Internal.MenuItems.DynamicBaseNodeContextMenuEntry; // two classes of this name are built (117, 206); these entries take a mode provider

namespace DriverContextMenus
{
	internal class DriverListMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
	{
		private readonly DriverNode node;

		private readonly string deviceCategory;

		private readonly string[] driverNames;

		public DriverListMenuEntry(DriverNode node, string deviceCategory, string[] driverNames, IDevEnvModeProvider modeProvider) : base(modeProvider)
		{
			this.node = node;
			this.deviceCategory = deviceCategory;
			this.driverNames = driverNames;
		}

		public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] nodes)
		{
			// A null result means no submenu, which covers both the zero-driver and the one-driver
			// case; the one-driver case is handled by Execute.
			if (this.driverNames.Length <= 1)
			{
				return null;
			}
			List<IBaseNodeContextMenuEntry> list = new List<IBaseNodeContextMenuEntry>();
			foreach (string text in this.driverNames)
			{
				// A fresh connection is created inside the loop so that each delegate captures its
				// own driver name; for names A and B, the sub-entry for B configures B, not A.
				DeviceConnection connection = new DeviceConnection();
				connection.DeviceCategory = this.deviceCategory;
				connection.DriverName = text;
				Action<IBaseNode[]> action = delegate(IBaseNode[] obj)
				{
					this.node.ConfigureConnection(connection);
				};
				SimpleContextMenuEntryMetadata internalMetaData = new SimpleContextMenuEntryMetadata(string.Format(Resources.Using0, text));
				DynamicBaseNodeContextMenuEntry item = new DynamicBaseNodeContextMenuEntry(action, internalMetaData, base.ModeProvider);
				list.Add(item);
			}
			return list;
		}

		public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] nodes)
		{
			return new SimpleContextMenuEntryMetadata(this.deviceCategory);
		}

		public bool IsVisible(IBaseNode[] nodes)
		{
			return true;
		}

		public void Execute(IBaseNode[] nodes)
		{
			// Does nothing for zero or several drivers; several drivers are reached through the
			// sub-entries instead.
			if (this.driverNames.Length != 1)
			{
				return;
			}
			DeviceConnection deviceConnection = new DeviceConnection();
			deviceConnection.DeviceCategory = this.deviceCategory;
			deviceConnection.DriverName = this.driverNames[0];
			this.node.ConfigureConnection(deviceConnection);
		}
	}
}
