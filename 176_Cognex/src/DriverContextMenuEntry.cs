/*
 * Context-menu entry, headed by a device category, that connects the explorer node through a
 * driver. With exactly one driver name, executing the entry connects directly with that driver.
 * With two or more, GetSubItems returns one sub-entry per driver, and each sub-entry connects with
 * its own driver name. Both paths read the same _driverNames, _deviceCategory and _explorerNode
 * fields.
 */
using System;
using System.Collections.Generic;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;

internal partial class DriverContextMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
{
    [System.Composition.ImportingConstructor]
    public DriverContextMenuEntry(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider) { }
	public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] nodes)
	{
		// With two or more drivers this returns sub-entries; otherwise it returns null. With zero
		// drivers, neither this nor Execute connects anything.
		bool flag = this._driverNames.Length > 1;
		IEnumerable<IBaseNodeContextMenuEntry> result;
		if (flag)
		{
			List<IBaseNodeContextMenuEntry> list = new List<IBaseNodeContextMenuEntry>();
			foreach (string driverName in this._driverNames)
			{
				Cognex.Designer.Devices.IDE.Internal.DeviceConnection deviceConnection = new Cognex.Designer.Devices.IDE.Internal.DeviceConnection();
				deviceConnection.DeviceCategory = this._deviceCategory;
				deviceConnection.DriverName = driverName;
				// Each iteration builds its own connection object, so every delegate captures a
				// distinct driver name.
				Cognex.Designer.Devices.IDE.Internal.DeviceConnection deviceConnection2 = deviceConnection;
				Action<IBaseNode[]> execute = delegate(IBaseNode[] obj)
				{
					this._explorerNode.Connect(deviceConnection2);
				};
				ContextMenuEntryMetadata cemd = new ContextMenuEntryMetadata
				{
					Header = string.Format(Cognex.Designer.Devices.IDE.Properties.Resources.Using0, driverName)
				};
				DynamicBaseNodeContextMenuEntry item = new DynamicBaseNodeContextMenuEntry(execute, cemd, base.ModeProvider);
				list.Add(item);
			}
			result = list;
		}
		else
		{
			result = null;
		}
		return result;
	}

	public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] nodes)
	{
		return new ContextMenuEntryMetadata
		{
			Header = this._deviceCategory
		};
	}

	public bool IsVisible(IBaseNode[] nodes)
	{
		return true;
	}

	public void Execute(IBaseNode[] nodes)
	{
		// With several drivers, the user picks one through the sub-items instead.
		bool flag = this._driverNames.Length == 1;
		if (flag)
		{
			Cognex.Designer.Devices.IDE.Internal.DeviceConnection deviceConnection = new Cognex.Designer.Devices.IDE.Internal.DeviceConnection();
			deviceConnection.DeviceCategory = this._deviceCategory;
			deviceConnection.DriverName = this._driverNames[0];
			this._explorerNode.Connect(deviceConnection);
		}
	}
}
