/*
 * Adds an "Add" entry to the explorer context menu of a device configuration node, so the user can
 * create a device by editing connection parameters for a device category and driver. IsVisible
 * decides whether any category can still take a new device. NeedsSubItems then splits the
 * behaviour. With one category and one driver, GetInternalMetaData labels the entry and Execute
 * opens the editor directly. Otherwise GetSubItems builds one child per category and hands
 * categories with several drivers to MultiDriverContextMenuEntry; every child action ends in
 * DeviceConfigNode.EditDeviceParameters with a freshly filled DeviceConnection.
 */
namespace DeviceContextMenu {
  [System.Composition.Shared()]
  [global::Cognex.Designer.IDE.Explorer.ContextMenu.ExportContextMenuEntry(typeof (Cognex.Designer.Devices.IDE.Properties.Resources), "_Add", null, OrderSet=1D, CategorySet="1New")]
  internal class DeviceContextMenuEntry : Cognex.Designer.IDE.Explorer.ContextMenu.BaseNodeContextMenuEntry, Cognex.Designer.IDE.Explorer.ContextMenu.IBaseNodeContextMenuEntry
  {
      /// <summary>
      /// Composition supplies the mode provider, which is passed on to every dynamic child entry
      /// built in GetSubItems.
      /// </summary>
      [System.Composition.ImportingConstructor]
      public DeviceContextMenuEntry(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider) { }
    #region interface IBaseNodeContextMenuEntry 

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public System.Collections.Generic.IEnumerable<Cognex.Designer.IDE.Explorer.ContextMenu.IBaseNodeContextMenuEntry> GetSubItems(Cognex.Designer.IDE.Explorer.IBaseNode[] nodes)
    {
      // One context holds the category node for the whole call and is reached from each
      // single-driver child through DriverConnectionContext.categoryContext.
      DeviceCategoryContext context = new DeviceCategoryContext ();

      // Only the first selected node is used; the hard cast assumes it is a DeviceConfigNode, the
      // same type IsVisible checks with as.
      context.deviceCatNode = (DeviceConfiguration.DeviceConfigNode) System.Linq.Enumerable.First(nodes);

      // For one category with one driver, Execute handles the click itself, so null is returned
      // rather than an empty list.
      if (!NeedsSubItems (context.deviceCatNode))
      {
        return null;
      }

      System.Collections.Generic.List<Cognex.Designer.IDE.Explorer.ContextMenu.IBaseNodeContextMenuEntry> subItems = new System.Collections.Generic.List<Cognex.Designer.IDE.Explorer.ContextMenu.IBaseNodeContextMenuEntry>();

      // The loop index becomes each entry's Order, so children keep the order of GetTypeNames;
      // skipped categories leave gaps, e.g. names [A, B, C] with B skipped give orders 0 and 2.
      for (int di = 0; di < context.deviceCatNode.GetTypeNames().Count; di++)
      {
        string deviceCategory = context.deviceCatNode.GetTypeNames()[di];
        // This label and category are attached only to single-driver entries; the multi-driver
        // entry builds its own metadata from the category name.
        Cognex.Designer.IDE.Explorer.ContextMenu.SimpleContextMenuEntryMetadata metadata = new Cognex.Designer.IDE.Explorer.ContextMenu.SimpleContextMenuEntryMetadata (string.Format (Cognex.Designer.Devices.IDE.Properties.Resources._0Device, deviceCategory));
        metadata.Category = Localization.LocalizedStrings.kGiYElo4Ve (2668);
        metadata.Order = (double)di;

        string[] drivers = Cognex.Designer.Devices.DriverAssociations.GetDrivers (deviceCategory);
        // A category with no registered driver gets no child at all.
        if (drivers.Length != 0)
        {
          Cognex.Designer.IDE.Explorer.ContextMenu.IBaseNodeContextMenuEntry entry;
          if (drivers.Length == 1)
          {
            // A new context per category binds each entry's action to its own connection and
            // device type; one shared object would leave every entry using the last category's
            // values.
            DriverConnectionContext connectionContext = new DriverConnectionContext ();

            connectionContext.categoryContext = context;
            Cognex.Designer.Devices.DriverConnectionOptions options = Cognex.Designer.Devices.DriverAssociations.GetConnectionOptions (deviceCategory, drivers [0]);
            connectionContext.deviceType = Cognex.Designer.Devices.DriverAssociations.GetDriverType (deviceCategory, drivers [0]);
            // An always-disconnected driver is skipped once the node already has a child device of
            // exactly that driver's type, so no second entry is offered for it.
            if (options.SupportedConnectionOptions == Cognex.Designer.Devices.DriverConnectionOptions.ConnectOptions.AlwaysDisconnected
              && System.Linq.Enumerable.FirstOrDefault (connectionContext.categoryContext.deviceCatNode.Children, connectionContext.MatchesDeviceType) != null)
            {
              continue;
            }

            connectionContext.dConnection = new Cognex.Designer.Devices.IDE.Internal.DeviceConnection();
            connectionContext.dConnection.DeviceCategory = deviceCategory;
            connectionContext.dConnection.DriverName = drivers [0];
            // When clicked, the entry runs ConnectToCategory, which opens the parameter editor
            // with the connection filled in here.
            entry = new Cognex.Designer.IDE.Explorer.Internal.MenuItems.DynamicBaseNodeContextMenuEntry(connectionContext.ConnectToCategory, metadata, this.ModeProvider);
          }
          else
          {
            entry = new MultiDriverContextMenu.MultiDriverContextMenuEntry (context.deviceCatNode, deviceCategory, drivers, this.ModeProvider);
          }
          subItems.Add (entry);
        }

      }
      // The list can be empty if every category was skipped or had no drivers.
      return subItems;
    }
    #endregion
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public Cognex.Designer.IDE.Explorer.ContextMenu.ContextMenuEntryMetadata GetInternalMetaData(Cognex.Designer.IDE.Explorer.IBaseNode[] nodes)
    {
      DeviceConfiguration.DeviceConfigNode categoryNode = (DeviceConfiguration.DeviceConfigNode) System.Linq.Enumerable.First(nodes);
      // A label is supplied only for a single category; with several, null is returned and the
      // children carry their own labels, e.g. the one name "Camera" gives Add0Device formatted
      // with "Camera".
      if (categoryNode.GetTypeNames ().Count == 1)
      {
        Cognex.Designer.IDE.Explorer.ContextMenu.SimpleContextMenuEntryMetadata metadata = new Cognex.Designer.IDE.Explorer.ContextMenu.SimpleContextMenuEntryMetadata (string.Format (Cognex.Designer.Devices.IDE.Properties.Resources.Add0Device, System.Linq.Enumerable.First (categoryNode.GetTypeNames())));
        metadata.Category = Localization.LocalizedStrings.kGiYElo4Ve (2668);
        metadata.Order = 1D;
        return metadata;
      }
      return null;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool IsVisible(Cognex.Designer.IDE.Explorer.IBaseNode[] nodes)
    {
      // Exactly one selected node is required; a multi-selection hides the entry.
      if (System.Linq.Enumerable.Count (nodes) != 1)
      {
        return false;
      }

      DeviceConfiguration.DeviceConfigNode categoryNode = System.Linq.Enumerable.First (nodes) as DeviceConfiguration.DeviceConfigNode;
      if (categoryNode == null)
      {
        return false;
      }

      // The entry is shown as soon as one driver of any category can still take a new device; both
      // loops return on the first hit.
      for (int index = 0; index < categoryNode.GetTypeNames ().Count; index++)
      {
        string deviceCategory = categoryNode.GetTypeNames () [index];
        string[] drivers = Cognex.Designer.Devices.DriverAssociations.GetDrivers (deviceCategory);
        for (int driverIndex = 0; driverIndex < drivers.Length; driverIndex++)
        {
          DriverTypeFilter filter = new DriverTypeFilter ();
          string driver = drivers[driverIndex];
          Cognex.Designer.Devices.DriverConnectionOptions options = Cognex.Designer.Devices.DriverAssociations.GetConnectionOptions (deviceCategory, driver);
          // Options equal to the enum's default value show the entry at once, before any child
          // lookup.
          if (options.SupportedConnectionOptions == default (Cognex.Designer.Devices.DriverConnectionOptions.ConnectOptions))
          {
            return true;
          }

          filter.deviceType = Cognex.Designer.Devices.DriverAssociations.GetDriverType (deviceCategory, driver);
          // An always-disconnected driver counts only while no child device of its exact type
          // exists, and other option values never count. E.g. one such driver with a matching
          // child present lets both loops finish and return false.
          if (options.SupportedConnectionOptions == Cognex.Designer.Devices.DriverConnectionOptions.ConnectOptions.AlwaysDisconnected
            && System.Linq.Enumerable.FirstOrDefault (categoryNode.Children, filter.MatchesDriverType) == null)
          {
            return true;
          }
        }
      }
      return false;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Execute(Cognex.Designer.IDE.Explorer.IBaseNode[] nodes)
    {
      DeviceConfiguration.DeviceConfigNode categoryNode = (DeviceConfiguration.DeviceConfigNode) System.Linq.Enumerable.First(nodes);

      // With several categories or drivers, clicking the parent does nothing; the user picks a
      // child built by GetSubItems.
      if (NeedsSubItems(categoryNode))
      {
        return;
      }

      // Index 0 is valid here because NeedsSubItems returned false, which means exactly one type
      // name with exactly one driver.
      string category = categoryNode.GetTypeNames () [0];
      string[] drivers = Cognex.Designer.Devices.DriverAssociations.GetDrivers (category);
      Cognex.Designer.Devices.IDE.Internal.DeviceConnection deviceConnection = new Cognex.Designer.Devices.IDE.Internal.DeviceConnection ();
      deviceConnection.DeviceCategory = category;
      deviceConnection.DriverName = drivers [0];
      categoryNode.EditDeviceParameters (deviceConnection);
    }

    /// <summary>
    /// Returns false only for exactly one type name whose driver list has exactly one entry. Zero
    /// names, zero drivers, or several of either all return true; one name with no drivers gives an
    /// empty child list.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private bool NeedsSubItems (DeviceConfiguration.DeviceConfigNode categoryNode)
    {
      if (categoryNode.GetTypeNames ().Count == 1 &&
        Cognex.Designer.Devices.DriverAssociations.GetDrivers (categoryNode.GetTypeNames () [0]).Length == 1)
      {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Holds the category node shared by all children of one GetSubItems call.
    /// </summary>
    private sealed class DeviceCategoryContext
    {
      internal DeviceConfiguration.DeviceConfigNode deviceCatNode;
    }

    /// <summary>
    /// Per-category state captured by the action of a single-driver child entry.
    /// </summary>
    private sealed class DriverConnectionContext
    {
      internal DeviceCategoryContext categoryContext;
      internal System.Type deviceType;
      internal Cognex.Designer.Devices.IDE.Internal.DeviceConnection dConnection;

      /// <summary>
      /// Compares exact runtime types, so a device of a derived type does not match.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal bool MatchesDeviceType (Cognex.Designer.IDE.Explorer.IBaseNode node)
      {
        return node is DeviceServices.DeviceNode &&
          ((DeviceServices.DeviceNode) node).GetDevice ().GetType () == deviceType;
      }

      /// <summary>
      /// The node array passed in by the menu is ignored; the node comes from the captured category
      /// context.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal void ConnectToCategory (Cognex.Designer.IDE.Explorer.IBaseNode [] obj)
      {
        categoryContext.deviceCatNode.EditDeviceParameters (dConnection);
      }

    }

    /// <summary>
    /// Holds one driver's device type for the child lookup in IsVisible; a new filter is made for
    /// each driver.
    /// </summary>
    private sealed class DriverTypeFilter
    {
      internal System.Type deviceType;

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal bool MatchesDriverType (Cognex.Designer.IDE.Explorer.IBaseNode node)
      {
        return node is DeviceServices.DeviceNode &&
          ((DeviceServices.DeviceNode) node).GetDevice ().GetType () == deviceType;
      }

    }

  }
}
