/*
 * Adds an assign-to-control entry to the context menu, shown only for sequence pins. Its binding
 * behavior comes from the inherited binding-source menu item.
 */
using System.Composition;
using System.ComponentModel;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Connection;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.Core.ObjectModel;


namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    [Shared, ExportContextMenuEntry(typeof(Sequences.IDE.Properties.Resources), "AssignToControl", OrderSet = 0d, CategorySet = "5Existing")]
    public class AssignPinToControlContextMenuItem : AssignBindingSourceToBindingTargetMenuItem
    {
        protected override void InternalExecuteDefault(object subject)
        {
        }
        protected override bool InternalGetIsVisible(object subject)
        {
            // Any other subject, including null, hides the entry.
            if (subject is Sequences.Pin)
                return true;
            return false;
        }

    }
}
