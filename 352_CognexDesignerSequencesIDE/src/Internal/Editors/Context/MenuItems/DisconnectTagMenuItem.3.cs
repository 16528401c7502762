/*
 * Context menu entry that disconnects a pin from its tag by setting the pin's Operation to null.
 * The entry is shown only when the subject is a Pin. It is enabled only when the base class allows
 * it, any IPinAccessControl on the pin permits disconnecting, and the pin currently has an
 * Operation.
 */
namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    using System.Composition;

    using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
    using Cognex.Designer.Sequences.Internal;

    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources;

    [Shared]
    [Cognex.Designer.IDE.Explorer.ContextMenu.ExportContextMenuEntry(
        typeof(Resources),
        nameof(Resources._DisconnectTag),
        null,
        OrderSet = 1,
        CategorySet = "0New")]
    internal class DisconnectTagMenuItem : SingleSubjectMenuItem
    {
        protected override void InternalExecuteDefault(object subject)
        {
            if (subject is Pin pin)
            {
                // Setting Operation to null is the whole disconnect; subjects that are not a Pin
                // are ignored.
                pin.Operation = null;
            }
        }

        protected override bool InternalGetIsEnabled(object subject)
        {
            if (!base.InternalGetIsEnabled(subject))
            {
                return false;
            }

            var pin = subject as Pin;

            // A pin that does not implement IPinAccessControl skips this check and depends only on
            // the Operation test below.
            if (pin is IPinAccessControl pac && !pac.CanDisconnectTag())
            {
                return false;
            }

            // If the subject is not a Pin, pin is null and the null-conditional makes this return
            // false.
            return pin?.Operation != null;
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            return subject is Pin;
        }
    }
}
