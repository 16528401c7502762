/*
 * Gives explorer context-menu entries a shared, injected mode provider and a default rule that
 * enables an entry only while the development environment is in Program mode.
 */
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Properties;

namespace Cognex.Designer.IDE.Explorer.ContextMenu
{
   public abstract class BaseNodeContextMenuEntry
   {
      private IDevEnvModeProvider _modeProvider;

      protected BaseNodeContextMenuEntry(IDevEnvModeProvider modeProvider)
      {
         ModeProvider = modeProvider;
      }

      protected IDevEnvModeProvider ModeProvider
      {
         get { return _modeProvider; }
         private set { _modeProvider = value; }
      }

      public virtual bool IsEnabled(IBaseNode[] selectedNodes)
      {
         // The selection is not read here, so subclasses add their own checks by overriding.
         return (ModeProvider.Mode == DevEnvMode.Program);
      }
   }
}
