/*
 * Adds a Disconnect context-menu entry for pins that clears the pin's Operation and removes its
 * links from the owning sequence. The entry is visible for any Pin. It is enabled only after a
 * chain of checks: the base rule, a non-null grandparent, and every attached link allowing
 * disconnection. After that it needs either an existing link, when no operation is set, or the
 * pin's own access control.
 */
namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE;
    using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
    using Cognex.Designer.Sequences;
    using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
    using Cognex.Designer.Sequences.IDE.Properties;
    using Cognex.Designer.Sequences.Internal;
    using System.Composition;
    using System.Linq;

    [Shared]
    [ExportContextMenuEntry(typeof(Resources), "_Disconnect", OrderSet = 0.0, CategorySet = "0New")]
    public class DisconnectPinMenuItem : SingleSubjectMenuItem
    {
        [ImportingConstructor]
        public DisconnectPinMenuItem(IDevEnvModeProvider modeProvider) : base(modeProvider)
        {

        }

        protected override void InternalExecuteDefault(object subject)
        {
            if (subject is Pin pin)
            {
                // Operation is cleared before the links are removed. The pin's grandparent is cast
                // to Sequence, the same ancestor that InternalGetIsEnabled requires to be
                // non-null.
                pin.Operation = null;
                ((Sequence)pin.Parent.Parent).RemoveLinks(pin);
            }
        }

        protected override bool InternalGetIsEnabled(object subject)
        {
            if (base.InternalGetIsEnabled(subject))
            {
                if (!(subject is Pin pin))
                    return false;
               
                object Parent = pin.Parent?.Parent;
                if (Parent == null)
                    return false;
                
                // One link whose source pin refuses to disconnect from its destination disables
                // the entry, even if the other links could be removed.
                if (pin.GetAllLinks().Any(link => !link.SourcePin.CanDisconnectLinkTo(link.DestinationPin)))
                    return false;
                
                // With no operation set, only link state is left to clear, so the entry is enabled
                // only when a link exists.
                if (pin.Operation == null)
                    return pin.IsConnectedByLink();
                
                // A pin that has an operation but no IPinAccessControl can be disconnected;
                // otherwise the pin decides through CanDisconnectTag.
                if (!(pin is IPinAccessControl pinAccessControl))
                    return true;
                
                return pinAccessControl.CanDisconnectTag();
            }
            return false;
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            if(subject is Pin)
            {
                return true;
            }
            return false;
        }
    }
}
