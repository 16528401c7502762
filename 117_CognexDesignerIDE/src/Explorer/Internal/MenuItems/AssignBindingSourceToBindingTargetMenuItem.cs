/*
 * Builds a context-menu item whose submenu and enabled state come from injected auto-binding
 * providers, keyed on the subject of the first selected node. GetSubItems asks the one provider
 * that handles that subject for its submenu, and IsEnabled asks whether any provider reports
 * children.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Properties;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems;

namespace Cognex.Designer.IDE.Explorer.Internal.MenuItems
{
   public abstract class AssignBindingSourceToBindingTargetMenuItem : SingleSubjectMenuItem
   {
      private readonly IRegister _register;
      private readonly IAutoBindingSubmenuProvider[] _providers;

      public AssignBindingSourceToBindingTargetMenuItem(IDevEnvModeProvider modeProvider, IRegister register,
         IAutoBindingSubmenuProvider[] providers)
         : base(modeProvider)
      {
         _register = register;
         _providers = providers;
      }

      public override IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes)
      {
         // Only the first selected node counts. An empty selection, or a subject that is not an
         // IAutoTagBindSource, yields null, which means no submenu.
         var bindingSource = selectedNodes
            .FirstOrDefault()?.Subject as IAutoTagBindSource;

         if(bindingSource == null)
         {
            return null;
         }

         // SingleOrDefault throws if two or more providers handle the same source. If none handles
         // it, the result is null, and so is the returned submenu.
         var selectedProvider = _providers.SingleOrDefault(p => p.Handles(bindingSource));

         return selectedProvider?.GetSubMenuItems(bindingSource);
      }

      public override bool IsEnabled(IBaseNode[] selectedNodes)
      {
         var bindingSource = selectedNodes
            .FirstOrDefault()?.Subject as IAutoTagBindSource;

         if (bindingSource == null)
         {
            return false;
         }

         // Uses GetHasChild rather than Handles, so the item can be enabled by a provider other
         // than the one GetSubItems would pick.
         return _providers.Any(p => p.GetHasChild(bindingSource));
      }
   }
}
