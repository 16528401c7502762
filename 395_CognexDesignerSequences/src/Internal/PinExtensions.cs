namespace Cognex.Designer.Sequences.Internal
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Provides useful access for accessing or manipulating the edit states of <see cref="SequenceLink"/>
    /// and <see cref="Pin"/> instances that are generated as a part of a <see cref="Sequence"/>'s flow. 
    /// </summary>
    public static class PinExtensions
    {
        /// <summary>
        /// Tests the specified source pin to determine if a connection can be made 
        /// between that pin and the specified destination pin.
        /// </summary>
        /// <param name="sourcePin">
        /// The <see cref="Pin"/> to use as the source for the connection.
        /// </param>
        /// <param name="destinationPin">
        /// The <see cref="Pin"/> to use as the destination for the connection.
        /// </param>
        /// <returns>
        /// A <see cref="bool"/> value indicating true if the connection can be made; otherwise
        /// false is returned.
        /// </returns>
        public static bool CanConnectLinkToPin(this Pin sourcePin, Pin destinationPin)
        {
            // A link is allowed only if both ends agree. The source is asked first, and the
            // destination is not consulted once the source refuses. A pin that does not implement
            // IPinAccessControl imposes no restriction.
            var sourceAccess = sourcePin as IPinAccessControl;
            var destControl = destinationPin as IPinAccessControl;
            if (sourceAccess != null && !sourceAccess.CanConnectLink(destinationPin))
            {
                return false;
            }

            if (destControl != null)
            {
                return destControl.CanConnectLink(sourcePin);
            }

            return true;
        }

        /// <summary>
        /// Checks to see if the specified <see cref="Pin"/> supports being able to be deleted by the user.
        /// </summary>
        /// <param name="pin">
        /// The <see cref="Pin"/> to test.
        /// </param>
        /// <returns>
        /// A <see cref="bool"/> value indicating true if the pin can be deleted; otherwise
        /// false is returned.
        /// </returns>
        public static bool CanDelete(this Pin pin)
        {
            // Pins without IPinAccessControl can always be deleted.
            var control = pin as IPinAccessControl;
            if (control != null)
            {
                return control.CanDelete();
            }

            return true;
        }

        /// <summary>
        /// Determines if the specified source pin can disconnect a link it has to the specified
        /// destination pin.
        /// </summary>
        /// <param name="sourcePin">
        /// The <see cref="Pin"/> to use as the source of the link.
        /// </param>
        /// <param name="destinationPin">
        /// The <see cref="Pin"/> to use as the destination of the link.
        /// </param>
        /// <returns>
        /// A <see cref="bool"/> value indicating true if the link can be removed; otherwise
        /// false is returned.
        /// </returns>
        public static bool CanDisconnectLinkTo(this Pin sourcePin, Pin destinationPin)
        {
            var sourceAccess = sourcePin as IPinAccessControl;
            var destControl = destinationPin as IPinAccessControl;
            // Same rule as for connecting: the source may veto first, then the destination
            // decides, and pins without access control allow it.
            if (sourceAccess != null && !sourceAccess.CanDisconnectLink(destinationPin))
            {
                return false;
            }

            if (destControl != null)
            {
                return destControl.CanDisconnectLink(sourcePin);
            }

            return true;
        }

        /// <summary>
        /// Determines if the specified <see cref="Pin"/> supports disconnecting a tag from the <see cref="Pin"/>.
        /// </summary>
        /// <param name="pin">
        /// The <see cref="Pin"/> to test for disconnection.
        /// </param>
        /// <returns>
        /// A <see cref="bool"/> value indicating true if the pin can be disconnected; otherwise
        /// false is returned.
        /// </returns>
        public static bool CanDisconnectTag(this Pin pin)
        {
            var accessControl = pin as IPinAccessControl;
            // Only a pin attached to an Operation consults its access control. A pin whose
            // Operation is null always allows the tag to be disconnected.
            if (accessControl != null && pin.Operation != null)
            {
                return accessControl.CanDisconnectTag();
            }

            return true;
        }

        /// <summary>
        /// Checks to see if the specified <see cref="Pin"/> supports being edited by the user.
        /// </summary>
        /// <param name="pin">
        /// The <see cref="Pin"/> to test.
        /// </param>
        /// <returns>
        /// A <see cref="bool"/> value indicating true if the pin can be edited; otherwise
        /// false is returned.
        /// </returns>
        public static bool CanEdit(this Pin pin)
        {
            // Pins without IPinAccessControl can always be edited.
            var control = pin as IPinAccessControl;
            if (control != null)
            {
                return control.CanEdit();
            }

            return true;
        }

        /// <summary>
        /// Provides all of the <see cref="SequenceLink"/> that are currently associated with
        /// the <see cref="Pin"/>.  If no links exist an empty enumeration is returned.
        /// </summary>
        /// <param name="pin">
        /// The <see cref="Pin"/> to use for the query operation.
        /// </param>
        /// <returns>
        /// A <see cref="IEnumerable{T}"/> of <see cref="SequenceLink"/> instances, empty if
        /// the <see cref="Pin"/> does not belong to a <see cref="Sequence"/>.
        /// </returns>
        public static IEnumerable<SequenceLink> GetAllLinks(this Pin pin)
        {
            // A pin counts as part of a sequence only when its parent's parent is a Sequence.
            // Otherwise an empty array is returned. The Where is lazy, so the links are read when
            // the result is enumerated, not at this call. The pin itself must not be null.
            var sequence = pin.Parent?.Parent as Sequence;
            return sequence?.Links.Where(link => link.DestinationPin == pin || link.SourcePin == pin) ?? new SequenceLink[] { };
        }

        /// <summary>
        /// Determines if the pin is connected by a link.
        /// </summary>
        /// <param name="pin">
        /// The pin this method was called on.
        /// </param>
        /// <returns>
        /// <c>true</c> if the pin has at least one link; otherwise <c>false</c>.
        /// </returns>
        public static bool IsConnectedByLink(this Pin pin)
        {
            // Unlike GetAllLinks, pin.Parent must be non-null here. The match goes by the parent's
            // handle ShortName and the pin Name rather than by pin identity.
            if (pin.Parent.Parent is Sequence sequence)
            {
                return sequence.IsLinkConnected(pin.Parent.Handle.ShortName, pin.Name);
            }

            return false;
        }
    }
}
