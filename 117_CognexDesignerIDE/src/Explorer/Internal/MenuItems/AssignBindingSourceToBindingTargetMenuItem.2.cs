/*
 * Abstract context-menu item whose submenu and enabled state come from the first selected node's
 * subject, used only when that subject is an IAutoTagBindSource. The injected submenu providers
 * are consulted: any provider reporting children enables the item, and the single provider that
 * handles the subject supplies the submenu entries.
 */
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Designer.IDE.Explorer.Internal.MenuItems
{
    public abstract class AssignBindingSourceToBindingTargetMenuItem : SingleSubjectMenuItem
    {
        private readonly IRegister register;
        private readonly IAutoBindingSubmenuProvider[] providers;

        public AssignBindingSourceToBindingTargetMenuItem(IDevEnvModeProvider modeProvider, IRegister register, IAutoBindingSubmenuProvider[] providers)
            : base(modeProvider)
        {
            this.register = register;
            this.providers = providers;
        }

        public override IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes)
        {
            var item = selectedNodes.FirstOrDefault()?.Subject as IAutoTagBindSource;
            
            if (item == null)
                return null;

            // SingleOrDefault throws if more than one provider handles the subject; when none
            // does, null is returned, the same as for a non-matching subject.
            return providers.SingleOrDefault(p => p.Handles(item))?.GetSubMenuItems(item);
        }

        /// <summary>
        /// Replaces the base edit-mode check, so enabling depends only on the providers and not on
        /// the current mode.
        /// </summary>
        public override bool IsEnabled(IBaseNode[] selectedNodes)
        {
            var item = selectedNodes.FirstOrDefault()?.Subject as IAutoTagBindSource;
            if (item == null)
                return false;

            return providers.Any(p => p.GetHasChild(item));
        }
    }
}
