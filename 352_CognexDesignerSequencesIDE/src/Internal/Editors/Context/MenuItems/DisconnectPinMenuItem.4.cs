/*
 * Adds a pin context-menu command that disconnects a pin by clearing its Operation and asking the
 * owning Sequence, found as the pin's grandparent, to remove the pin's links. Enablement mirrors
 * this: it requires the base check, a Pin whose parent has a parent, and links that can all be
 * disconnected. It also requires something to disconnect, either a link when there is no Operation
 * or an Operation the pin's access control allows to be removed.
 */
namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    using System.Composition;
    using System.Linq;
    using Cognex.Designer.Core;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE;
    using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
    using Cognex.Designer.Sequences.Internal;

    [ExportContextMenuEntry(typeof(Properties.Resources), "_Disconnect", null, OrderSet = 0, CategorySet = "0New")]
    [Shared]
    public class DisconnectPinMenuItem : SingleSubjectMenuItem
    {
        [ImportingConstructor]
        public DisconnectPinMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
        }

        protected override void InternalExecuteDefault(object subject)
        {
            Pin pin = subject as Pin;

            if (pin == null)
            {
                return;
            }

            // The grandparent is cast directly to Sequence, so execution assumes
            // InternalGetIsEnabled has already confirmed the grandparent exists.
            pin.Operation = null;
            ((Sequence)pin.Parent.Parent).RemoveLinks(pin);
        }

        protected override bool InternalGetIsEnabled(object subject)
        {
            if (!base.InternalGetIsEnabled(subject))
            {
                return false;
            }

            Pin pin = subject as Pin;
            if (pin == null)
            {
                return false;
            }

            // Without a grandparent component there is no sequence to remove links from, so the
            // item is disabled.
            IApplicationComponent appComponent = null;
            if (pin.Parent != null)
            {
                appComponent = pin.Parent.Parent;
            }

            if (appComponent == null)
            {
                return false;
            }

            if (pin.GetAllLinks().Any(link => !PinExtensions.CanDisconnectLinkTo(link.SourcePin, link.DestinationPin)))
            {
                return false;
            }

            // With no Operation set, the only thing to disconnect is a link, so the item is
            // enabled only if one exists.
            if (pin.Operation == null)
            {
                return pin.IsConnectedByLink();
            }

            // An Operation is present here; pins with IPinAccessControl decide through
            // CanDisconnectTag, and all other pins are enabled.
            IPinAccessControl pinAccessControl = pin as IPinAccessControl;
            if (pinAccessControl != null)
            {
                return pinAccessControl.CanDisconnectTag();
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
