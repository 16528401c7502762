/*
 * Builds an explorer context-menu entry that adds a device of one category and is headed by the
 * category name. With exactly one driver, executing the entry adds a device using that driver.
 * With more than one, GetSubItems returns one child entry per driver, each headed through the
 * Using0 format string and adding a device with its driver. With zero drivers, neither path adds
 * anything.
 */
using System.Collections.Generic;

using Cognex.Designer.Devices.IDE.Internal;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using DeviceExplorer;

namespace DeviceExplorerMenus
{
  internal class DriverContextMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
  {
    private readonly string[] _drivers;
    private readonly string _category;
    private readonly DeviceConfigNode _addDeviceCommand;

    public DriverContextMenuEntry(DeviceConfigNode addDeviceCommand, string category, string[] drivers, IDevEnvModeProvider modeProvider)
      : base(modeProvider)
    {
      _addDeviceCommand = addDeviceCommand;
      _category = category;
      _drivers = drivers;
    }

    public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] nodes)
    {
      // Returns null rather than an empty list for zero or one driver; the single-driver case is
      // handled by Execute.
      if (_drivers.Length <= 1)
        return null;
      List<IBaseNodeContextMenuEntry> entries = new List<IBaseNodeContextMenuEntry>();
      foreach (string driver in _drivers)
      {
        // A fresh connection is created inside each iteration and captured by the lambda, so each
        // sub-entry adds a device with its own driver; the nodes argument is ignored.
        DeviceConnection connection = new DeviceConnection();
        connection.DeviceCategory = _category;
        connection.DriverName = driver;
        System.Action<IBaseNode[]> execute = obj => _addDeviceCommand.AddDevice(connection);
        ContextMenuEntryMetadata metadata = new ContextMenuEntryMetadata()
        {
          Header = string.Format(Resources.Using0, (object) driver)
        };
        DynamicBaseNodeContextMenuEntry entry = new DynamicBaseNodeContextMenuEntry(execute, metadata, ModeProvider);
        entries.Add(entry);
      }
      return entries;
    }

    public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] nodes)
    {
      ContextMenuEntryMetadata metadata = new ContextMenuEntryMetadata();
      metadata.Header = _category;
      return metadata;
    }

    public bool IsVisible(IBaseNode[] nodes)
    {
      return true;
    }

    public void Execute(IBaseNode[] nodes)
    {
      // With zero or several drivers this does nothing; several drivers are served by the
      // sub-entries instead.
      if (_drivers.Length == 1)
      {
        DeviceConnection deviceConnection = new DeviceConnection();
        deviceConnection.DeviceCategory = _category;
        deviceConnection.DriverName = _drivers[0];
        _addDeviceCommand.AddDevice(deviceConnection);
      }
    }
  }
}
