#pragma warning disable 108 // new keyword hiding
#pragma warning disable 114 // new keyword hiding
namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    using System.Composition;
    using System.Linq;

    using Cognex.Designer.IDE.Explorer.ContextMenu;
    using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
    using Cognex.Designer.Sequences.IDE.Properties;
    using Cognex.Designer.Sequences.Internal;

    /// <summary>
    /// Menu item for disconnecting a pin from a sequence.
    /// </summary>
    [ExportContextMenuEntry(typeof(Resources), "_Disconnect", OrderSet = 0, CategorySet = "0New")]
    [Shared]
    public class DisconnectPinMenuItem : SingleSubjectMenuItem
    {
        /// <summary>
        /// Executes the default menu item action.
        /// </summary>
        /// <param name="subject">
        /// The menu item subject.
        /// </param>
        protected override void InternalExecuteDefault(object subject)
        {
            var pin = subject as Pin;

            if (pin is null)
            {
                return;
            }

            // Clears the pin's tag binding before removing its links, so one action removes both.
            pin.Operation = null;

            // Assumes the pin's parent has a parent and that it is a Sequence.
            // InternalGetIsEnabled only proves that both parents are non-null.
            var parent = (Sequence)pin.Parent.Parent;

            parent.RemoveLinks(pin);
        }

        /// <summary>
        /// Determines whether this menu item can be executed.
        /// </summary>
        /// <param name="subject">
        /// The menu item subject.
        /// </param>
        /// <returns>
        /// <b>true</b> if this menu item can be executed.
        /// </returns>
        protected override bool InternalGetIsEnabled(object subject)
        {
            if (!base.InternalGetIsEnabled(subject))
            {
                return false;
            }

            var pin = subject as Pin;

            if (pin is null)
            {
                return false;
            }

            var block = pin.Parent;

            if (block is null || block.Parent is null)
            {
                return false;
            }

            // A single link whose source refuses to disconnect from its destination blocks the
            // whole action.
            if (pin.GetAllLinks().Any(link => !link.SourcePin.CanDisconnectLinkTo(link.DestinationPin)))
            {
                return false;
            }

            // When there is no tag binding, there is only something to disconnect if the pin has
            // links.
            if (pin.Operation is null)
            {
                return pin.IsConnectedByLink();
            }

            // Pins with a tag binding but no access control can always be disconnected.
            if (!(subject is IPinAccessControl pinAccessControl))
            {
                return true;
            }

            return pinAccessControl.CanDisconnectTag();
        }

        /// <summary>
        /// Determines whether this menu item is visible.
        /// </summary>
        /// <param name="subject">
        /// The menu item subject.
        /// </param>
        /// <returns>
        /// <b>true</b> if this menu item is visible.
        /// </returns>
        protected override bool InternalGetIsVisible(object subject)
        {
            if (!(subject is Pin))
            {
                return false;
            }

            return true;
        }
    }
}
