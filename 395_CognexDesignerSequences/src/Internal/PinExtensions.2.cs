using Cognex.Designer.Core;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Designer.Sequences.Internal
{
    /// <summary>
    /// Provides a set of extension methods for <see cref="Pin"/>.
    /// </summary>
    public static class PinExtensions
    {
        /// <summary>
        /// Determines whether the pin (as the source end of a link) can be connected to the specified destination pin.
        /// </summary>
        /// <param name="sourcePin">The source pin.</param>
        /// <param name="destinationPin">The destination pin.</param>
        /// <returns>true if the <paramref name="destinationPin"/> can be connected; otherwise, false.</returns>
        public static bool CanConnectLinkToPin(this Pin sourcePin, Pin destinationPin)
        {
            var sourcePinAccess = sourcePin as IPinAccessControl;
            var destinationPinAccess = destinationPin as IPinAccessControl;
            // Each end receives the opposite pin, letting either side reject a particular pairing.
            if (sourcePinAccess != null && !sourcePinAccess.CanConnectLink(destinationPin)) return false;

            // The source pin is asked first and can veto the link; a pin without IPinAccessControl
            // never restricts it, so with neither end implementing it the link is allowed.
            return destinationPinAccess == null ? true : destinationPinAccess.CanConnectLink(sourcePin);
        }

        /// <summary>
        /// Determines whether the pin can be deleted.
        /// </summary>
        /// <param name="pin">The pin to be deleted.</param>
        /// <returns>true if the pin can be deleted; otherwise, false.</returns>
        public static bool CanDelete(this Pin pin)
        {
            var pinAccessControl = pin as IPinAccessControl;

            return pinAccessControl == null ? true : pinAccessControl.CanDelete();
        }

        /// <summary>
        /// Determines whether removing a link between this pin and specified destination pin can be disconnected.
        /// </summary>
        /// <param name="sourcePin">The source pin, providing that it can be removed.</param>
        /// <param name="destinationPin">The destination pin.</param>
        /// <returns>true if the link can be removed; otherwise, false.</returns>
        public static bool CanDisconnectLinkTo(this Pin sourcePin, Pin destinationPin)
        {
            var sourcePinAccess = sourcePin as IPinAccessControl;
            var destinationPinAccess = destinationPin as IPinAccessControl;
            if (sourcePinAccess != null && !sourcePinAccess.CanDisconnectLink(destinationPin)) return false;

            // Mirrors CanConnectLinkToPin: both ends must agree, and an end without access control
            // agrees by default.
            return destinationPinAccess == null ? true : destinationPinAccess.CanDisconnectLink(sourcePin);
        }

        /// <summary>
        /// Determines whether the pin can be removed from a parent block.
        /// </summary>
        /// <param name="pin">The pin to be removed.</param>
        /// <returns>true if the pin can be removed; otherwise, false.</returns>
        public static bool CanDisconnectTag(this Pin pin)
        {
            var hasTag = pin.Operation != null;
            var pinAccessControl = pin as IPinAccessControl;
            // A pin whose Operation is null has nothing to disconnect, so its access control is
            // not consulted.
            if (!hasTag) return true;

            return pinAccessControl == null ? true : pinAccessControl.CanDisconnectTag();
        }

        /// <summary>
        /// Determines whether the pin can be edited.
        /// </summary>
        /// <param name="pin">The pin to edit.</param>
        /// <returns>true if the pin ca be edited; otherwise, false.</returns>
        public static bool CanEdit(this Pin pin)
        {
            var pinAccessControl = pin as IPinAccessControl;

            return pinAccessControl != null ? pinAccessControl.CanEdit() : true;
        }

        /// <summary>
        /// Gets the links associated with the pin.
        /// </summary>
        /// <param name="pin">The pin to be queried.</param>
        /// <returns>An enumerable collection of links for the pin.</returns>
        public static IEnumerable<SequenceLink> GetAllLinks(this Pin pin)
        {
            // Only a pin whose block sits directly in a Sequence has links; a null Parent, or a
            // grandparent of another type, yields an empty collection.
            var parentSequence = pin.Parent?.Parent as Sequence;

            // The Where is deferred, so links added to the sequence before enumeration are
            // included.
            return parentSequence?.Links.Where(link => link.SourcePin == pin || link.DestinationPin == pin) ?? new SequenceLink[0];
        }

        /// <summary>
        /// Determines whether the pin is currently connected by a link.
        /// </summary>
        /// <param name="pin">The pin to check.</param>
        /// <returns>true if the pin is connected by link; otherwise, false.</returns>
        public static bool IsConnectedByLink(this Pin pin)
        {
            // Unlike GetAllLinks, this throws when Parent is null.
            var sequence = pin.Parent.Parent as Sequence;
            if (sequence == null) return false;
            // Links are matched by the block's short handle name and the pin name, not by pin
            // reference.
            return sequence.IsLinkConnected(pin.Parent.Handle.ShortName, pin.Name);
        }
    }
}
