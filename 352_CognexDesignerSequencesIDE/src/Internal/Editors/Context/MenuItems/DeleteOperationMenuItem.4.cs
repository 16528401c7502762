/*
 * Adds a "Delete Operation" context-menu entry that removes the operation attached to a pin by
 * setting it to null. The entry is shown for any pin but is enabled only when the base rules allow
 * it and the pin has an operation.
 */
using System.Composition;
using Cognex.Designer.Core.UserInterface;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    [ExportContextMenuEntry(
        HeaderSet = "_Delete Operation",
        OrderSet = 1.0d,
        CategorySet = "0New")]
    [Shared]
    internal class DeleteOperationMenuItem : SingleSubjectMenuItem
    {
        protected override void InternalExecuteDefault(object subject)
        {
            var pin = subject as Pin;
            if (pin != null)
                pin.Operation = null;
        }

        protected override bool InternalGetIsEnabled(object subject)
        {
            if (!base.InternalGetIsEnabled(subject))
                return false;

            // For a subject that is not a Pin, the null-conditional gives null, so the entry is
            // disabled.
            return (subject as Pin)?.Operation != null;
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            return subject is Pin;
        }
    }
}
