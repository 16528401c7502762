using System.Collections.Generic;
using Cognex.Designer.Sequences;

namespace Cognex.Designer.Devices.IO.Blocks.NotificationModes
{
    /// <summary>
    /// Describes a notification implementation.
    /// </summary>
    public interface IPlcNotificationMode
    {
        /// <summary>
        /// Acquisition pins
        /// </summary>
        IEnumerable<Pin> Pins { get; }

        /// <summary>
        /// Make release notification.
        /// </summary>
        void NotifyPlc(IFactoryProtocolDevice device);

    }
}
