/*
 * Adds a Disconnect context-menu entry for pins. Executing it clears the pin's Operation and
 * removes the pin's links from the Sequence that owns its block. The entry is visible for every
 * Pin, but enabled only when the pin has an Operation or the owning sequence reports a link for
 * it.
 */
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.IDE.Internal.Actions;
using Cognex.Designer.Sequences.IDE.Properties;
using System.Composition;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    [Shared]
    [ExportContextMenuEntry(HeaderSet = "_Disconnect", OrderSet = 0, CategorySet = "0New")]
    public class DisconnectPinMenuItem : SingleSubjectMenuItem
    {
        protected override void InternalExecuteDefault(object subject)
        {
            if (!(subject is Pin pin))
                return;

            pin.Operation = null;
            ((pin.Parent as IBlock).Parent as Sequence).RemoveLinks(pin);
        }

        protected override bool InternalGetIsEnabled(object subject)
        {
            if (!base.InternalGetIsEnabled(subject))
                return false;

            if (!(subject is Pin pin))
                return false;

            // An Operation alone is enough to enable the entry, without checking the parent chain.
            if (pin.Operation != null)
                return true;

            if (pin.Parent == null)
                return false;

            if ((pin.Parent as IBlock).Parent == null)
                return false;

            // Links are looked up by the owning block's handle short name plus the pin name.
            return ((pin.Parent as IBlock).Parent as Sequence).IsLinkConnected(((IApplicationComponent)pin.Parent).Handle.ShortName, pin.Name);
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            if (!(subject is Pin))
                return false;

            return true;
        }
    }
}
