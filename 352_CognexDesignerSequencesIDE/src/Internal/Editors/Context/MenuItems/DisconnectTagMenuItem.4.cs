/*
 * Adds a pin context-menu command that disconnects a pin by setting its Operation to null. The
 * entry is visible for every Pin but enabled only when the base class allows it and the pin still
 * has an Operation.
 */
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources; // the namespace Cognex.Designer.Sequences.Resources would hide it
    [ExportContextMenuEntry(typeof(Resources), resourceKey: "_DisconnectTag", designerFacility: null,
        OrderSet = 1, CategorySet = "0New")]
    [System.Composition.Shared]
    internal class DisconnectTagMenuItem : SingleSubjectMenuItem
    {
        protected override void InternalExecuteDefault(object subject)
        {
            // A subject that is not a Pin is ignored without error.
            if (subject is Pin p)
            {
                p.Operation = null;
            }
        }

        protected override bool InternalGetIsEnabled(object subject)
        {
            // A pin whose Operation is already null shows the entry disabled, so it is never
            // cleared twice.
            return base.InternalGetIsEnabled(subject)
                   && (subject is Pin p && p.Operation != null);
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            return subject is Pin;
        }
    }
}
