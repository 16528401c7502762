/*
 * Offers a submenu for a device category that has several drivers, with one "Using" child per
 * driver. GetSubItems gives each child its own DeviceConnection for the owner's category, and
 * choosing a child calls EditDeviceParameters on the owner's deviceCatNode. GetSubItems returns
 * children only for more than one driver, and Execute acts only for exactly one, so the two paths
 * never overlap.
 */
namespace MultiDriverContextMenu {
  internal partial class MultiDriverContextMenuEntry : Cognex.Designer.IDE.Explorer.ContextMenu.BaseNodeContextMenuEntry, Cognex.Designer.IDE.Explorer.ContextMenu.IBaseNodeContextMenuEntry
  {
      [System.Composition.ImportingConstructor]
      public MultiDriverContextMenuEntry(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider) { }
    #region interface IBaseNodeContextMenuEntry 

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public System.Collections.Generic.IEnumerable<Cognex.Designer.IDE.Explorer.ContextMenu.IBaseNodeContextMenuEntry> GetSubItems(Cognex.Designer.IDE.Explorer.IBaseNode[] nodes)
    {
      // With one driver or none there is nothing to choose, so no children are returned; Execute
      // covers the single-driver case.
      if (driverNames.Length <= 1)
      {
        return null;
      }

      System.Collections.Generic.List<Cognex.Designer.IDE.Explorer.ContextMenu.IBaseNodeContextMenuEntry> subItems = new System.Collections.Generic.List<Cognex.Designer.IDE.Explorer.ContextMenu.IBaseNodeContextMenuEntry>();

      foreach (string driver in driverNames)
      {
        // Each driver gets its own context and DeviceConnection, so every child edits with its own
        // driver name, e.g. drivers [X, Y] give two entries labelled from Using0 with X and with
        // Y.
        DriverSelectionContext selection = new DriverSelectionContext ();
        selection.owner = this;
        selection.dConnection = new Cognex.Designer.Devices.IDE.Internal.DeviceConnection ();
        selection.dConnection.DeviceCategory = this.deviceCategory;
        selection.dConnection.DriverName = driver;
        System.Action<Cognex.Designer.IDE.Explorer.IBaseNode[]> action = selection.SelectDriver;
        Cognex.Designer.IDE.Explorer.ContextMenu.SimpleContextMenuEntryMetadata metadata = new Cognex.Designer.IDE.Explorer.ContextMenu.SimpleContextMenuEntryMetadata (string.Format (Cognex.Designer.Devices.IDE.Properties.Resources.Using0, driver));
        Cognex.Designer.IDE.Explorer.Internal.MenuItems.DynamicBaseNodeContextMenuEntry entry = new Cognex.Designer.IDE.Explorer.Internal.MenuItems.DynamicBaseNodeContextMenuEntry(action, metadata, this.ModeProvider);
        subItems.Add(entry);
      }

      return subItems;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public Cognex.Designer.IDE.Explorer.ContextMenu.ContextMenuEntryMetadata GetInternalMetaData(Cognex.Designer.IDE.Explorer.IBaseNode[] nodes)
    {
      // The visible label is just the category name.
      return new Cognex.Designer.IDE.Explorer.ContextMenu.SimpleContextMenuEntryMetadata (this.deviceCategory);
    }
    #endregion

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool IsVisible(Cognex.Designer.IDE.Explorer.IBaseNode[] nodes)
    {
      // Always shown; DeviceContextMenuEntry creates this entry only for categories with more than
      // one driver.
      return true;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Execute(Cognex.Designer.IDE.Explorer.IBaseNode[] nodes)
    {
      // Acts only for exactly one driver; with more, the user picks from GetSubItems, and with
      // none nothing happens.
      if (driverNames.Length == 1)
      {
        Cognex.Designer.Devices.IDE.Internal.DeviceConnection deviceConnection = new Cognex.Designer.Devices.IDE.Internal.DeviceConnection();
        deviceConnection.DeviceCategory = deviceCategory;
        deviceConnection.DriverName = driverNames [0];
        deviceCatNode.EditDeviceParameters (deviceConnection);
      }
    }

    private sealed class DriverSelectionContext
    {
      /// <summary>
      /// Back-reference that gives SelectDriver the owner's category node.
      /// </summary>
      internal MultiDriverContextMenuEntry owner;
      internal Cognex.Designer.Devices.IDE.Internal.DeviceConnection dConnection;

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal void SelectDriver (Cognex.Designer.IDE.Explorer.IBaseNode[] obj)
      {
        // The menu's node array is ignored; the category node comes from the owner entry.
        owner.deviceCatNode.EditDeviceParameters (dConnection);
      }

    }

  }
}
