namespace DriverContextMenus
{
  using Cognex.Designer.Devices;
  using Cognex.Designer.Devices.IDE;
  using Cognex.Designer.Devices.IDE.Internal;
  using Cognex.Designer.Devices.IDE.Properties;
  using Cognex.Designer.IDE.Explorer;
  using Cognex.Designer.IDE.Explorer.ContextMenu;
  using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
  using DeviceParameterNodes;
  using System.Collections.Generic;

  internal partial class DriverMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
  {

    #region Methods

    /// <summary>
    /// Returns the device subnodes.
    /// </summary>
    /// <param name="d">Currently selected nodes.</param>
    /// <returns>list of device subnodes</returns>
    public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] d)
    {
      // A single driver needs no sub menu. Execute handles that case instead.
      if (this.drivers.Length <= 1)
      {
        return null;
      }

      var items = new List<IBaseNodeContextMenuEntry>();


      foreach (var driver in this.drivers)
      {
        // A new connection is created for each driver so that each closure configures its own
        // driver, not the last one in the loop.
        var dConnection = new DeviceConnection();
        dConnection.DeviceCategory = this.deviceCategory;
        dConnection.DriverName = driver;

        var action = new System.Action<IBaseNode[]>(obj => this.deviceCategoryNode.ConfigureDriverParameters(dConnection));

        var contextMenuEntryMetadata = new SimpleContextMenuEntryMetadata(string.Format(Resources.Using0, driver));

        var dynamicBaseNodeContextMenuEntry = new DynamicBaseNodeContextMenuEntry(action, contextMenuEntryMetadata, this.ModeProvider);

        items.Add(dynamicBaseNodeContextMenuEntry);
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
      // The entry is labelled with the category name alone, and each driver item below it reads
      // "Using {driver}".
      return new SimpleContextMenuEntryMetadata(this.deviceCategory);
    }

    /// <summary>
    /// Shows the sub menu items.
    /// </summary>
    /// <param name="d">Currently selected nodes.</param>
    /// <returns>always visible</returns>
    public bool IsVisible(IBaseNode[] d)
    {
      return true;
    }

    /// <summary>
    /// execs the selected menu item.
    /// </summary>
    /// <param name="d">Currently selected nodes.</param>
    public void Execute(IBaseNode[] d)
    {
      // Clicking the category entry does nothing when there are several drivers, because the user
      // must pick one from the sub items.
      if (this.drivers.Length != 1)
      {
        return;
      }

      var dConnection = new DeviceConnection();
      dConnection.DeviceCategory = this.deviceCategory;
      dConnection.DriverName = this.drivers[0];

      this.deviceCategoryNode.ConfigureDriverParameters(dConnection);
    }

    #endregion Methods

  }
}
