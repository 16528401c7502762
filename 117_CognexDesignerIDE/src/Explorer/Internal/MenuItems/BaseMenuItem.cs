/*
 * Base for explorer context-menu items. Subclasses implement IsVisible and Execute, the submenu
 * and metadata default to null, and enabling defaults to Edit mode through the injected mode
 * provider.
 */
using System.Collections.Generic;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Settings;

namespace Cognex.Designer.IDE.Explorer.Internal.MenuItems
{
   public abstract class BaseMenuItem : IBaseNodeContextMenuEntry
   {
      private IDevEnvModeProvider _modeProvider;

      protected BaseMenuItem(IDevEnvModeProvider modeProvider)
      {
         ModeProvider = modeProvider;
      }

      protected IDevEnvModeProvider ModeProvider
      {
         get { return _modeProvider; }
         private set { _modeProvider = value; }
      }

      public virtual IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes)
      {
         // Returning null means no submenu. Overriding items return their child entries.
         return null;
      }

      public abstract bool IsVisible(IBaseNode[] selectedNodes);

      public virtual ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] selectedNodes)
      {
         return null;
      }

      public virtual bool IsEnabled(IBaseNode[] selectedNodes)
      {
         // The result depends only on the environment mode, not on the nodes passed in.
         return (ModeProvider.Mode == DevEnvMode.Edit);
      }

      public abstract void Execute(IBaseNode[] selectedNodes);
   }
}
