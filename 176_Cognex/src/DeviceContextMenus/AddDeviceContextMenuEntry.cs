namespace DeviceContextMenus
{
  using Cognex.Designer.Devices;
  using Cognex.Designer.Devices.IDE;
  using Cognex.Designer.Devices.IDE.Internal;
  using Cognex.Designer.Devices.IDE.Properties;
  using Cognex.Designer.IDE.Explorer;
  using Cognex.Designer.IDE.Explorer.ContextMenu;
  using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
  using DeviceExplorer2;
  using DeviceParameterNodes;
  using DriverContextMenus;
  using System;
  using System.Collections.Generic;
  using System.Linq;

  /// <summary>
  /// Context menu entry to create a base node.
  /// </summary>
  [ExportContextMenuEntry(typeof(Resources), "_Add", null, OrderSet = 1D, CategorySet = "1New")]
  [System.Composition.Shared]
  internal class AddDeviceContextMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
  {

    #region Methods

    /// <summary>
    /// Returns the creation of driver sub menu items.
    /// </summary>
    /// <param name="d">Currently selected nodes.</param>
    /// <returns>the creation of driver sub menu items</returns>
    public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] d)
    {
      // The cast assumes the first selected node is a DeviceParametersNode; the public IsVisible
      // check rejects anything else before this menu is built.
      var deviceCatNode = (DeviceParametersNode)d.First();

      // The private IsVisible returns false only for one category with one driver. Then Execute
      // handles the click directly and no sub menu is built.
      if (!this.IsVisible(deviceCatNode))
      {
        return null;
      }

      var items = new List<IBaseNodeContextMenuEntry>();

      // Order follows the index in CompatibleTypeNames, so sub items keep the category order that
      // the node reports.
      for (var i = 0; i < deviceCatNode.CompatibleTypeNames().Count; ++i)
      {
        var deviceCategory = deviceCatNode.CompatibleTypeNames()[i];
        var contextMenuEntryMetadata = new SimpleContextMenuEntryMetadata(string.Format(
          Resources._0Device,
          deviceCategory))
        {
          Category = ContextMenuCategories.New,
          Order = i
        };
        var drivers = DriverAssociations.GetDrivers(deviceCategory);
        // A category with no registered drivers gets no menu item at all.
        if (drivers.Length != 0)
        {
          IBaseNodeContextMenuEntry baseNodeContextMenuEntry;
          if (drivers.Length == 1)
          {
            // only one driver, but is it single use only and already in use?
            var driverConnectionOptions = DriverAssociations.GetConnectionOptions(deviceCategory, drivers[0]);
            var deviceType = DriverAssociations.GetDriverType(deviceCategory, drivers[0]);
            // A single-connection driver whose device type already appears among the node's
            // children is skipped, so the same device cannot be added twice.
            if (driverConnectionOptions.SupportedConnectionOptions ==
                DriverConnectionOptions.ConnectOptions.SingleConnectionsOnly
            )
            {
              var checkDevice =
                deviceCatNode.Children.FirstOrDefault(d1 => d1 is DeviceNode && ((DeviceNode)d1).GetDevice().GetType() == deviceType);
              if (checkDevice != null)
              {
                // Skipping here leaves a gap in Order, since i still advances. Later items keep
                // their original positions.
                continue;
              }
            }

            // Each item gets its own DeviceConnection. The lambda captures it, so the entry
            // configures the driver from this iteration.
            var dConnection = new DeviceConnection();
            dConnection.DeviceCategory = deviceCategory;
            dConnection.DriverName = drivers[0];

            baseNodeContextMenuEntry = new DynamicBaseNodeContextMenuEntry(obj => deviceCatNode.ConfigureDriverParameters(dConnection),
                contextMenuEntryMetadata, this.ModeProvider);
          }
          else
          {
            // With several drivers, the category gets a nested entry that lists one item per
            // driver.
            baseNodeContextMenuEntry = new DriverMenuEntry(deviceCatNode, deviceCategory, drivers,
              this.ModeProvider);
          }

          items.Add(baseNodeContextMenuEntry);
        }
      }
      return items;
    }

    /// <summary>
    /// Gets the internal metadata of the menu item.
    /// </summary>
    /// <param name="d">Currently selected nodes.</param>
    /// <returns>A <see cref="ContextMenuEntryMetadata"/> object.</returns>
    public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] d)
    {
      var deviceCatNode = (DeviceParametersNode)d.First();

      // A title naming the category is given only when there is exactly one category. Otherwise
      // null is returned and the attribute's default label is used.
      if (deviceCatNode.CompatibleTypeNames().Count == 1)
      {
        var contextMenuEntryMetadata = new SimpleContextMenuEntryMetadata(string.Format(Resources.Add0Device,
          deviceCatNode.CompatibleTypeNames().First()))
        {
          Category = ContextMenuCategories.New,
          Order = 1
        };
        return contextMenuEntryMetadata;
      }

      return null;
    }

    /// <summary>
    /// Exec method for the context menu entry.
    /// </summary>
    /// <param name="d">Currently selected nodes.</param>
    public void Execute(IBaseNode[] d)
    {
      var deviceCatNode = (DeviceParametersNode)d.First();

      string deviceCategory;

      // The click acts only in the single-category, single-driver case. In every other case the
      // sub items do the work and this returns.
      if (!this.IsVisible(deviceCatNode))
      {
        deviceCategory = deviceCatNode.CompatibleTypeNames()[0];
      }
      else
      {
        // More than one device category or more than one driver on the device category Node.
        // Exec on this menu results in an overly complicated use case.
        // Each individual node should have its exec method.
        return;
      }

      // Will show the creation menu for any driver associated with this node - but here there was known to
      // be only one driver (otherwise this exec should not be active).
      var drivers = DriverAssociations.GetDrivers(deviceCategory);

      DeviceConnection dConnection = new DeviceConnection();
      dConnection.DeviceCategory = deviceCategory;
      dConnection.DriverName = drivers[0];

      deviceCatNode.ConfigureDriverParameters(dConnection);
    }

    /// <summary>
    /// Determines if the node might need a sub menu.
    /// </summary>
    /// <param name="deviceCatNode">Currently selected node.</param>
    /// <returns>False if there is a single device category with a single driver, otherwise true</returns>
    private bool IsVisible(DeviceParametersNode deviceCatNode)
    {
      // GetDrivers is called on every check, so this result reflects the current driver
      // registrations.
      if (deviceCatNode.CompatibleTypeNames().Count == 1 &&
          DriverAssociations.GetDrivers(deviceCatNode.CompatibleTypeNames()[0]).Length == 1)
      {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Shows the sub menu items if enabled.
    /// </summary>
    /// <param name="d">Currently selected nodes.</param>
    /// <returns>item is visible</returns>
    public bool IsVisible(IBaseNode[] d)
    {
      // Only a single selection can show the entry. Adding to several nodes at once is not
      // offered.
      if (d.Count() != 1)
      {
        return false;
      }

      DeviceParametersNode deviceCatNode = d.First() as DeviceParametersNode;

      if (deviceCatNode == null)
      {
        return false;
      }
      deviceCatNode.CompatibleTypeNames();
      for (int i = 0; i < deviceCatNode.CompatibleTypeNames().Count; i++)
      {
        var drivers1 = DriverAssociations.GetDrivers(deviceCatNode.CompatibleTypeNames()[i]);

        // Is there a driver for this device category with options?
        foreach (var driver in drivers1)
        {
          //Show a context menu if there is a driver that supports more than one device. 
          var driverConnectionOptions = DriverAssociations.GetConnectionOptions(deviceCatNode.CompatibleTypeNames()[i], driver);
          // A multi-connection driver can always be added again, so one such driver is enough to
          // show the menu.
          if (driverConnectionOptions.SupportedConnectionOptions ==
              DriverConnectionOptions.ConnectOptions.MultipleConnections)
          {
            return true;
          }

          var deviceType = DriverAssociations.GetDriverType(deviceCatNode.CompatibleTypeNames()[i], driver);
          // A driver with neither option value never makes the entry visible on its own.
          if (driverConnectionOptions.SupportedConnectionOptions ==
              DriverConnectionOptions.ConnectOptions.SingleConnectionsOnly)
          {
            //Show a context menu if there is not already a connection with this device category and type.
            var checkDevice =
              deviceCatNode.Children.FirstOrDefault(d1 => d1 is DeviceNode && ((DeviceNode)d1).GetDevice().GetType() == deviceType);
            if (checkDevice == null)
            {
              return true;
            }
          }
        }
      }
      // Reached when no driver can accept another connection, or when no category has drivers.
      return false;
    }

    #endregion Methods

  }
}
