using System;
using System.Collections.Generic;
using Cognex.Designer.Devices.IDE.Internal;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;

namespace DriverMenuEntries
{
   // Menu entry for one device category: with several connection drivers one sub entry per driver is offered, with exactly one driver the connection is added directly.
   partial class DriverSelectionMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
   {
       [System.Composition.ImportingConstructor]
       public DriverSelectionMenuEntry(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider) { }
      public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] nodes)
      {
         // need more than 1 device driver type to make it worth showing the extra menu level
         if (m_drivers.Length <= 1)
            return null;

         List<IBaseNodeContextMenuEntry> menuItems = new List<IBaseNodeContextMenuEntry>();

         // Each pass builds its own connection object, so every sub entry's closure adds a
         // distinct connection carrying its own driver name.
         for (int i = m_drivers.GetLowerBound(0); i <= m_drivers.GetUpperBound(0); i++)
         {
            DeviceConnection connection = new DeviceConnection();
            connection.DeviceCategory = m_category;
            connection.DriverName = m_drivers[i];
            // The connection is built when the sub menu is opened, not when the entry is clicked;
            // clicking the same entry twice adds the same object twice.
            var execution = new Action<IBaseNode[]>(obj => m_connectionSink.AddConnection(connection));
            var metadata = new SimpleContextMenuEntryMetadata(string.Format(Resources.Using0, m_drivers[i]));
            var entry = new DynamicBaseNodeContextMenuEntry(execution, metadata, ModeProvider);
            menuItems.Add(entry);
         }
         return menuItems;
      }

      public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] nodes)
      {
         // The category name is used as the entry's text.
         return new SimpleContextMenuEntryMetadata(m_category);
      }

      public  bool IsVisible(IBaseNode[] nodes) { return true; }
      /// <summary>
      /// With zero drivers nothing is added at all, since this method only acts on exactly one
      /// driver.
      /// </summary>
      public void Execute   (IBaseNode[] nodes)
      {
         // with more than one driver the sub entries add the connection
         if (m_drivers.Length != 1)
            return;

         DeviceConnection properties = new DeviceConnection();
         properties.DeviceCategory = m_category;
         // With exactly one driver, index 0 is the only one, so no driver choice is shown to the
         // user.
         properties.DriverName = m_drivers[0];
         m_connectionSink.AddConnection(properties);
      }
   }
} // namespace DriverMenuEntries
