/*
 * Context menu entry that clears the operation assigned to a pin. It is visible for any pin
 * subject and enabled only when the base class allows it and the pin has an operation. Executing
 * it sets that operation to null.
 */
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.Sequences.IDE.Properties;
using System.Composition;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources;
    /// <summary>
    /// Command for deleting an operation
    /// </summary>
    [Shared]
    [ExportContextMenuEntry(typeof(Resources), "_DeleteOperation", null, OrderSet = 1, CategorySet = "0New")]
    internal class DeleteOperationMenuItem : SingleSubjectMenuItem
    {
        protected override void InternalExecuteDefault(object subject)
        {
            Pin pin = subject as Pin;

            if (pin != null)
            {
                // Clearing the reference removes the operation; any subject that is not a pin is
                // ignored.
                pin.Operation = null;
                return;
            }
        }

        protected override bool InternalGetIsEnabled(object subject)
        {
            if (!base.InternalGetIsEnabled(subject))
            {
                return false;
            }
            Pin pin = subject as Pin;
            // The is-check guards the dereference, because the as-cast yields null for a subject
            // that is not a pin.
            return (subject is Pin) && (pin.Operation != null);
        }
        protected override bool InternalGetIsVisible(object subject)
        {
            return subject is Pin;
        }

    }
}
