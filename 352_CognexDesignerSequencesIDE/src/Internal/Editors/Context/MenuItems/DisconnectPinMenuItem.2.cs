/*
 * Provides a context-menu command that detaches a pin. Running it clears the pin's operation and
 * asks the Sequence two levels above the pin to remove the pin's links. The enabled check allows
 * this only when the pin has such a grandparent, none of its links forbids disconnection, and
 * there is an operation or a link to detach.
 */
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.IDE.Localization;
using Cognex.Designer.Sequences.IDE.Internal.Editors.Context;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.Sequences.Internal;
using System.Composition;
using System.Linq;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources; // the namespace Cognex.Designer.Sequences.Resources would hide it
    [Shared]
    [Cognex.Designer.IDE.ExportContextMenuEntry(typeof(Resources), nameof(Resources._Disconnect), null, OrderSet = 0, CategorySet = "0New")]
    public class DisconnectPinMenuItem : SingleSubjectMenuItem
    {
        protected override void InternalExecuteDefault(object subject)
        {
            var pin = subject as Pin;
            if (pin != null)
            {
                // The cast assumes the grandparent is a Sequence, while InternalGetIsEnabled
                // checks only that it is non-null.
                pin.Operation = null;
                ((Sequence)pin.Parent.Parent).RemoveLinks(pin);
            }
        }

        protected override bool InternalGetIsEnabled(object subject)
        {
            if (!base.InternalGetIsEnabled(subject))
            {
                return false;
            }

            var pin = subject as Pin;

            if (pin == null)
            {
                return false;
            }

            var parent = pin.Parent;

            if (parent?.Parent == null)
            {
                return false;
            }

            // A single link whose source pin refuses to disconnect from its destination blocks the
            // whole command.
            if (pin.GetAllLinks().Any(link => !link.SourcePin.CanDisconnectLinkTo(link.DestinationPin)))
            {
                return false;
            }

            // A pin without an operation has something to detach only while a link still connects
            // it.
            if (pin.Operation == null)
            {
                return pin.IsConnectedByLink();
            }

            // A pin that has an operation and implements IPinAccessControl decides for itself; any
            // other pin with an operation is enabled.
            var tagAccess = pin as IPinAccessControl;
            if (tagAccess != null)
            {
                return tagAccess.CanDisconnectTag();
            }

            return true;
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            if (subject is Pin)
            {
                return true;
            }

            return false;
        }
    }
}
